/*
 * Lists the programming states of a firmware block: not programmed, programming, complete.
 */
namespace Melnolin.DoseVision2.FirmwareUpdater;

public enum BlockStatus
{
    NotProgrammed,
    Programming,
    Complete
}
