/*
 * Lists sample container kinds with explicit numeric codes. The codes are not contiguous: no
 * member has 11–18, 26–35 or 37.
 */
namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The type of a sample container.
    /// </summary>
    public enum ContainerType
    {
        /// <summary>
        /// Unknown comes first and has no initializer, so its value is 0.
        /// </summary>
        Unknown,
		NanoCab = 4,
		StorageContainer = 5,
		Cassette = 6,
		TemLinkContainer = 7,
		LiftoutCartridge = 8,
		TransferGripper = 9,
		TemLinkTransferModule = 10,
		Cartridge3mm = 19,
		ClampedCartridge3mm = 20,
		Grid3mm = 21,
		HalfMoonClampedCartridge = 22,
		HalfMoonGrid = 23,
		NanoliftTransferModule = 24,
		TransferModule3mm = 25,

		Cartridge = 36,
        TemSampleContainer = 38,
		WaferCarrier = 39,
    }
}
