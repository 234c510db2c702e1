namespace Melnolin.DoseVision2.Application.Models.Enums;

/// <summary>
/// User interface language. No code names a member.
/// </summary>
public enum Language
{
}
