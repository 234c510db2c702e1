/*
 * Code, valued zero, is this enum's only response type.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public enum AuthorizationEndpointResponseType
    {
        Code = 0
    }
}
