/*
 * Unit tests for shared building blocks: how a query descriptor writes paging, filters and sorts
 * into a query string, how the named stopwatch Measurement behaves alone and under parallel use,
 * and how EntityBase checks business rules.
 */
using ZENLEVIO.Services.Common;
using ZENLEVIO.Services.Common.Entities;
using ZENLEVIO.Services.Common.Exceptions;
using ZENLEVIO.Services.Common.Queries.Descriptors;
using ZENLEVIO.Services.Common.Queries.Descriptors.Builders;
using ZENLEVIO.Services.Common.Queries.Filters;
using ZENLEVIO.Services.Common.Rules;

namespace ZENLEVIO.Services.CommercialPricings.Tests;

public class CommonTests
{
    [Fact]
    public void QueryDescriptor_AddsItsPagingSortsAndFiltersToTheUri()
    {
        var descriptor = new QueryDescriptorBuilder().Skip(20).Top(10).Count().AddFilter("Name", "Kowal", FilterOperator.StartsWith).AddSort("Id").Build();

        var uri = new Uri(descriptor.AddQueryString("http://localhost/transactions"));
        var query = Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(uri.Query);

        // Top is written as Take, and no Page key appears. Filters and sorts are serialized as
        // JSON text, one value per key.
        Assert.Equal("True|20|10", $"{query["Count"]}|{query["Skip"]}|{query["Take"]}");
        Assert.False(query.ContainsKey("Page"));
        Assert.Contains("\"Property\":\"Name\"", query["Filters"][0]);
        Assert.Contains("\"Property\":\"Id\"", query["Sorts"][0]);
        // Building from an existing descriptor carries its Skip of 20 over.
        Assert.Equal(20, new QueryDescriptorBuilder(descriptor).Build().Skip);
    }

    [Fact]
    public void Measurement_StopGivesTheTimeSinceStartOnce()
    {
        Measurement.Start("migration");
        Thread.Sleep(20);

        Assert.True(Measurement.Stop("migration") >= TimeSpan.FromMilliseconds(20));
        // A second Stop on the same name returns TimeSpan.MinValue, so each Start can be stopped
        // only once.
        Assert.Equal(TimeSpan.MinValue, Measurement.Stop("migration"));

        // 100,000 distinct names are started and stopped on parallel threads, and each Stop must
        // still find its own Start.
        Parallel.For(0, 100_000, i =>
        {
            Measurement.Start($"request {i}");
            Assert.NotEqual(TimeSpan.MinValue, Measurement.Stop($"request {i}"));
        });
    }

    [Fact]
    public void CheckRule_ThrowsOnlyForABrokenRule()
    {
        // A rule whose IsBroken is false passes silently. A broken one throws
        // BusinessRuleValidationException with the rule's Message as Details.
        RuleEntity.Check(new Rule(false));

        var exception = Assert.Throws<BusinessRuleValidationException>(() => RuleEntity.Check(new Rule(true)));
        Assert.Equal("broken", exception.Details);
    }

    /// <summary>
    /// Exists only to reach EntityBase's protected CheckRule from the test.
    /// </summary>
    private class RuleEntity : EntityBase
    {
        public static void Check(IBusinessRule rule) => CheckRule(rule);
    }

    private record Rule(bool Broken) : IBusinessRule
    {
        public bool IsBroken() => Broken;
        public string Message => "broken";
    }
}
