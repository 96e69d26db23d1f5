/*
 * Byte-backed store selector the handlers switch on; Sqlite is 0, Access is 1.
 */
namespace ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

public enum DbContextType : byte
{
	Sqlite,
	Access
}
