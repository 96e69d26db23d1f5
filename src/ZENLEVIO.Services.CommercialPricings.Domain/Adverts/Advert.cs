/*
 * An advert image with its size, a hash and a deleted flag. Its data and bitmap are optional byte
 * arrays, and it holds the bindings that link it to accounts.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.AccountAdvertBindings;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.Adverts;

public class Advert : EntityBase
{
    public virtual long Id { get; set; }
    public string? Description { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public string? Hash { get; set; }
    public bool Deleted { get; set; }
    public byte[]? Data { get; set; }
    public byte[]? Bitmap { get; set; }

    public virtual ICollection<AccountAdvertBinding> AccountAdvertBindings { get; set; } = new List<AccountAdvertBinding>();
}
