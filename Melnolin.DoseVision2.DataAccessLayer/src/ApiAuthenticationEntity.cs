/*
 * Stores an optional JSON payload per API URL, stamped with creation and last-modified times.
 */
namespace Melnolin.DoseVision2.DataAccessLayer;

public sealed class ApiAuthenticationEntity
{
    public string ApiUrl { get; init; }
    public string? Json { get; set; }
    public DateTimeOffset CreatedOn { get; init; } = DateTimeOffset.Now;
    public DateTimeOffset ModifiedOn { get; set; } = DateTimeOffset.Now;
} // End of ApiAuthenticationEntity class
