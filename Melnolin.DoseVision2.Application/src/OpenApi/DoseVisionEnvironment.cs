/*
 * Record holding an environment's name, URL and display colour.
 */
namespace Melnolin.DoseVision2.Application.OpenApi;

public sealed record DoseVisionEnvironment
{
    public string Name { get; init; }
    public string Url { get; init; }

    /// <summary>
    /// Returns only the name, replacing the record's generated member listing.
    /// </summary>
    public override string ToString() => Name;

    public string Colour { get; set; } = "#FFFFFF";
}
