/*
 * Pairs a value with the time it was cached; both are init-only.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication;

public sealed class CachedAuthenticationData<TData>
{
    public DateTimeOffset CachedOn { get; init; }

    public TData Data { get; init; } = default!;
}
