/*
 * User row whose ids are supplied by the caller and never generated, with display and avatar
 * details that can change later.
 */
using JetBrains.Annotations;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

[UsedImplicitly]
public sealed class UserEntity
{
    public Guid OrganisationId { get; init; }

    /// <summary>
    ///     Local Id.
    /// </summary>
    public Guid Id { get; init; }

    /// <summary>
    /// The C# type is nullable, but the database column is required.
    /// </summary>
    public string? DisplayName { get; set; }

    public string? JobTitle { get; set; }

    public bool IsActive { get; set; }

    public string? AvatarBackgroundImage { get; set; }

    public string? AvatarBackgroundColour { get; set; }
}
