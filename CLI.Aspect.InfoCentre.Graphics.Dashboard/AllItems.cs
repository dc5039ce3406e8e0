/*
 * Lists the info centre's items as enum members, numbered from zero in declaration order, so
 * reordering changes their values.
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// List of all items in infoCenter.
    /// </summary>
   
    enum AllItems
    {
        GphCardManufacturer,
        GphChipset,
        DeviceID,
        Vendor,
        SsId,
        SsVendorId,
        SupportedBusType,
        CrtBusSetting,
        BiosVersion,
        BiosPartNo,
        BiosDate,
    
        /// <summary>
        /// Numbering continues after BiosDate, so MemorySize is 11.
        /// </summary>
        MemorySize,
        MemoryType,
        CoreClock,
        MemoryClock,
        TotalMemoryBandwidth,
        PrimaryDisplay,
    }
}
