/*
 * Immutable record carrying one dose data block's export values; dose, peak rate and coordinates
 * may be null.
 */
using System;
using Melnolin.DoseVision2.Devices.DataBlocks;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Models;

public record DoseBlockRecordExportDetails(string UserName, uint PedSerialNumber, DataBlockType DataBlockType, string TaskName, DateTime TimeStampUtc, UtcOffset UtcOffset, decimal? Dose, DoseUnit DoseUnit, decimal? PeakDoseRate, DoseRateUnit DoseRateUnit, double? Latitude, double? Longitude);
