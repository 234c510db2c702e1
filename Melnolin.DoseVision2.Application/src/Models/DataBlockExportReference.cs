using Melnolin.DoseVision2.Devices.DataBlocks;

namespace Melnolin.DoseVision2.Application.Models;

/// <summary>
/// An object that holds minimal data block model data required for sharing between threads for export.
/// </summary>
public record DataBlockExportReference(uint PedSerialNumber, Guid DataBlockId, DataBlockType DataBlockType);
