namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Creates a new handler for callbacks from the OpenId Connect authenticator.
    /// </summary>
    public interface IOpenIdConnectCallbackHandlerFactory
    {
        /// <summary>
        /// Returns a new handler for each sign-in attempt.
        /// </summary>
        IAuthenticationCallbackHandler Create();
    }
}
