/*
 * Joins two 32-bit halves into one 64-bit value; for example, high 1 and low 5 give 4294967301.
 */
namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.SeedWork;

public static class AccessValueConverter
{
    public static long? GetLong(uint? low, uint? high)
    {
        if (low == null)
            return null;

        // With no high half the low half is returned alone; a missing low half gives null.
        if (high == null)
            return low;

        return GetLong(low.Value, high.Value);
    }

    public static long GetLong(uint low, uint high)
    {
        return (long)high << 32 | low;
    }
}
