/*
 * Drives a firmware update over an IDeviceConnection. Update probes whether the application or the
 * bootloader answers, restarts into the bootloader or syncs as needed, and then Bootload streams
 * the file. The file goes out as one info frame holding its total size, followed by numbered
 * blocks of up to 8192 bytes. The device answers each block with a 6-byte reply carrying a
 * big-endian frame number and a status byte. Update sets the connection's Timeout and Retries
 * first, and that Retries value also bounds block resends and restart rounds. Progress messages go
 * to the caller's IProgress, and some diagnostics are written to the console.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Reset;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Linq;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    public static class DeviceFirmwareUpdater
    {
        /// <summary>
        /// Fixed pause after a reset before syncing starts; WaitForRestart just delays this long.
        /// </summary>
        private const int TIME_TO_RESTART_IN_MILLISECONDS = 3000;
        /// <summary>
        /// Payload size per block; Bootload and CalculateBlocks both round the file length up to
        /// whole blocks of this size.
        /// </summary>
        private const int BLOCK_SIZE = 8192;

        /// <summary>
        /// Any exception from Ping, such as a timeout, is treated as the application not answering.
        /// </summary>
        static async Task<bool> IsAppRunning(IDeviceConnection deviceConnection)
        {
            try
            {
                await deviceConnection.Ping();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Probes for the bootloader by sending an info frame that declares a size of 1 and
        /// checking the reply. The frame is built as in SendInfo, and any exception, including a
        /// short read, yields false.
        /// </summary>
        static async Task<bool> IsBootloaderRunning(IDeviceConnection deviceConnection)
        {
            try
            {
                List<byte> infobytes = new List<byte>();
                infobytes.Add((byte)0xFD);
                infobytes.Add((byte)0x01);
                infobytes.Add((byte)0x00);
                // On a little-endian host, taking indices 3 down to 0 writes the int most
                // significant byte first.
                byte[] numberBytes = BitConverter.GetBytes(1);
                infobytes.Add(numberBytes[3]);
                infobytes.Add(numberBytes[2]);
                infobytes.Add(numberBytes[1]);
                infobytes.Add(numberBytes[0]);
                infobytes.Add(0x00);
                infobytes.Add(0x01);
                infobytes.Add(0x00);
                infobytes.Add(0x00);
                // The checksum is the plain sum of all preceding bytes, wrapping at 16 bits. For
                // example, FD 01 00 00 00 00 01 00 01 00 00 sums to 0x0100, so 01 00 is appended.
                ushort crc = 0;
                for (int i = 0; i < infobytes.Count; i++)
                {
                    crc += (ushort)(infobytes[i]);
                }

                byte[] crcBytes = BitConverter.GetBytes(crc);
                infobytes.Add(crcBytes[1]);
                infobytes.Add(crcBytes[0]);

                deviceConnection.OutputStream.Write(infobytes.ToArray());
                var output = deviceConnection.InputStream.Read(6);
                // Reply bytes 1 to 4 form a big-endian frame number; byte 0 is not checked.
                uint frameNumber = (uint)output[1] << 24 | (uint)output[2] << 16 | (uint)output[3] << 8 | (uint)output[4];
                var status = output[5];
                // Only status 17 with frame 0 counts as an accepted info frame, the same test
                // IsInfoOk applies.
                if (status == 17 && frameNumber == 0)
                {
                   return true;
                }
                else
                {
                    Console.WriteLine("OH NO ERROR " + status.ToString() + " FRAME NUMBER " + frameNumber.ToString());
                    return false;
                }
            }
            catch(Exception e)
            {
                return false;
            }
        }



        /// <summary>
        /// Probes the device and takes one of three paths. When neither probe nor a sync succeeds,
        /// it reports this and returns without throwing; errors from RestartIntoBootloader or
        /// Bootload still propagate.
        /// </summary>
        public static async Task Update(IDeviceConnection connection, string file, IProgress<DeviceFirmwareUpdaterProgress> progress)
        {
            progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Firmware update started." });
            // These settings apply to every later call on this connection. Retries = 1 allows at
            // most one resend per block and two restart rounds.
            connection.Timeout = 1000;
            connection.Retries = 1;

            progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Detecting current mode." });


            // The application is tried with Ping first, so a device that fails the ping falls
            // through to the info-frame probe.
            if (await IsAppRunning(connection))
            {
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Application is already running..." });
                await RestartIntoBootloader(connection, progress);
                await Bootload(connection, file, progress);
                return;
            }
            else if (await IsBootloaderRunning(connection))
            {
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Bootloader already running" });
                await Bootload(connection, file, progress);
            }
            else
            {
                // Neither mode answered, so a sync is sent; its result is ignored and the
                // following info-frame probe decides.
                await Sync(connection);
                if (await IsBootloaderRunning(connection))
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Bootloader started" });
                    await Bootload(connection, file, progress);
                }
                else
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Couldn't figure out the device status." });
                }
            }
        }

        /// <summary>
        /// Sends Reset with argument 0x01. An exception maps to false, and RestartIntoBootloader
        /// then skips the wait but still tries to sync.
        /// </summary>
        static async Task<bool> Restart(IDeviceConnection deviceConnection)
        {
            try
            {
                await deviceConnection.Reset(0x01);
                return true;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Builds the info frame: FD 01 00, then the size as four big-endian bytes on a
        /// little-endian host, then 00 01 00 00, then the byte-sum checksum high byte first.
        /// </summary>
        static async Task SendInfo(IDeviceConnection connection, Int32 size)
        {
            List<byte> infobytes = new List<byte>();
            infobytes.Add((byte)0xFD);
            infobytes.Add((byte)0x01);
            infobytes.Add((byte)0x00);
            byte[] numberBytes = BitConverter.GetBytes(size);
            infobytes.Add(numberBytes[3]);
            infobytes.Add(numberBytes[2]);
            infobytes.Add(numberBytes[1]);
            infobytes.Add(numberBytes[0]);
            infobytes.Add(0x00);
            infobytes.Add(0x01);
            infobytes.Add(0x00);
            infobytes.Add(0x00);
            ushort crc = 0;
            for (int i = 0; i < infobytes.Count; i++)
            {
                crc += (ushort)(infobytes[i]);
            }

            byte[] crcBytes = BitConverter.GetBytes(crc);
            infobytes.Add(crcBytes[1]);
            infobytes.Add(crcBytes[0]);

            await WriteBytes(connection, infobytes);
        }

        /// <summary>
        /// Returns the SHA-1 digest as 40 uppercase hex characters; WriteBytes uses it to log each
        /// frame sent.
        /// </summary>
        public static string GetHashSHA1(byte[] data)
        {
            using (System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
            {
                return string.Concat(sha1.ComputeHash(data).Select(x => x.ToString("X2")));
            }
        }

        /// <summary>
        /// Copies the frame to an array, logs its length and hash, then writes it in one call.
        /// There is no await, so the returned task is already complete.
        /// </summary>
        static async Task WriteBytes(IDeviceConnection connection, IReadOnlyCollection<byte> bytes)
        {
            var byteArray = bytes.ToArray();
            var hash = GetHashSHA1(byteArray);
            Console.WriteLine($"WRITING {byteArray.Length} bytes [SHA1: {hash}]");
            connection.OutputStream.Write(byteArray);
        }

        /// <summary>
        /// Reads the 6-byte reply to the info frame, so it must be called directly after SendInfo
        /// for those bytes to be that reply.
        /// </summary>
        static async Task<bool> IsInfoOk(IDeviceConnection connection)
        {
            uint frameNumber;
            try
            {
                var output = connection.InputStream.Read(6);
                frameNumber = (uint)output[1] << 24 | (uint)output[2] << 16 | (uint)output[3] << 8 | (uint)output[4];
                byte status = output[5];
                if (status == 17 && frameNumber == 0)
                {
                    return true;
                }
                else
                {

                    Console.WriteLine("OH NO ERROR " + status.ToString() + " FRAME NUMBER " + frameNumber.ToString());
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        static async Task Bootload(IDeviceConnection deviceConnection, string file, IProgress<DeviceFirmwareUpdaterProgress> progress)
        {
            try
            {
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"Bootloading from `{file}`" });
                // The whole file is loaded into memory; its length goes into the info frame and
                // sets the block count.
                byte[] fileBytes = await System.IO.File.ReadAllBytesAsync(file);
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"Sending update info." });
                await SendInfo(deviceConnection, fileBytes.Length);
                // Block transfer starts only if the info frame was accepted.
                if (!await IsInfoOk(deviceConnection))
                    throw new IOException("Device rejected the update info.");
                Int32 frames;

                // Ceiling division: a 20000-byte file gives 2 full blocks plus a remainder of
                // 3616, so 3 frames.
                frames = fileBytes.Length / BLOCK_SIZE;

                if (fileBytes.Length % BLOCK_SIZE != 0)
                {
                    frames += 1;
                }

                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"Starting." });
                int blockRetries = 0;
                for (int i = 0; i < frames; i++)
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"Programming {i + 1} of {frames}", BlockIndex = i, BlockStatus = BlockStatus.Programming });
                    Int32 bytePos;
                    int leftOverBytes;
                    bytePos = i * BLOCK_SIZE;
                    // Clamped to BLOCK_SIZE, so only the last block can be shorter. In the
                    // 20000-byte example, block 2 starts at 16384 and carries 3616 bytes.
                    leftOverBytes = fileBytes.Length - bytePos;
                    if (leftOverBytes > BLOCK_SIZE)
                        leftOverBytes = BLOCK_SIZE;
                    List<byte> blockFrame = new List<byte>();
                    byte[] frameBytes = BitConverter.GetBytes(i);
                    byte[] lengthBytes = BitConverter.GetBytes(leftOverBytes);
                    // The block header is DF, then the block index and the payload length, each as
                    // four big-endian bytes on a little-endian host.
                    byte[] blockHeader = new byte[] { 0xDF, frameBytes[3], frameBytes[2], frameBytes[1], frameBytes[0], lengthBytes[3], lengthBytes[2], lengthBytes[1], lengthBytes[0] };
                    if (blockHeader != null)
                        blockFrame.AddRange(blockHeader);
                    // Unlike the info frame, this checksum sums only the payload bytes, not the
                    // header.
                    ushort crc = 0;
                    for (int j = 0; j < leftOverBytes; j++)
                    {
                        blockFrame.Add(fileBytes[bytePos + j]);
                        crc += (ushort)(fileBytes[bytePos + j]);
                    }

                    byte[] crcBytes = BitConverter.GetBytes(crc);
                    blockFrame.Add(crcBytes[1]);
                    blockFrame.Add(crcBytes[0]);

                    await WriteBytes(deviceConnection, blockFrame);

                    // Gives the device 100 ms before the 6-byte acknowledgement is read.
                    await Task.Delay(100);
                    var output = deviceConnection.InputStream.Read(6);
                    uint frameNumber = (uint)output[1] << 24 | (uint)output[2] << 16 | (uint)output[3] << 8 | (uint)output[4];
                    var status = output[5];

                    // The reply must echo this block's index; a status of 17 for another frame
                    // still counts as a failure.
                    if (status == 17 && frameNumber == i)
                    {
                        progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"DONE {i + 1} of {frames}", BlockIndex = i, BlockStatus = BlockStatus.Complete });
                        // Resetting the counter here makes the retry budget apply to each block
                        // separately rather than to the whole transfer.
                        blockRetries = 0;
                    }
                    else
                    {
                        progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"ERROR!!!!!!  {i + 1} of {frames}" });

                        // Stepping the index back makes the loop resend the same block, up to the
                        // connection's retry count.
                        if (blockRetries++ >= deviceConnection.Retries)
                            throw new IOException($"Block {i + 1} of {frames} was not acknowledged.");
                        // This cancels the loop's increment. With Retries = 1, a first failure
                        // finds blockRetries at 0, bumps it to 1 and resends; a second failure
                        // finds 1 >= 1 and throws.
                        i -= 1;
                    }
                }
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"Done..." });
            }
            catch (Exception e)
            {
                // Reports and logs the error, then rethrows so the caller of Update sees the
                // failure.
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = $"E! {e.Message}" });
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Sends 75 55 75 55 and succeeds only if the two bytes read back are 0x41 then 0x61. Any
        /// exception during the exchange yields false.
        /// </summary>
        static async Task<bool> Sync(IDeviceConnection connection)
        {
            try
            {
                var syncBytes = Enumerable.Range(0, 4).Select(i => i % 2 == 0 ? (byte)0x75 : (byte)0x55).ToArray();
                connection.OutputStream.Write(syncBytes);
                var response = connection.InputStream.Read(2);
                return response != null && response[0] == 0x41 && response[1] == 0x61;
            }
            catch (Exception e)
            {

            }
            return false;
        }

        /// <summary>
        /// Loops until a sync succeeds: each round sends a reset, waits for the restart, then tries
        /// to sync for up to 6 seconds. The number of rounds is bounded by the connection's retry count.
        /// </summary>
        static async Task RestartIntoBootloader(IDeviceConnection connection, IProgress<DeviceFirmwareUpdaterProgress> progress)
        {
            progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Restarting into bootloader mode..." });
            // Counts failed rounds. With Retries = 1, the first failure leaves rounds at 1 and
            // loops again; the second makes it 2 and throws, so there are two rounds at most.
            int rounds = 0;
            while (true)
            {
                progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Sending restart command..." });
                // If the reset command fails, the wait is skipped and syncing starts at once.
                if (await Restart(connection))
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Waiting for device to restart...." });
                    await WaitForRestart(connection, TIME_TO_RESTART_IN_MILLISECONDS).ConfigureAwait(false);
                }
                var stopWatch = Stopwatch.StartNew();
                // Sync is retried back to back until one succeeds or 6 seconds have passed.
                do
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Sending sync command..." });
                    if (await Sync(connection))
                    {
                        return;
                    }
                }
                while (!(stopWatch.Elapsed > TimeSpan.FromSeconds(6)));
                if (++rounds > connection.Retries)
                {
                    progress.Report(new DeviceFirmwareUpdaterProgress() { Message = "Device did not enter bootloader mode." });
                    throw new TimeoutException("Device did not enter bootloader mode.");
                }



            }
        }

        /// <summary>
        /// The connection argument is not used; this only delays for the given time.
        /// </summary>
        static Task WaitForRestart(IDeviceConnection connection, int timeToRestart = TIME_TO_RESTART_IN_MILLISECONDS)
        {
            return Task.Delay(timeToRestart);
        }

        /// <summary>
        /// Uses the same rounding as Bootload, so the count matches the BlockIndex values 0 to
        /// blocks minus 1 reported during the transfer. An empty file gives 0.
        /// </summary>
        public static int CalculateBlocks(string file)
        {
            byte[] fileBytes = File.ReadAllBytes(file);
            int blocks = fileBytes.Length / BLOCK_SIZE;
            if (fileBytes.Length % BLOCK_SIZE != 0)
            {
                blocks++;
            }

            return blocks;
        }
    }
}
