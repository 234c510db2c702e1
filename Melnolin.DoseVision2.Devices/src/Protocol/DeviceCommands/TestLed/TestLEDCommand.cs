/*
 * Declares the LED test command and extension methods that send it through any IMessageSender.
 * EnableLED and DisableLED both call TestLED with a fixed flag. TestLED builds a TestLEDRequest
 * from the LED and that flag and sends it using the shared CommandMessages.TestLED instance.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestLed
{
    public sealed record TestLEDCommand
        : CommandMessage<TestLEDRequest, TestLEDResponse>
    {
        /// <summary>
        /// Uses the TestLED command code as its byte identifier.
        /// </summary>
        public TestLEDCommand() : base((byte)DeviceCommandType.TestLED)
        {
        }
    }

    public static class TestLEDMessageSenderExtensionMethods
    {
        public static Task EnableLED(this IMessageSender messageSender, DeviceLED led, CancellationToken cancellationToken = default)
        {
            return TestLED(messageSender, led, true, cancellationToken);
        }

        public static Task DisableLED(this IMessageSender messageSender, DeviceLED led, CancellationToken cancellationToken = default)
        {
            return TestLED(messageSender, led, false, cancellationToken);
        }

        public static Task TestLED(this IMessageSender messageSender, DeviceLED led, bool enabled, CancellationToken cancellationToken = default)
        {
            // Returns Send's task directly rather than awaiting it, so completion and errors are
            // observed by the caller.
            return messageSender.Send(CommandMessages.TestLED, new TestLEDRequest(led, enabled), cancellationToken);
        }
    }
}
