/*
 * Settings for the local database file, with FileName defaulting to DoseVision2.db.
 */
namespace Melnolin.DoseVision2.Application.Services;

public class LocalDatabaseOptions
{
    public const string DEFAULT_CONFIGURATION_SECTION_NAME = "LocalDatabase";

    public string FileName { get; set; } = "DoseVision2.db";
}
