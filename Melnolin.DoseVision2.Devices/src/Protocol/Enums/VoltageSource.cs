using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.Enums;

/// <summary>Identifies the voltage source that was attached on last boot.</summary>
public enum VoltageSource
{
    /// <summary>Powered by battery.</summary>
    [Display(Name = "Battery")]
    Battery = 0,

    /// <summary>Power supplied over USB.</summary>
    [Display(Name = "USB")]
    USB = 1,

    /// <summary>Power on dock.</summary>
    [Display(Name = "Dock")]
    Dock = 2,
}
