/*
 * Produces one PKCEParameters value per call, synchronously and from no input.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    using Melnolin.DoseVision2.Application.Models;

    public interface IOpenIdConnectPKCEGenerator
    {
        PKCEParameters GenerateParameters();
    }
}
