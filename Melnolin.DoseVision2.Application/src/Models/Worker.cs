namespace Melnolin.DoseVision2.Application.Models;

/// <summary>
/// Immutable value record of a worker's identity, job, status and avatar.
/// </summary>
public sealed record Worker(string DisplayName, string JobTitle, Guid Id, bool IsActive, string AvatarBackgroundImage, string AvatarBackgroundColour);
