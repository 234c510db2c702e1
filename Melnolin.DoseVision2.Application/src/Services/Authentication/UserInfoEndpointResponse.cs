/*
 * Response record whose raw content may be null and can be reassigned.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record UserInfoEndpointResponse
    {
        public string? Content { get; set; }
    }

}
