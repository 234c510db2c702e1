/*
 * Describes a stage of a firmware update as a status plus optional block counts for the file
 * transfer. The static properties are shortcuts for status-only values, each with both counts left
 * null. Only the public constructor can attach counts, so a progress report with numbers has to be
 * built through it.
 */
namespace Melnolin.DoseVision2.Application.Models
{
    public class FirmwareUpdaterProgress
    {
        /// <summary>
        /// Both counts default to null; for example, totalNumberOfBlocks 120 and numberOfBlocksSent
        /// 30 describe 30 of 120 blocks sent.
        /// </summary>
        public FirmwareUpdaterProgress(FirmwareUpdaterStatus status, int? totalNumberOfBlocks = null, int? numberOfBlocksSent = null)
        {
            Status = status;
            TotalNumberOfBlocks = totalNumberOfBlocks;
            NumberOfBlocksSent = numberOfBlocksSent;
        }

        public static FirmwareUpdaterProgress UpdateComplete
        {
            get
            {
                // Each getter builds a new object, so two reads give distinct instances, and with
                // no Equals override they compare unequal.
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.UpdateComplete);
            }
        }
        public static FirmwareUpdaterProgress Error
        {
            get
            {
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.Error);
            }
        }
        public static FirmwareUpdaterProgress ApplyingFirmware
        {
            get
            {
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.ApplyingFirmware);
            }
        }
        public static FirmwareUpdaterProgress Starting
        {
            get
            {
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.Starting);
            }
        }
        public static FirmwareUpdaterProgress SendingFirmwareFileComplete
        {
            get
            {
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.SendingFirmwareFileComplete);
            }
        }
        public static FirmwareUpdaterProgress SendingFirmwareFile
        {
            get
            {
                // The property name and the status name differ here: SendingFirmwareFile carries
                // the SendingFirmwareFileStarted status.
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.SendingFirmwareFileStarted);
            }
        }
        public static FirmwareUpdaterProgress SendingFirmwareParameters
        {
            get
            {
                return new FirmwareUpdaterProgress(FirmwareUpdaterStatus.SendingFirmwareParameters);
            }
        }

        public FirmwareUpdaterStatus Status { get; }
        public int? TotalNumberOfBlocks { get; }
        public int? NumberOfBlocksSent { get; }
    }
}
