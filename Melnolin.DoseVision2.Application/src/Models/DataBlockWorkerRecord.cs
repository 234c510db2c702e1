/*
 * Sealed, init-only record of a worker's display details held by each DataBlockModel, so any
 * change needs a with-expression copy.
 */
namespace Melnolin.DoseVision2.Application.Models;

public sealed record DataBlockWorkerRecord
{
    public Guid Id { get; init; }

    public string DisplayName { get; init; }

    public string JobTitle { get; init; }

    public bool IsActive { get; init; }

    public string AvatarBackgroundImage { get; init; }

    public string AvatarBackgroundColour { get; init; }
}
