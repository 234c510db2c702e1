namespace Melnolin.DoseVision2.Application.DataBlocks.Messages.DeviceDataBlocksChanged;

/// <summary>
/// Sent through the messenger when the stored data blocks of the device with this serial number
/// change.
/// </summary>
public sealed record DeviceDataBlocksChangedMessage(uint SerialNumber);
