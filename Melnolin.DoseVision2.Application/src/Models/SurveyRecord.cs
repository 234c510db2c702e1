/*
 * Init-only survey reading: dose rate, source data block reference, and an offset-aware timestamp.
 */
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.Application.Models;

[ExcludeFromCodeCoverage]
public record SurveyRecord
{
    public DoseRate DoseRate { get; init; }
    public string DataBlockReference { get; init; }
    public System.DateTimeOffset TimeStamp { get; init; }
}
