/*
 * View model for a window that connects to a device over a serial port, flashes a chosen .bin
 * firmware image and shows per-block progress. The single _deviceConnection field is set by
 * ExecuteConnect or SetConnection and cleared by ExecuteDisconnect, and every device command reads
 * it, so those commands assume a connection already exists. An update first reads the device
 * identity by ping, flashes the image, waits for the device to answer pings again, and then writes
 * that identity back. Setters raise change notifications, including for the computed CanExecute
 * and IsIdle properties, so bindings refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Connectivity.Serial;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.Styles.Commands;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    public sealed class MainViewModel : INotifyPropertyChanged
    {
        private SerialDeviceDescriptor _serialDeviceDescriptor;
        private IDeviceConnection? _deviceConnection;
        private bool _isConnected;
        private bool _isExecuting;
        private string? _firmwareFile;
        private string? _message;
        private bool _useNfc = true;
        private int _baudRate = 115200;
        /// <summary>
        /// Starts at Visibility.Visible, the enum's default, so the port selector shows until
        /// SetConnection hides it.
        /// </summary>
        private Visibility _portSelectorVisibility;
        private FirmwareBlockViewModel[] _blocks = Array.Empty<FirmwareBlockViewModel>();
        private DeviceVariant _variant;
        /// <summary>
        /// These identity defaults show in the UI until a successful read replaces them.
        /// </summary>
        private byte _hardwareRevision = 1;
        private byte _yearOfManufacture = 23;
        private uint _serialNumber = 2300001;

        public event PropertyChangedEventHandler? PropertyChanged;
        public Visibility PortSelectorVisibility
        {
            get => _portSelectorVisibility;
            set
            {
                if (value == _portSelectorVisibility) return;
                _portSelectorVisibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This auto-property raises no notification itself, so SetDeveloperFeaturesVisibility
        /// raises it after assigning.
        /// </summary>
        public Visibility DeveloperFeaturesVisibility { get; set; }

        /// <summary>
        /// Lets a caller supply an already open connection instead of choosing a port; a non-null
        /// connection collapses the port selector.
        /// </summary>
        public void SetConnection(IDeviceConnection deviceConnection)
        {
            PortSelectorVisibility = deviceConnection is null ? Visibility.Visible : Visibility.Collapsed;
            _deviceConnection = deviceConnection;
            IsConnected = true;
            OnPropertyChanged(nameof(DeviceConnectionDisplayName));
        }

        public void SetDeveloperFeaturesVisibility(Visibility visibility)
        {
            DeveloperFeaturesVisibility = visibility;
            OnPropertyChanged(nameof(DeveloperFeaturesVisibility));
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Connect is allowed only when no connection is held and a descriptor with a non-blank
        /// port name is selected.
        /// </summary>
        private bool CanExecuteConnect()
        {
            return _deviceConnection is null
                   && SerialDeviceDescriptor is not null
                   && !string.IsNullOrWhiteSpace(SerialDeviceDescriptor.SerialPortName);
        }

        private bool CanExecuteDisconnect()
        {
            return IsConnected;
        }

        public MainViewModel()
        {
            Connect = new RelayCommand(ExecuteConnect, CanExecuteConnect);
            Disconnect = new RelayCommand(ExecuteDisconnect, CanExecuteDisconnect);
            Browse = new RelayCommand(ExecuteBrowse);
            // The three device commands that talk to the device are flagged to execute on the
            // thread pool.
            Update = new AsyncRelayCommand(ExecuteUpdate)
            {
                ExecuteOnThreadPool = true
            };
            ReadDeviceInfo = new AsyncRelayCommand(ExecuteReadDeviceInfo)
            {
                ExecuteOnThreadPool = true
            };
            WriteDeviceInfo = new AsyncRelayCommand(ExecuteWriteDeviceInfo)
            {
                ExecuteOnThreadPool = true
            };
        }

        /// <summary>
        /// Returns whether the ping succeeded; ExecuteUpdate uses this to decide whether the
        /// identity is written back after flashing.
        /// </summary>
        private async Task<bool> ExecuteReadDeviceInfo()
        {
            try
            {
                // On any failure the identity fields keep their previous values, which start at
                // revision 1, year 23 and serial 2300001, and false is returned.
                var response = await _deviceConnection!.Ping();
                Variant = response.Variant;
                YearOfManufacture = response.YearOfManufacture;
                HardwareRevision = response.HardwareRevision;
                SerialNumber = response.SerialNumber;
                return true;
            }
            catch
            {
                // fail silently
                return false;
            }
        }

        /// <summary>
        /// The follow-up read refreshes the identity fields with what the device reports after the
        /// write.
        /// </summary>
        private async Task ExecuteWriteDeviceInfo()
        {
            try
            {
                await _deviceConnection!.SetDeviceDetails(new SetDeviceDetailsRequest()
                {
                    DeviceVariant = Variant,
                    HardwareRevision = HardwareRevision,
                    SerialNumber = SerialNumber,
                    YearOnManufacture = YearOfManufacture
                });
                await ExecuteReadDeviceInfo();
            }
            catch
            {
                // fail silently
            }
        }

        /// <summary>
        /// The identity read before flashing is kept in the properties and rewritten after reboot
        /// only when that read succeeded, so a failed read never writes the defaults (revision 1,
        /// year 23, serial 2300001) to the device.
        /// </summary>
        private async Task ExecuteUpdate(object? arg)
        {
            var writeInfo = true;
            IsExecuting = true;
            try
            {
                writeInfo = await ExecuteReadDeviceInfo();
            }
            catch
            {
                writeInfo = false;
            }
            await DeviceFirmwareUpdater.Update(_deviceConnection!, FirmwareFile!, new Progress<DeviceFirmwareUpdaterProgress>(progress =>
            {
                Message = progress.Message;
                // The block index maps onto the Blocks array built in ExecuteBrowse; an index
                // outside it, for example any index while Blocks is still the empty initial array,
                // throws and is swallowed so only the message updates.
                if (progress.BlockIndex.HasValue)
                {
                    try
                    {
                        Blocks[progress.BlockIndex.Value].Status = progress.BlockStatus.GetValueOrDefault();
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }));
            try
            {
                // The write-back follows WaitForBoot even when the device never answered, in which
                // case it fails silently in the catch below.
                await WaitForBoot();
                if (writeInfo)
                    await ExecuteWriteDeviceInfo();
            }
            catch
            {
                // fail silently
            }
            IsExecuting = false;
        }

        /// <summary>
        /// Pings until one succeeds or 10000 ms have elapsed. The check comes after each attempt,
        /// so at least one ping is sent, and an attempt started just before the limit still runs to
        /// completion. A timeout returns normally without an error.
        /// </summary>
        private async Task WaitForBoot()
        {
            var stopwatch = Stopwatch.StartNew();
            do
            {
                try
                {
                    await _deviceConnection!.Ping();
                    break;
                }
                catch(Exception)
                {
                    // ignored
                }
            } while (stopwatch.ElapsedMilliseconds <= 10000);
        }

        public string? Message
        {
            get => _message;
            set
            {
                if (value == _message) return;
                _message = value;
                OnPropertyChanged();
            }
        }

        public FirmwareBlockViewModel[] Blocks
        {
            get => _blocks;
            set
            {
                // Arrays compare by reference here, so only a newly built array raises the
                // notification.
                if (Equals(value, _blocks)) return;
                _blocks = value;
                OnPropertyChanged();
            }
        }

        private void ExecuteBrowse(object? obj)
        {
            var dlg = new OpenFileDialog()
            {
                Filter = "Firmware Files (*.bin)|*.bin"
            };
            // A cancelled dialog leaves the previous file and block list unchanged.
            if (dlg.ShowDialog().GetValueOrDefault())
            {
                FirmwareFile = dlg.FileName;
                var blocks = DeviceFirmwareUpdater.CalculateBlocks(dlg.FileName);
                // Builds one fresh view model per block that CalculateBlocks reports, e.g. 3
                // blocks give indexes 0 to 2 for progress updates.
                Blocks = Enumerable.Range(0, blocks).Select(_ => new FirmwareBlockViewModel()).ToArray();
            }
        }

        public string? FirmwareFile
        {
            get => _firmwareFile;
            set
            {
                if (value == _firmwareFile) return;
                _firmwareFile = value;
                OnPropertyChanged();
            }
        }

        public ICommand Browse { get; }
        private async void ExecuteConnect()
        {
            // BaudRate is read only here, so changing it later has no effect on an open
            // connection.
            _deviceConnection = new SerialPortDeviceConnection(SerialDeviceDescriptor.SerialPortName, Microsoft.Extensions.Logging.Abstractions.NullLogger<SerialPortDeviceConnection>.Instance)
            {
                Configuration = new SerialPortConfiguration()
                {
                    BaudRate = BaudRate
                },
                Timeout = 1000,
                TransmitReceiveDelay = 1,
                Retries = 5,
                RetryDelay = 500
            };
            await _deviceConnection.ConnectAsync();
            // IsConnected becomes true only after ConnectAsync completes.
            IsConnected = true;
            OnPropertyChanged(nameof(DeviceConnectionDisplayName));
        }

        public string DeviceConnectionDisplayName => _deviceConnection?.ToString() ?? string.Empty;

        /// <summary>
        /// Computed, so the IsConnected and IsExecuting setters raise its change notification for
        /// it.
        /// </summary>
        public bool CanExecute => IsConnected && !IsExecuting;

        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(CanExecute));
                }
            }
        }
        public bool IsExecuting
        {
            get => _isExecuting;
            private set
            {
                if (_isExecuting != value)
                {
                    _isExecuting = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(IsIdle));
                    OnPropertyChanged(nameof(CanExecute));
                }
            }
        }

        public bool IsIdle => !IsExecuting;

        private async void ExecuteDisconnect()
        {
            await _deviceConnection!.DisconnectAsync();
            // Clearing the field makes CanExecuteConnect true again and empties
            // DeviceConnectionDisplayName.
            _deviceConnection = null;
            IsConnected = false;
            OnPropertyChanged(nameof(DeviceConnectionDisplayName));
        }

        public RelayCommand Disconnect { get; }
        public RelayCommand Connect { get; }

        public SerialDeviceDescriptor SerialDeviceDescriptor
        {
            get => _serialDeviceDescriptor;
            // This setter has no equality check and always raises a notification. NfcDock forces
            // UseNFC on and VtUsb forces it off; a plain Usb port leaves the current choice.
            set
            {
                _serialDeviceDescriptor = value;
                OnPropertyChanged();
                if (value is not null)
                {
                    if (value.SerialDeviceType is SerialDeviceType.NfcDock)
                        UseNFC = true;
                    if (value.SerialDeviceType is SerialDeviceType.VtUsb)
                        UseNFC = false;
                }
            }
        }

        public int BaudRate
        {
            get => _baudRate;
            set
            {
                _baudRate = value;
                OnPropertyChanged();
            }
        }

        public bool UseNFC
        {
            get => _useNfc;
            set
            {
                if (value == _useNfc) return;
                _useNfc = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Recomputed on every read. Virtual COM ports with a name that is currently present are
        /// classified by serial number, checking "T422" before "T4XX"; all system ports follow as
        /// plain Usb. DistinctBy keeps the first entry, so a classified port wins over its plain
        /// duplicate. For example, virtual COM3 with "T4XX" plus system ports COM1 and COM3 gives
        /// [COM1 Usb, COM3 NfcDock].
        /// </summary>
        public SerialDeviceDescriptor[] SerialPortNames => FTDIVirtualComPortRegistry
            .EnumerateVirtualComPorts()
            .Where(VirtualComPortPortNameIsSet)
            .Where(VirtualComPortPortIsConnected)
            .Select(x => x.SerialNumber.Contains("T422")
                            ? new SerialDeviceDescriptor(x.PortName, SerialDeviceType.VtUsb)
                            : x.SerialNumber.Contains("T4XX")
                                ? new SerialDeviceDescriptor(x.PortName, SerialDeviceType.NfcDock)
                                : new SerialDeviceDescriptor(x.PortName, SerialDeviceType.Usb))
            .Concat(SerialPort.GetPortNames().Select(x => new SerialDeviceDescriptor(x, SerialDeviceType.Usb)))
            .DistinctBy(x => x.SerialPortName)
            .OrderBy(x => x.SerialPortName).ToArray();

        public ICommand Update { get; }
        public ICommand ReadDeviceInfo { get; }
        public ICommand WriteDeviceInfo { get; }

        public DeviceVariant Variant
        {
            get => _variant;
            set
            {
                if (value == _variant) return;
                _variant = value;
                OnPropertyChanged();
            }
        }

        public byte HardwareRevision
        {
            get => _hardwareRevision;
            set
            {
                if (value == _hardwareRevision) return;
                _hardwareRevision = value;
                OnPropertyChanged();
            }
        }

        public byte YearOfManufacture
        {
            get => _yearOfManufacture;
            set
            {
                if (value == _yearOfManufacture) return;
                _yearOfManufacture = value;
                OnPropertyChanged();
            }
        }

        public uint SerialNumber
        {
            get => _serialNumber;
            set
            {
                if (value == _serialNumber) return;
                _serialNumber = value;
                OnPropertyChanged();
            }
        }

        private static bool VirtualComPortPortIsConnected(FTDIVirtualComPort virtualComPort)
        {
            // Port names are matched case-insensitively against the ports the system currently
            // lists.
            return SerialPort.GetPortNames().Contains(virtualComPort.PortName, StringComparer.OrdinalIgnoreCase);
        }

        private static bool VirtualComPortPortNameIsSet(FTDIVirtualComPort virtualComPort)
        {
            return !string.IsNullOrWhiteSpace(virtualComPort.PortName);
        }
    }

    public sealed record SerialDeviceDescriptor(string SerialPortName, SerialDeviceType SerialDeviceType)
    {
        public override string ToString()
        {
            // Usb and any unlisted value show only the port name, while the two special types
            // append a label for the list display.
            return SerialDeviceType switch
            {
                SerialDeviceType.Usb => $"{SerialPortName}",
                SerialDeviceType.VtUsb => $"{SerialPortName} [PED 2 USB]",
                SerialDeviceType.NfcDock => $"{SerialPortName} [PED 2 NFC Dock]",
                _ => $"{SerialPortName}"
            };
        }
    }
}
