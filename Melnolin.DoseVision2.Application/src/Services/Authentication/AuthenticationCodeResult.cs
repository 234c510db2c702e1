namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The code and state the identity provider sends back to the callback address.
    /// </summary>
    public sealed record AuthenticationCodeResult
    {
        public string Code { get; init; }
        public string State { get; init; }
    }
}
