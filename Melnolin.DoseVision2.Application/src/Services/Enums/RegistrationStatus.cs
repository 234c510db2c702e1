/*
 * Two registration states; NotRegistered is zero, so it is the default value.
 */
namespace Melnolin.DoseVision2.Application.Services.Enums
{
    public enum RegistrationStatus
    {
        NotRegistered = 0, 
        Registered = 1
    }
}
