/*
 * Screen fill colours with implicit values Red 0, Green 1 and Blue 2.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Enums;

public enum ScreenColour
{
    Red,
    Green,
    Blue
}
