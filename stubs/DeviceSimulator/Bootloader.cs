// Stand-in for the PED's bootloader (see PedSimulator.cs): entered on Reset(1); filled in with the updater's issue.
namespace Melnolin.Stubs.DeviceSimulator;

public sealed partial class PedSimulator
{
    public bool InBootloader { get; set; }

    private bool ServeBootloader(Stream stream, byte first) => false;
}
