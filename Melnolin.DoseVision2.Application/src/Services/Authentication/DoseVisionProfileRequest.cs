/*
 * An empty record with no data, used as the request type for the profile call.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record DoseVisionProfileRequest;
}
