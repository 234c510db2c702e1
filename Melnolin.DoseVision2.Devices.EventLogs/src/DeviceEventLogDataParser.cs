/*
 * Turns a raw device event log byte buffer into a list of typed log entries. Parse walks the
 * buffer with one EventLogDataReader and decodes one entry per loop pass: a header byte, an
 * optional timestamp, then a payload whose layout depends on the entry type. Each entry gets a
 * pointer counted up from the requested pointer's index. Decoding ends when the reader has no more
 * data, at an unknown type or a failed leading-byte check (an InvalidEventLogEntry is appended),
 * or at any exception (a MalformedEventLogEntry is appended).
 */
using JetBrains.Annotations;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

using System;
using System.Collections.Generic;

namespace Melnolin.DoseVision2.Devices.EventLogs
{
    /// <summary>
    /// This class encapsulates the parsing logic for device event log data.
    /// </summary>
    public static class DeviceEventLogDataParser
    {
        /// <summary>
        /// Entries come back in buffer order. Entries decoded before a failure are kept, so a bad
        /// entry yields a partial list ending in an invalid or malformed entry rather than an
        /// exception.
        /// </summary>
        [Pure]
        public static IReadOnlyList<EventLogEntry> Parse(EventLogData data)
        {
            // This reader is the only cursor over the buffer. Each case must read exactly its own
            // payload, or the next pass reads its header byte from the wrong offset.
            var reader = new EventLogDataReader(data.Data);

            // Set by the terminal cases and the catch block so that no bytes after an undecodable
            // entry are read.
            var finishReadingEntries = false;
            var entryList = new List<EventLogEntry>();
            // A byte, so it wraps from 255 back to 0 after 256 entries.
            byte addIndex = 0;

            while (reader.HasMoreData && !finishReadingEntries)
            {
                // Entries are numbered by position from the requested index, wrapping through the
                // byte cast. For example, a requested index of 250 gives the seventh entry
                // (addIndex 6) index 0.
                var pointer = new EventLogEntryPointer(data.RequestedDataPointer.Revision, (byte)(data.RequestedDataPointer.Index + addIndex++));
                // Stays 0 when the header has no timestamp flag, or when an exception occurs
                // before the timestamp is read. The malformed entry then also reports 0.
                EventTimestamp timestamp = 0;

                try
                {
                    // Worked example: header 0x81 sets the timestamp flag and leaves type value 1;
                    // header 0x01 gives the same type without a timestamp.
                    var dataHeader = reader.ReadByte();
                    var hasTimestamp = (dataHeader & 0b10000000) != 0; // 8th bit is set when timestamp exists.
                    var entryType = (DeviceEventLogEntryType)(dataHeader & 0b1111111); // bit #0 to #6 are for EntryType

                    if (hasTimestamp)
                    {
                        // A 4-byte timestamp comes right after the header, before any payload.
                        timestamp = reader.ReadUInt32();
                    }

                    // The order of reads in each case is the wire order of that entry's fields.
                    switch (entryType)
                    {
                        case DeviceEventLogEntryType.Dose:
                            var dose = reader.ReadUInt32();
                            entryList.Add(new DoseEventLogEntry(pointer, timestamp, dose));
                            break;
                        case DeviceEventLogEntryType.PeakDoseRate:
                            var peakDoseRate = reader.ReadUInt32();
                            entryList.Add(new PeakDoseRateEventLogEntry(pointer, timestamp, peakDoseRate));
                            break;
                        case DeviceEventLogEntryType.PowerEvent:
                            // Any byte is accepted by the enum cast. A value with no named member
                            // still produces an entry rather than an error.
                            var power = (PowerStateChangeLogEntryType)reader.ReadByte();
                            entryList.Add(new PowerStateChangeLogEntry(pointer, timestamp, power));
                            break;
                        case DeviceEventLogEntryType.ChangeUser:
                            var guid = reader.ReadGuid();
                            entryList.Add(new ChangeUserEventLogEntry(pointer, timestamp, guid));
                            break;
                        case DeviceEventLogEntryType.Status:
                            var status = (StatusEventLogEntryType)reader.ReadByte();
                            entryList.Add(new StatusEventLogEntry(pointer, timestamp, status));
                            break;
                        case DeviceEventLogEntryType.TaskEvent:
                            var taskEvent = (TaskEventLogEntryType)reader.ReadByte();
                            // The task event byte comes before the 32-bit accumulated dose.
                            var accumulatedDose = reader.ReadUInt32();
                            entryList.Add(new TaskEventLogEntry(pointer, timestamp, taskEvent, accumulatedDose));
                            break;
                        case DeviceEventLogEntryType.StateOfCharge:
                            // C# evaluates operands left to right, so the first 32-bit read
                            // becomes the low half and the second the high half of the 64-bit
                            // capacity.
                            var capacity = reader.ReadUInt32() | ((UInt64)reader.ReadUInt32() << 32);
                            var trusted = reader.ReadBool();
                            var batteryVoltage = reader.ReadUInt32();

                            entryList.Add(new StateOfChargeLogEntry(pointer, timestamp, capacity, trusted,
                                batteryVoltage));
                            break;

                        case DeviceEventLogEntryType.DebugEvent:
                            // The length byte allows 0 to 255 message bytes. A length of 0 yields
                            // an empty array.
                            var messageSize = reader.ReadByte();

                            var messageData = new List<byte>();

                            // Reads exactly messageSize bytes so the cursor ends at the next
                            // entry's header.
                            for (int i = 0; i < messageSize; ++i)
                            {
                                messageData.Add(reader.ReadByte());
                            }

                            entryList.Add(new DebugEventLogEntry(
                                pointer,
                                timestamp,
                                messageData.ToArray()));

                            break;
                        case DeviceEventLogEntryType.Gps:
                            // Latitude and longitude are signed 32-bit values, read in that order,
                            // followed by one byte of satellite count.
                            var latitude = reader.ReadInt32();
                            var longitude = reader.ReadInt32();
                            var numberOfSatellites = reader.ReadByte();
                            entryList.Add(new GpsEventLogEntry(pointer, timestamp, latitude, longitude, numberOfSatellites));
                            break;
                        case DeviceEventLogEntryType.OperatingMode:
                            var operatingMode = reader.ReadByte();
                            entryList.Add(new OperatingModeEventLogEntry(pointer, timestamp, operatingMode));
                            break;
                        case DeviceEventLogEntryType.DoseRate:
                            var doseRate = reader.ReadUInt32();
                            entryList.Add(new DoseRateLogEntry(pointer, timestamp, doseRate));
                            break;
                        case DeviceEventLogEntryType.BackgroundDoseRateFiltering:
                            var backgroundDoseRateFiltering = reader.ReadBool();
                            var backgroundDose = reader.ReadUInt32();
                            entryList.Add(new BackgroundDoseRateFilteringLogEntry(pointer, timestamp, backgroundDoseRateFiltering, backgroundDose));
                            break;
                        case DeviceEventLogEntryType.ErrorsState:
                            // The two 32-bit bitfields are read only when the leading byte equals
                            // 4.
                            var succeed = reader.ReadByte() == 4;
                            if (succeed)
                            {
                                var errorsBitfield = reader.ReadUInt32();
                                var aggregateErrors = reader.ReadUInt32();
                                entryList.Add(new ErrorStateLogEntry(pointer, timestamp,
                                    new ErrorStateLogEntry.ErrorsBitfield(errorsBitfield),
                                    new ErrorStateLogEntry.ErrorsBitfield(aggregateErrors)));
                            }
                            else
                            {
                                entryList.Add(new InvalidEventLogEntry(pointer, timestamp));
                                // Stops here because, with any other leading byte, the code has no
                                // way to tell where this entry's payload ends.
                                finishReadingEntries = true;
                            }
                            break;
                        case DeviceEventLogEntryType.WarningsState:
                            // Same pattern as ErrorsState, but two 64-bit bitfields are read only
                            // when the leading byte equals 8.
                            var hasData = reader.ReadByte() == 8;
                            if (hasData)
                            {
                                var warningsBitfield = reader.ReadUInt64();
                                var aggregateWarnings = reader.ReadUInt64();
                                entryList.Add(new WarningStateLogEntry(pointer, timestamp,
                                    new WarningStateLogEntry.WarningsBitfield(warningsBitfield),
                                    new WarningStateLogEntry.WarningsBitfield(aggregateWarnings)));
                            }
                            else
                            {
                                entryList.Add(new InvalidEventLogEntry(pointer, timestamp));
                                finishReadingEntries = true;
                            }
                            break;
                        case DeviceEventLogEntryType.UnexpectedShutdown:
                            // Five 32-bit values; only the first is cast to the Reason enum, and
                            // the other four are passed through as raw numbers.
                            var reason = reader.ReadUInt32();
                            var hfsr = reader.ReadUInt32();
                            var cfsr = reader.ReadUInt32();
                            var mmfar = reader.ReadUInt32();
                            var bfar = reader.ReadUInt32();
                            entryList.Add(new UnexpectedShutdownLogEntry(pointer, timestamp, (UnexpectedShutdownLogEntry.Reason)reason,
                                hfsr, cfsr, mmfar, bfar));
                            break;
                        case DeviceEventLogEntryType.StackDump:
                            // Eight consecutive 32-bit values, passed to the entry in the order
                            // they are read.
                            var r0 = reader.ReadUInt32();
                            var r1 = reader.ReadUInt32();
                            var r2 = reader.ReadUInt32();
                            var r3 = reader.ReadUInt32();
                            var r12 = reader.ReadUInt32();
                            var lr = reader.ReadUInt32();
                            var pc = reader.ReadUInt32();
                            var xpsr = reader.ReadUInt32();
                            entryList.Add(new StackDumpLogEntry(pointer, timestamp, r0, r1, r2, r3, r12, lr, pc, xpsr));
                            break;

                        case DeviceEventLogEntryType.AssertFailed:
                            // The file name field is always 40 bytes, consumed in full regardless
                            // of content, followed by a 32-bit value.
                            var fileName = new byte[40];
                            for (uint index = 0; index < fileName.Length; index++)
                            {
                                fileName[index] = reader.ReadByte();
                            }
                            var lineNumber = reader.ReadUInt32();
                            entryList.Add(new AssertFailedLogEntry(pointer, timestamp, fileName, lineNumber));
                            break;

                        case DeviceEventLogEntryType.WdtEarlyWarn:
                            var tasksBitfield = reader.ReadUInt32();
                            entryList.Add(new WdtEarlyWarnLogEntry(pointer, timestamp, new WdtEarlyWarnLogEntry.TasksBitfield(tasksBitfield)));
                            break;
                        case DeviceEventLogEntryType.TemperatureAndHumidity:
                            var temperature = reader.ReadUInt32();
                            // Humidity is only 16 bits, so this payload is 6 bytes rather than 8.
                            var humidity = reader.ReadUInt16();
                            entryList.Add(new TemperatureAndHumidityLogEntry(pointer, timestamp, temperature, humidity));
                            break;
                        default:
                            // An unknown type has no known payload length, so parsing stops after
                            // recording an invalid entry.
                            entryList.Add(new InvalidEventLogEntry(pointer, timestamp));
                            finishReadingEntries = true;
                            break;
                    }

                }
                catch (Exception e)
                {
                    // We swallow any parsing errors but add a fault entry.
                    entryList.Add(new MalformedEventLogEntry(pointer, timestamp, e));
                    // Any exception thrown while decoding this entry ends the loop. The exception
                    // is kept in the malformed entry, and the entries already added are still
                    // returned.
                    finishReadingEntries = true;
                }
            }

            // Returned as IReadOnlyList. If the reader reports no data at the start, the loop
            // never runs and the list is empty.
            return entryList;
        }
    }
}
