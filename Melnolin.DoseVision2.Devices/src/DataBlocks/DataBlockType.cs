namespace Melnolin.DoseVision2.Devices.DataBlocks;

/// <summary>
/// Where a block of dose data came from.
/// </summary>
public enum DataBlockType
{
    PED,
    Ring,
    Survey
}
