using System.ComponentModel.DataAnnotations;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands
{
    /// <summary>
    ///     Command available for use with devices.
    /// </summary>
    public enum DeviceCommandType : byte
    {
        /// <summary>
        /// Decimal 61 is 0x3D, which sits right after SetDeviceDetails (0x3C = 60). No other member
        /// may reuse 61 or 62.
        /// </summary>
        ReadOrganisationId = 61,

        /// <summary>
        /// Decimal 62 is 0x3E and pairs with ReadOrganisationId.
        /// </summary>
        WriteOrganisationId = 62,

        /// <summary>
        ///     A ping command used to test for device connectivity and return basic device information.
        /// </summary>
        [Display(Name = "Device Ping", Description = "Used to ping the device to test for connectivity and return basic device information.")]
        Ping = 0x00,


        /// <summary>
        /// 0x3C is decimal 60, just below the organisation ID commands (61 and 62).
        /// </summary>
        SetDeviceDetails = 0x3c,

        /// <summary>
        ///     Allows for reading and writing of <see cref="IClockSettings" />.
        /// </summary>
        [Display(Name = "Read/Write Device Clock Settings", Description = "Used to read or write clock settings (date/time and UTC offset) to/from the device.")]
        ReadWriteClockSettings = 0x01,

        /// <summary>
        ///     Read all the settings on the device as <see cref="IDeviceSettings"/>.
        /// </summary>
        [Display(Name = "Read Device Settings", Description = "Used to read device settings.")]
        ReadDeviceSettings = 0x03,

        /// <summary>
        ///     Write all the settings to the device as <see cref="IDeviceSettings"/>.
        /// </summary>
        [Display(Name = "Write Device Settings", Description = "Used to write device settings.")]
        WriteDeviceSettings = 0x04,

        /// <summary>
        ///     Sets/Gets the <see cref="IStringData"/> array.
        /// </summary>
        [Display(Name = "Read User Message", Description = "Used to read the configurable user messages.")]
        ReadStringData = 0x05,

        /// <summary>
        /// Pairs with ReadStringData (0x05); the read and write codes for user messages are
        /// consecutive.
        /// </summary>
        [Display(Name = "Write User Message", Description = "Used to write the configurable user messages.")]
        WriteStringData = 0x06,

        /// <summary>
        ///     Read sthe information of the worker assigned to the device.
        /// </summary>
        [Display(Name = "Read Assigned Worker", Description = "Read the information of the worker assigned to the device.")]
        ReadUser = 0x07,

        /// <summary>
        ///     Assigns a worker to the device. Returns a success/failure response.
        /// </summary>
        [Display(Name = "Write Assigned Worker",
            Description = "Assign a worker to the device. A worker ID of zero is used to indicate that not worker is assigned to the device.")]
        WriteUser = 0x08,

        /// <summary>
        ///     Used to read the number of data blocks currently stored on the device.
        /// </summary>
        [Display(Name = "Read Data Block Count", Description = "Read the number of data blocks currently stored on the device.")]
        [Obsolete] ReadDataBlockCount = 0x09,

        /// <summary>
        ///     Used to read the metadata stored on the device for each data block.
        /// </summary>
        [Display(Name = "Read Data Block Information", Description = "Read information about a data block.")]
        [Obsolete] ReadDataBlockInfo = 0x0A,

        /// <summary>
        ///     Used to request actual data bytes contained in a data block.
        /// </summary>
        [Display(Name = "Read Data Block Bytes", Description = "Used to read the actual data from the data block for processing in the software.")]
        [Obsolete] ReadDataBlockBytes = 0x0B,

        /// <summary>
        ///     Used to update the synchronisation status of a data block. Before a block has been marked as SYSTEM, the device will
        ///     not attempt to delete the data block . Also, before a data block has been marked
        ///     as "Synchronised", the device should never overwrite nor delete that data block, in order to free up more storage.
        /// </summary>
        [Display(Name = "Update Data Block Status", Description = "Used to update the status of a data block. Can be used to notify the device that a block has been synchronised with the software and can potentially be deleted.")]
        [Obsolete] WriteDataBlockSynchronisationStatus = 0x0C,

        /// <summary>
        ///     Used to initiate a firmware update on the device.
        /// </summary>
        [Display(Name = "Begin Firmware Update", Description = "Begin the firmware update process, sending any parameters the device will need to validate the firmware file.")]
        [Obsolete] BeginFirmwareUpdate = 0x0D,

        /// <summary>
        ///     Used to update the firmware on the device.
        /// </summary>
        [Display(Name = "Send Firmware File", Description = "Used to perform the actual update of the firmware file in the device.")]
        SendFirmwareBlock = 0x0E,

        /// <summary>
        ///     Concludes the firmware update process.
        /// </summary>
        [Display(Name = "End Firmware Update", Description = "Called after the firmware file has been uploaded to the device. Used to trigger the validation and start the device performing the firmware upgrade.")]
        [Obsolete] EndFirmwareUpdate = 0x0F,

        /// <summary>
        ///     Reads the last calibration date (stored from the software once the process is complete) from the device.
        /// </summary>
        [Display(Name = "Read Last Calibration Date")]
        ReadLastCalibrationDate = 0x10,

        /// <summary>
        ///     Reads the calibration due date from the device.
        /// </summary>
        [Display(Name = "Read Calibration Due Date")]
        ReadCalibrationDueDate = 0x11,

        /// <summary>
        ///     Reads the battery level from the device.
        /// </summary>
        [Display(Name = "Read Device Battery Level")] [Obsolete]
        ReadBatteryLevel = 0x12,

        /// <summary>
        ///     Reads the free and total storage from the device.
        /// </summary>
        [Display(Name = "Read Device Storage")] [Obsolete]
        ReadStorageRemaining = 0x13,

        /// <summary>
        ///     Retrieves the last time the device was synced.
        /// </summary>
        [Display(Name = "Read Last Sync Date/Time", Description = "Returns the last time that a data block was synchronised to 'DoseVision'. This date/time is based on the last time 'DoseVision' set the synchronised flag on a data block.")]
        [Obsolete] ReadLastSyncStamp = 0x14,

        /// <summary>
        ///     Writes the last calibration date (stored on the device from the software once the process is complete) to the device.
        /// </summary>
        [Display(Name = "Write Last Calibration Date")]
        WriteLastCalibratedDate = 0x15,

        /// <summary>
        ///     Writes the calibration due date to the device.
        /// </summary>
        [Display(Name = "Write Calibration Due Date")]
        WriteCalibrationDueDate = 0x16,

        /// <summary>
        /// Invokes the PEDs method based timer counting process.
        /// </summary>
        [Display(Name = "Start Timed Count")][Obsolete]
        StartTimedCount = 0x17,

        /// <summary>
        /// Read the timed count values from the device.
        /// </summary>
        [Display(Name = "Read Timed Count")][Obsolete]
        ReadTimedCount = 0x18,

        /// <summary>
        ///     Reads the calibration data from the device.
        /// </summary>
        [Display(Name = "Read Calibration Data")]
        ReadCalibrationData = 0x19,

        /// <summary>
        ///     Writes the calibration data to the device.
        /// </summary>
        [Display(Name = "Write Calibration Data")]
        WriteCalibrationData = 0x1a,

        /// <summary>
        ///     Reads the device status from the device.
        /// </summary>
        [Display(Name = "Read Status")]
        ReadStatus = 0x1b,

        /// <summary>
        ///     Reads the event logs from the device.
        /// </summary>
        [Display(Name = "Read Log")]
        ReadDeviceEventLog = 0x1c,

        /// <summary>
        /// Registration results are reported as DeviceRegistrationErrorCode values. 0x1F has no
        /// member between ReadLogSyncPoint-range codes and this one.
        /// </summary>
        [Display(Name = "Register", Description = "Stores a key that associates the PED with an organistation or installation of DoseVision")]
        RegisterDevice = 0x20,

        /// <summary>
        /// Obsolete, but the byte 0x21 stays assigned so it is never reused for a new command.
        /// </summary>
        [Display(Name = "Read device unlock code", Description = "Read device unlock code.")][Obsolete]
        ReadUnlockCode = 0x21,

        /// <summary>
        /// Obsolete, but 0x22 stays reserved like the other obsolete codes.
        /// </summary>
        [Display(Name = "Unlock device", Description = "Unlock device.")][Obsolete]
        UnlockDevice = 0x22,
        
        /// <summary>
        /// Obsolete, but 0x23 stays reserved.
        /// </summary>
        [Display(Name = "Read Device Unlock Attempts Remaining", Description = "Returns the number of unlock attempts remaining for the currently generated unlock request code")]
        [Obsolete] ReadDeviceUnlockAttemptsRemaining = 0x23,

        /// <summary>
        /// The codes 0x24 to 0x2B form read, write and reset pairs for peak dose rate and
        /// accumulated dose. Peak dose rate always takes the lower code of each pair.
        /// </summary>
        [Display(Name = "Read peak dose rate", Description = "Read peak dose rate.")]
        ReadPeakDoseRate = 0x24,

        /// <summary>
        /// Pairs with ReadPeakDoseRate, one code higher.
        /// </summary>
        [Display(Name = "Read accumulated dose", Description = "Read accumulated dose.")]
        ReadAccumulateDose = 0x25,

        /// <summary>
        /// The value read back maps to DevicePeakDoseRateResetBehavior.
        /// </summary>
        [Display(Name = "Read peak dose rate reset behavior", Description = "Read peak dose rate reset behavior.")]
        ReadPeakDoseRateResetBehavior = 0x26,

        /// <summary>
        /// The value read back maps to DeviceAccumulatedDoseResetBehavior.
        /// </summary>
        [Display(Name = "Read accumulated dose reset behavior", Description = "Read accumulated dose reset behavior.")]
        ReadAccumulateDoseResetBehavior = 0x27,

        /// <summary>
        /// Takes a DevicePeakDoseRateResetBehavior value (0 automatic on power on, 1 manual).
        /// </summary>
        [Display(Name = "Write peak dose rate reset behavior", Description = "Write peak dose rate reset behavior.")]
        WritePeakDoseRateResetBehavior = 0x28,

        /// <summary>
        /// Takes a DeviceAccumulatedDoseResetBehavior value (0 automatic on power on, 1 manual).
        /// </summary>
        [Display(Name = "Write accumulated dose  reset behavior", Description = "Write accumulated dose reset behavior.")]
        WriteAccumulateDoseResetBehavior = 0x29,

        /// <summary>
        /// Manual reset counterpart of the reset behaviour settings.
        /// </summary>
        [Display(Name = "Reset peak dose rate", Description = "Reset peak dose rate.")]
        ResetPeakDoseRate = 0x2A,

        /// <summary>
        /// Manual reset counterpart for accumulated dose.
        /// </summary>
        [Display(Name = "Reset accumulated dose", Description = "Reset accumulated dose.")]
        ResetAccumulateDose = 0x2B,

        /// <summary>
        /// A single command returns dose, dose rate and counts together.
        /// </summary>
        [Display(Name = "Read measurements", Description = "Read device measurements (dose, dose rate and counts).")]
        ReadMeasurement = 0x2C,

        /// <summary>
        /// Obsolete with a message; any use raises a compiler warning that shows that text. The
        /// level to demo is an AudioDemoLevel.
        /// </summary>
        [Display(Name="Demo Audio Alarm", Description = "Demo an alarm level's audio portion.")][Obsolete("To be removed from the firmware.")]
        DemoAudio = 0x2D,

        /// <summary>
        /// Obsolete; kept so 0x2E stays reserved.
        /// </summary>
        [Display(Name="Demo Haptic Alarm", Description = "Demo the PED's haptic motor.")][Obsolete("To be removed from the firmware.")]
        DemoHaptic = 0x2E,
        /// <summary>
        /// Obsolete; the LED chosen is a DeviceLED value.
        /// </summary>
        [Display(Name="Demo LEDs", Description = "Demo one of the PED's LEDs.")][Obsolete("To be removed from the firmware.")]
        DemoLeds = 0x2F,

        /// <summary>
        /// The device restarts itself, so the connection should be expected to drop after this
        /// command.
        /// </summary>
        [Display(Name="Reset Device", Description = "Request the device to reset itself.")]
        Reset = 0x30,

        /// <summary>
        /// Reads three kinds of sensor at once: temperature, humidity and g-forces.
        /// </summary>
        [Display(Name="Read Sensors", Description = "Read the current values of the peripheral sensors on the device, the temperature, humidity, and g-forces.")]
        ReadSensors = 0x31,

        /// <summary>
        ///     Enable or disable the audio alarm speakers for testing.
        /// </summary>
        [Display(Name="Test Audio Speaker", Description = "Enable or disable the audio alarm speakers for test purposes.")]
        TestAudio = 0x32,

        /// <summary>
        ///     Enable or disable the haptic motor.
        /// </summary>
        [Display(Name="Test Haptic Motor", Description = "Enable or disable the haptic motor for test purposes.")]
        TestHaptic = 0x33,

        /// <summary>
        ///     Enable or disable a LED.
        /// </summary>
        [Display(Name="Test LED", Description = "Enable or disable an indicator LED for test purposes.")]
        TestLED = 0x34,

        /// <summary>
        ///     Changes the screen colour for testing.
        /// </summary>
        [Display(Name="Fill Screen", Description = "Clear the screen to a colour for test purposes.")]
        FillScreen = 0x35,

        /// <summary>
        ///     Forces a device to start charging for testing the charger.
        /// </summary>
        [Display(Name="Start Charging Battery", Description = "Trigger the device to start charging the batteries for test purposes.")]
        StartCharging = 0x36,
        /// <summary>
        ///     Stops the device from charging to prevent damage when testing.
        /// </summary>
        [Display(Name="Stop Charging Battery", Description = "Stop charging the batteries for test purposes.")]
        StopCharging = 0x37,

        /// <summary>
        /// 0x38 to 0x3B are diagnostic reads and writes that sit after the test commands 0x32 to
        /// 0x37.
        /// </summary>
        [Display(Name="Read Device Info", Description = "Read system values such as device details and NVM chip usage/health.")]
        DeviceInfo = 0x38,
        /// <summary>
        /// Records the installed battery and its expected maximum capacity.
        /// </summary>
        [Display(Name="Set Battery", Description = "Set the currently installed battery and it's expected maximum capacity.")]
        SetBattery = 0x39,

        /// <summary>
        /// Covers power use, battery state, and load and charge currents.
        /// </summary>
        [Display(Name="Read Power Info", Description = "Read system values such as device power use, battery state, and load/charge currents.")]
        PowerInfo = 0x3A,

        /// <summary>
        /// GPS state, the latest position and the count of satellites in line of sight.
        /// </summary>
        [Display(Name="Get GPS Info", Description = "Read the gps system state, latest latitude and longitude, and satellite line=of-sight count.")]
        GpsInfo = 0x3B,

        /// <summary>
        /// 0xFE and 0xFF sit at the top of the byte range, apart from the normal command codes.
        /// </summary>
        [Display(Name="Modify Audio Alarm Parameters", Description = "Modify the audio alarm's start/stop frequency, use the number of steps and the total length.")]
        WriteDebugAudioParams = 0xFE,

        /// <summary>
        /// 0xFF is the largest value a byte can hold, so no command can take a code above it.
        /// </summary>
        [Display(Name = "Send dummy ration event", Description = "Send dummy ration event to the device to test mathematics.")]
        DummyRadiationEvent = 0xFF,

        /// <summary>
        /// The 0xD0 to 0xDF block holds low-level device and test commands. These members are not
        /// listed in numeric order.
        /// </summary>
        [Display(Name="Draw pixels to screen", Description = "Draw pixels to the screen")]
        DrawPixels = 0xD0,

        /// <summary>
        /// Brightness runs from 0 to 10 according to the display text.
        /// </summary>
        [Display(Name="Set brightness", Description = "Set brightness 0-10")]
        SetBrightness = 0xD1,

        // Sync point
        [Display(Name = "Read Log Sync Point", Description = "retrieves the latest block revision written by the device alongside the block revision and entry index of the next log entry to read.")]
        ReadLogSyncPoint = 0x1D,

        /// <summary>
        /// Pairs with ReadLogSyncPoint (0x1D). Together they set the block revision and entry index
        /// to read next.
        /// </summary>
        [Display(Name = "Write Log Sync Point", Description = "Sets the block revision and entry index of the next log entry to read.")]
        WriteLogSyncPoint = 0x1E,

        /// <summary>
        /// 0xDF is the highest code in the 0xD0 block; the mode used is a SimulationMode value.
        /// </summary>
        [Display(Name = "Simulate dose/doserate", Description = "Enable/disable dose/doserate simulation and the value to simulate.")]
        SetSimulation = 0xDF,

        /// <summary>
        /// Wipes all non-volatile storage on the device.
        /// </summary>
        [Display(Name = "Clear All Memory", Description = "Clears all the non-volatile storage.")]
        ClearAllMemory = 0xD2,

        /// <summary>
        /// 0 shuts the device down and 1 enters running mode, matching the order of PowerState.
        /// </summary>
        [Display(Name = "Set Power State", Description = "Sets power state. 0 - shutdown, 1 - enter running mode.")]
        SetPowerState = 0xD4,

        /// <summary>
        /// The value is in µAms, the same unit read back by ReadPreciseBatterySocWithTrustedness.
        /// </summary>
        [Display(Name = "Write Battery State of Charge", Description = "Writes the batteries' state of charge in µAms.")]
        WriteBatteryStateOfCharge = 0xD5,

        /// <summary>
        /// Returns the charge in µAms together with its trustedness, which
        /// WriteBatteryStateOfChargeTrustedness sets.
        /// </summary>
        [Display(Name = "Get Precise Battery State of Charge with Trustedness", Description = "Gets the battery state of charge in µAms and the trustedness.")]
        ReadPreciseBatterySocWithTrustedness = 0xD6,

        /// <summary>
        /// Sets the trustedness flag that is read back by 0xD6.
        /// </summary>
        [Display(Name = "Write Battery State of Charge Trustedness", Description = "Writes the trustedness of the state of charge to the PED.")]
        WriteBatteryStateOfChargeTrustedness = 0xD7,

        /// <summary>
        ///     Forces a device to start its internal charging logic for testing.
        /// </summary>
        [Display(Name="Start Charger logic for the Battery", Description = "Trigger the device charging logic for test purposes.")]
        StartChargingLogic = 0xD8,

        /// <summary>
        ///     INTERNAL USE ONLY. Stops charging pocess.
        /// </summary>
        [Display(Name="Stop Charger logic for the Battery", Description = "Stop the device charging logic for test purposes.")]
        StopChargingLogic = 0xD9,
    }
}
