/*
 * Transport kinds with implicit int values BLE 0, NFC 1 and USB 2.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Enums
{
    public enum CommunicationType
    {
        BLE,
        NFC,
        USB
    }
}
