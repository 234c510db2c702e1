/*
 * Checks how Send handles a device that corrupts checksums, stays silent or answers with a failing
 * status, by switching the simulator's fault settings. Success after one corrupt reply is checked,
 * and failure once all three attempts fail, whose exception wraps one inner exception per attempt.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ClearAllMemory;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;

namespace Melnolin.Tests.Devices;

/// <summary>How Send treats a device that garbles, keeps silent or refuses; each test restores the simulator's fault knobs.</summary>
public sealed class SendRuleTests : IClassFixture<PedFixture>
{
    private readonly PedFixture _f;
    private IDeviceConnection C => _f.Connection;

    public SendRuleTests(PedFixture fixture)
    {
        _f = fixture;
        // xUnit builds a new instance for each test, so this timeout is set again before every
        // test.
        C.Timeout = 1000;
    }

    /// <summary>
    /// The fixture's queue numbers each send, and counts how many tries went into the most recent
    /// one.
    /// </summary>
    private int AttemptsOfLastSend()
    {
        var last = _f.Attempts.Last().Transaction;
        return _f.Attempts.Count(attempt => attempt.Transaction == last);
    }

    [Fact]
    public async Task ABadChecksumIsRejectedAndTheRetryIsAnswered()
    {
        // Only the first reply is corrupted, so the ping succeeds on its second attempt.
        _f.Simulator.CorruptChecksums = 1;
        try
        {
            Assert.Equal(_f.Simulator.SerialNumber, (await C.Ping()).SerialNumber);
            Assert.Equal(2, AttemptsOfLastSend());
        }
        finally
        {
            _f.Simulator.CorruptChecksums = 0;
        }
    }

    [Theory]
    [InlineData("checksum")]
    [InlineData("silence")]
    [InlineData("status")]
    public async Task SendFailsOnceEveryAttemptFails(string fault)
    {
        // Three corrupted replies use up all three attempts.
        _f.Simulator.CorruptChecksums = fault == "checksum" ? 3 : 0;
        _f.Simulator.Silent = fault == "silence";
        try
        {
            var error = await Assert.ThrowsAsync<InvalidOperationException>(async () =>
            {
                if (fault == "status")
#pragma warning disable CS0612 // an obsolete command the device no longer serves: it answers status 1
                    await C.Send(CommandMessages.ReadBatteryLevel);
#pragma warning restore CS0612
                else
                    await C.Ping();
            });

            // The outer exception wraps an AggregateException holding one failure per attempt.
            var attempts = Assert.IsType<AggregateException>(error.InnerException).InnerExceptions;
            Assert.Equal(3, attempts.Count);
            Assert.Equal(3, AttemptsOfLastSend());
            Assert.All(attempts, attempt => Assert.True(fault switch
            {
                "checksum" => attempt.Message.StartsWith("Unexpected checksum"),
                "silence" => attempt is TimeoutException,
                _ => attempt.Message == "Invalid status code, got `1`."
            }, attempt.Message));
        }
        finally
        {
            _f.Simulator.CorruptChecksums = 0;
            _f.Simulator.Silent = false;
        }
    }

    [Fact]
    public async Task ClearAllMemoryClearsTheDevice()
    {
        // The simulator starts with dose on the counter, so a clear that did nothing would not
        // pass as zero.
        Assert.NotEqual(0, (await C.Send(CommandMessages.ReadAccumulateDose)).AccumulatedDose);

        await C.ClearAllMemory();
        Assert.Equal(0, (await C.Send(CommandMessages.ReadAccumulateDose)).AccumulatedDose);
        Assert.Empty(_f.Simulator.EventLog);
    }
}
