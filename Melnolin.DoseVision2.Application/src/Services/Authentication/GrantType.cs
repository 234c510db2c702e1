/*
 * Grant types are numbered from one, so no member has the default zero value.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public enum GrantType
    {
        AuthorizationCode = 1, 
        RefreshToken = 2
    }
}
