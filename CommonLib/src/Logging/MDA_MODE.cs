/*
 * Names eight modes with fixed integer codes 0 to 7, ending with UNKNOWN.
 */
namespace CommonLib.Logging
{
    public enum MDA_MODE : int
    {
        DEACTIVATE_ALL_MDA=0,
        READ_MDA_FROM_CONFIG=1,
        MANAGED_DEBUGGER=2,
        UNMANAGED_DEBUGGER=3,
        COMPLUS_MDA_0=4,
        COMPLUS_MDA_GC_UNMANAGED_TO_MANAGED=5,
        COMPLUS_MDA_0_GC_UNMANAGED_TO_MANAGED=6,
        UNKNOWN=7
    }
}
