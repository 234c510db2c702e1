/*
 * Tests the firmware updater against a simulated device, both counting blocks from the image size
 * and flashing through the fixture's connection. The simulator's InBootloader and RejectBlockOnce
 * settings pick the starting mode and make the device refuse a block. Collected progress reports
 * are then checked for errors and completed blocks.
 */
using Melnolin.DoseVision2.FirmwareUpdater;
using Melnolin.Tests.Devices;

namespace Melnolin.Tests.FirmwareUpdater;

public class DeviceFirmwareUpdaterTests
{
    [Fact]
    public void CalculateBlocks_CountsWhole8192ByteBlocks()
    {
        var file = Path.GetTempFileName();
        try
        {
            File.WriteAllBytes(file, new byte[16384]);
            Assert.Equal(2, DeviceFirmwareUpdater.CalculateBlocks(file));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task UpdateFlashesTheImageAndResendsARejectedBlock(bool startInBootloader)
    {
        await using var ped = new PedFixture();
        await ped.InitializeAsync();
        ped.Simulator.InBootloader = startInBootloader;
        // Block index 1 is refused once, and the error report names it "2 of 3". Because it is
        // resent, each of blocks 0, 1 and 2 reports Complete exactly once.
        ped.Simulator.RejectBlockOnce = 1;
        // 20000 bytes are two full 8192-byte blocks plus 3616 bytes, giving 3 blocks. The seeded
        // Random keeps the image the same on every run.
        var image = new byte[20000];
        new Random(7).NextBytes(image);
        var file = Path.GetTempFileName();
        var reports = new List<DeviceFirmwareUpdaterProgress>();
        try
        {
            await File.WriteAllBytesAsync(file, image);

            await DeviceFirmwareUpdater.Update(ped.Connection, file, new SynchronousProgress(reports.Add)).WaitAsync(TimeSpan.FromSeconds(60));

            Assert.Equal(image, ped.Simulator.FirmwareImage);
            Assert.False(ped.Simulator.InBootloader);
            Assert.Contains(reports, r => r.Message!.StartsWith("ERROR") && r.Message.EndsWith("2 of 3"));
            Assert.Equal(new int?[] { 0, 1, 2 }, reports.Where(r => r.BlockStatus == BlockStatus.Complete).Select(r => r.BlockIndex));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public async Task UpdateStopsWhenTheDeviceKeepsRejectingABlock()
    {
        await using var ped = new PedFixture();
        await ped.InitializeAsync();
        ped.Simulator.InBootloader = true;
        ped.Simulator.RejectBlockOnce = 1;
        var file = Path.GetTempFileName();
        try
        {
            await File.WriteAllBytesAsync(file, new byte[20000]);
            // Each error report re-arms the rejection, so the resent block is refused again and
            // the updater must stop with an IOException. The timeout fails the test if it hangs
            // instead.
            var progress = new SynchronousProgress(r => { if (r.Message!.StartsWith("ERROR")) ped.Simulator.RejectBlockOnce = 1; });

            var error = await Assert.ThrowsAsync<IOException>(() => DeviceFirmwareUpdater.Update(ped.Connection, file, progress).WaitAsync(TimeSpan.FromSeconds(30)));

            Assert.Equal("Block 2 of 3 was not acknowledged.", error.Message);
        }
        finally
        {
            File.Delete(file);
        }
    }

    /// <summary>
    /// Calls the handler at once on the reporting thread, unlike Progress&lt;T&gt;, which posts to
    /// a captured context. Reports are therefore in the list when Update returns, and the rejection
    /// is re-armed before the resend.
    /// </summary>
    private sealed class SynchronousProgress(Action<DeviceFirmwareUpdaterProgress> report) : IProgress<DeviceFirmwareUpdaterProgress>
    {
        public void Report(DeviceFirmwareUpdaterProgress value) => report(value);
    }
}
