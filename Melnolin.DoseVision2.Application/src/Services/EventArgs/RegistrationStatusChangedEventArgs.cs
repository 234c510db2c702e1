/*
 * Event data pairing a serial number with a new RegistrationStatus; both are fixed by the
 * constructor and exposed read-only.
 */
using Melnolin.DoseVision2.Application.Services.Enums;

namespace Melnolin.DoseVision2.Application.Services.EventArgs;

public class RegistrationStatusChangedEventArgs : System.EventArgs
{
    public RegistrationStatusChangedEventArgs(uint serialNumber, RegistrationStatus newRegistrationStatus)
    {
        SerialNumber = serialNumber;
        NewRegistrationStatus = newRegistrationStatus;
    }

    public uint SerialNumber { get; }

    public RegistrationStatus NewRegistrationStatus { get; }
}
