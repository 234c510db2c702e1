/*
 * Named environment entry with an optional URL, an Active flag and a display colour defaulting to
 * white.
 */
namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

public sealed class EnvironmentEntity
{
	public Guid Id { get; init; }
	public string Name { get; set; }
	public string? Url { get; set; }
	public bool Active { get; set; }
	public string Colour { get; set; } = "#FFFFFF";
}
