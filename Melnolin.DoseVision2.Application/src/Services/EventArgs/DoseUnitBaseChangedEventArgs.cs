/*
 * Event data holding a DoseUnitBase value, given at construction and settable afterwards.
 */
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Services.EventArgs;

public class DoseUnitBaseChangedEventArgs : System.EventArgs
{
    public DoseUnitBaseChangedEventArgs(DoseUnitBase doseUnitBase)
    {
        DoseUnitBase = doseUnitBase;
    }

    public DoseUnitBase DoseUnitBase { get; set; }
}
