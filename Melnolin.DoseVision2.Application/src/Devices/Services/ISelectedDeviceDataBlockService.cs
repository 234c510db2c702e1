using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Devices.Services;

/// <summary>
/// The data blocks of the selected device.
/// </summary>
public interface ISelectedDeviceDataBlockService : IMasterDetailSelectedItemDataService<PedDevice>
{
    event EventHandler? DataBlocksChanged;

    IReadOnlyCollection<DataBlockModel>? DataBlocks { get; }
}
