/*
 * Power states with implicit values Shutdown 0 and Startup 1.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums;

public enum PowerState
{
    Shutdown,
    Startup
}
