using System;
using System.Linq;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

/// <summary>
/// ToString lists only the warnings flagged in ErrorDeltaBitfield, and uses ErrorStateBitfield to
/// label each one SET or CLEAR.
/// </summary>
public sealed record WarningStateLogEntry(
    EventLogEntryPointer          Pointer,
    EventTimestamp                Timestamp,
    WarningStateLogEntry.WarningsBitfield ErrorStateBitfield,
    WarningStateLogEntry.WarningsBitfield ErrorDeltaBitfield
)
    : EventLogEntry(Pointer, Timestamp)
{
    #region Nested type: WarningsBitfield

    public record struct WarningsBitfield(ulong Bitfield)
    {
        /// <summary>
        /// These are the index bounds of the array returned by Enum.GetValues, that is 0 and count
        /// - 1. They equal the value range only while members stay numbered contiguously from 0.
        /// </summary>
        private static readonly int Minimum = Enum.GetValues(typeof(DiagnosticsWarnings)).GetLowerBound(0);
        private static readonly int Maximum = Enum.GetValues(typeof(DiagnosticsWarnings)).GetUpperBound(0);

        /// <summary>
        /// Each enum value is used directly as the bit number, so inserting or reordering members
        /// changes which bit each name reads. Values outside Minimum..Maximum return false. A ulong
        /// shift count wraps modulo 64, so the enum must stay at 64 members or fewer. With the
        /// current 46 members, bits 46 to 63 are never reported.
        /// </summary>
        public bool this[DiagnosticsWarnings error] => (int)error <= Maximum && (int)error >= Minimum && ((Bitfield & (1UL << (int)error)) == (1UL << (int)error));

        /// <summary>
        /// The numeric value of each member is its bit position in both bitfields.
        /// </summary>
        public enum DiagnosticsWarnings: int
        {
            eDWARN_SVNVMDRIVER_WRITE_FAIL = 0,   /**< SVNVMDriver write operation failure */
            eDWARN_SVLEDDRIVER_INITIALISE_FAIL,  /**< SVLEDDriver initialization failure */
            eDWARN_SVLEDDRIVER_WRITE_FAIL,       /**< SVLEDDriver write operation failure */

            //APPLCIATION_POWER
            eDWARN_APPOWER_BATTERY_IS_LOW,         /**< The battery is low */
            eDWARN_APPOWER_CHARGING_FAULT,         /**< There is a fault in the charging */
            eDWARN_APPOWER_LOW_BATT_VOLTAGE,       /**< The battery voltage is low */
            eDWARN_APPOWER_ADC_READ_FAILED,        /**< Failed to read from the ADC */
            eDWARN_APPOWER_TEMPERATURE_OUT_OF_RANGE, /**< The temperature sensed by the device is out of valid range */

            //BATTERY_CHARGING_FUEL_GAUGE
            eDWARN_BATTRECHRG_CHARGING_ADC_READ_ERROR,   /**< There was an error while reading ADC in the BatteryCharging state */
            eDWARN_BATTNOCHRG_SOC_ADC_READ_ERROR,       /**< There was an error while reading ADC in the BatteryNoCharging state */

            //APPLICATION COMMUNICATION (COMMS)
            eDWARN_APCOMMS_VBUS_FAULT,  /**< There was an error with Vbus fault */
            eDWARN_APCOMMS_DPDM_FAULT,  /**< There was an error with the DPDM signal */

            //APPLICATION USART DRIVER
            eDWARN_USART_SERIAL_TRANSMIT_BUFFER_OVERFLOW,   /**< The transmit buffer for the serial USART has overflowed */
            eDWARN_USART_BT_TRANSMIT_BUFFER_OVERFLOW,       /**< The transmit buffer for the bluetooth USART has overflowed */
            eDWARN_USART_GNSS_TRANSMIT_BUFFER_OVERFLOW,     /**< The transmit buffer for the GNSS USART has overflowed */

            //SERVICE USART DRIVER
            eDWARN_SVUSART_SERIAL_RX_BUFFER_FULL,      /**< The receive buffer for the serial USART is full */
            eDWARN_SVUSART_BLUETOOTH_RX_BUFFER_FULL,        /**< The receive buffer for the bluetooth USART is full */
            eDWARN_SVUSART_GNSS_RX_BUFFER_FULL,             /**< The receive buffer for the GNSS USART is full */

            //SERVICE TEMP HUM DRIVER
            eDWARN_SVTEMPHUMDRIVER_READWRITE_FAIL,     /**< SVTempHumDriver did not write properly */
            eDWARN_SVTEMPHUMDRIVER_INITIALISE_FAIL,    /**< SVTempHumDriver filed to initialise */

            //SERVICE ACCELEROMTER DRIVER
            eDWARN_SVACCEL_READ_FAIL,                      /**< There was an error when reading from the Accelerometer */
            eDWARN_SVACCEL_INITIALISE_FAIL,                /**< The Accelerometer failed to initialise */

            //BLUETOOTH DRIVER
            eDWARN_BLUETOOTHDRIVER_FAILURE,    /**< The bluetooth driver does not seem to be responding */

            //APPLICAITON SPI DRIVER
            eDWARN_I2CM_MSG_BUFFER_OVERFLOW,                /**< The I2C has overflowed its buffer */
            eDWARN_SPIM_0_MSG_BUFFER_OVERFLOW,              /**< The SPI Controller 0 has overflowed its buffer */
            eDWARN_SPIM_1_MSG_BUFFER_OVERFLOW,              /**< The SPI Controller 1 has overflowed its buffer */

            //SCREEN DRIVER
            eDWARN_SCREENDRIVER_INITIALISE_FAIL,            /**< The screen has he failed to initialise */

            //ADC DRIVER
            eDWARN_ADC_READ_FAIL,                 /**< A read operation has failed in the ADC */
            eDWARN_ADC_POLL_READ_INCOMPLETE,      /**< A read operation has has not completed in the ADC, the ADC has been polled */

            //GNSS DRIVER
            eDWARN_GNSSDRIVER_FAILURE,                     /**< The GNSS driver is not responding properly */

            //DMA DRIVER
            eDWARN_DMA_OVERFLOW_SERIAL,                    /**< A USART in SERIAL mode has overflowed its transmit buffer */
            eDWARN_DMA_OVERFLOW_BLUETOOTH,                 /**< A USART in BLUETOOTH mode has overflowed its transmit buffer */
            eDWARN_DMA_OVERFLOW_GNSS,                       /**< A USART in GNSS mode has overflowed its transmit buffer */

            //BATTERY INTERFACE
            eDWARN_CHARGING_IC_UNKNOWN_STATE,   /**< The battery is in an unknown state */

            //RF SLAVES
            eDWARN_NFC_COMMS_SPI_FAILURE,                   /**< There was an error while communicating via SPI with the NFC chip*/

            eDWARN_NFC_COMMS_FAILURE,                       /**< Communications to the NFC chip were not successful */
            eDWARN_NFC_DRIVER_FAILURE,                      /**< The NFC driver is does report communications is functional */
            eDWARN_NFC_APPLICATION_FAILURE,                 /**< The NFC application talks to some of the hardware, and so a failure should also be flagged here */
            eDWARN_RTC_MASTER_CLOCK_QUEUE_FULL,             /**< RTC master clock task queue full */
            eDWARN_RTC_MASTER_CLOCK_BUSY,                           /**< RTC Master Clock taking longer than expected. Data was lost. */
            eDWARN_RTC_MASTER_CLOCK_I2C_COMMS_ERROR,        /**< I2C driver reports error communicating with RTC IC **/
            eDWARN_RTC_MASTER_CLOCK_UNKNOWN_ERROR,          /**< Some other error communicating with RTC IC **/
            eDWARN_RTC_BATTERY_REMOVAL_QUEUE_FULL,          /**< RTC Battery removal task queue full **/
            eDWARN_RTC_BATTERY_REMOVAL_BUSY,                        /**< RTC battery removal busy. Data lost. **/
            eDWARN_RTC_BATTERY_REMOVAL_I2C_COMMS_ERROR,             /**< I2C driver reports error communicating with RTC IC **/
            eDWARN_RTC_BATTERY_REMOVAL_UNKNOWN_ERROR,       /**< Some other error communicating with RTC IC */

        }
    }

    #endregion

    #region Overrides of EventLogEntry

    public override string ToString()
    {
        var     stringBuilder = new StringBuilder();
        var     timestamp     = Timestamp.ToDateTime();

        // If the delta bitfield has no known bit set, the output is only this header.
        stringBuilder.AppendFormat($"{nameof(WarningStateLogEntry)}:" +
                                   $" {timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}" +
                                   $" {timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");

        // Only warnings whose delta bit is set are kept, then grouped by their state bit.
        // OrderByDescending on Key == false puts CLEAR before SET. Example: delta 0b1001 with
        // state 0b1000 gives " CLEAR:eDWARN_SVNVMDRIVER_WRITE_FAIL
        // SET:eDWARN_APPOWER_BATTERY_IS_LOW".
        foreach (var state in Enum.GetValues<WarningsBitfield.DiagnosticsWarnings>()
                                  .Where(error => ErrorDeltaBitfield[error])
                                  .GroupBy(error => ErrorStateBitfield[error])
                                  .OrderByDescending(group => group.Key == false)
                                  .Where(group  => group.Any()))
        {
            stringBuilder.AppendFormat(@" " + (state.Key == true ? @"SET" : @"CLEAR") + @":" + string.Join(',', state.ToArray()));
        }

        return stringBuilder.ToString();
    }

    #endregion
    #region Overrides of EventLogEntry

    /// <summary>
    /// Uses the record copy constructor. Both bitfields are record structs, so they are copied by
    /// value.
    /// </summary>
    public override WarningStateLogEntry DeepCopy() => new WarningStateLogEntry(this);

    protected override bool PrintMembers(StringBuilder builder)
    {
        // base.PrintMembers returns true only when it wrote something, so the separator is added
        // only in that case.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("ErrorStateBitfield = ");
        builder.Append(this.ErrorStateBitfield.ToString());

        builder.Append(", ErrorDeltaBitfield = ");
        builder.Append(this.ErrorDeltaBitfield.ToString());
        return true;
    }
    #endregion
}
