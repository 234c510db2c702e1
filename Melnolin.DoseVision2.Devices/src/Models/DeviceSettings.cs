/*
 * Holds one device's configuration as a change-notifying model: scalar options whose setters raise
 * PropertyChanged only when the value really changes, plus two nested alarm sets whose own change
 * events are re-raised here as DoseAlarms or DoseRateAlarms. A change deep inside an alarm
 * therefore travels from DoseAlarm to DoseAlarms to this object, so one subscription here sees
 * every edit. Equality compares every setting, including both alarm sets, and cloning is handed to
 * the CloneJson extension. The alarm sets reach JSON through their private fields, while their
 * public getters are ignored.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public sealed class DeviceSettings : ICloneable, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Readonly, so nothing in this class can swap out the instance the constructor subscribes to;
    /// serialized under the key DoseRateAlarms.
    /// </summary>
    [JsonProperty("DoseRateAlarms")] private readonly DoseRateAlarms _doseRateAlarms = new();

    [JsonProperty("DoseAlarms")] private readonly DoseAlarms _doseAlarms = new();

    /// <summary>
    /// Starts at the enum's zero value, as do the other enum fields without an initializer.
    /// </summary>
    private AccumulatedDoseResetBehavior _accumulatedDoseResetBehavior;

    /// <summary>
    /// Starts as null despite the non-nullable type, so AssetTag returns null until it is first
    /// set.
    /// </summary>
    private string _assetTag = default!;

    private bool _canResetAccumulatedDoseOnDevice;

    private bool _canResetPeakDoseRateOnDevice;

    private DoseUnitBase _doseUnitBase;

    /// <summary>
    /// A new instance starts with discrete mode allowed and calibration reminders on, combined as
    /// flags.
    /// </summary>
    private OperatingFeatures _operatingFeatures =
        OperatingFeatures.AllowDiscreteMode | OperatingFeatures.EnableCalibrationReminders;

    private OperatingModes _operatingMode = OperatingModes.DosimeterMode;

    private PeakDoseRateResetBehavior _peakDoseRateResetBehavior;

    private UtcOffset _utcOffset;

    private FeatureRestrictions _featureRestrictions = new();

    private bool _verboseDisplayUnits = default!;

    /// <summary>
    /// Forwards any change inside either alarm set as a change of the matching property here;
    /// nothing detaches these handlers.
    /// </summary>
    public DeviceSettings()
    {
        DoseAlarms.PropertyChanged += (_, _) => OnPropertyChanged(nameof(DoseAlarms));
        DoseRateAlarms.PropertyChanged += (_, _) => OnPropertyChanged(nameof(DoseRateAlarms));
    }

    public string AssetTag
    {
        get => _assetTag;
        set
        {
            // String == is an ordinal comparison, so assigning the same text, or null over null,
            // raises no event.
            if (value == _assetTag) return;
            _assetTag = value;
            OnPropertyChanged();
        }
    }

    public DoseUnitBase DoseUnitBase
    {
        get => _doseUnitBase;
        set
        {
            if (value == _doseUnitBase) return;
            _doseUnitBase = value;
            OnPropertyChanged();
        }
    }

    public bool VerboseDisplayUnits
    {
        get => _verboseDisplayUnits;
        set
        {
            if (value == _verboseDisplayUnits) return;
            _verboseDisplayUnits = value;
            OnPropertyChanged();
        }
    }

    [JsonIgnore] public DoseRateAlarms DoseRateAlarms => _doseRateAlarms;

    [JsonIgnore] public DoseAlarms DoseAlarms => _doseAlarms;

    public OperatingModes OperatingMode
    {
        get => _operatingMode;
        set
        {
            if (value == _operatingMode) return;
            _operatingMode = value;
            OnPropertyChanged();
        }
    }

    public OperatingFeatures OperatingFeatures
    {
        get => _operatingFeatures;
        set
        {
            if (value == _operatingFeatures) return;
            _operatingFeatures = value;
            OnPropertyChanged();
        }
    }

    public UtcOffset UtcOffset
    {
        get => _utcOffset;
        set
        {
            if (value == _utcOffset) return;
            _utcOffset = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Hashes only some of the fields that Equals compares; the alarm sets, mode, features and
    /// reset options are left out.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(VerboseDisplayUnits, FeatureRestrictions, AssetTag, DoseUnitBase, UtcOffset);
    }

    public FeatureRestrictions FeatureRestrictions
    {
        get => _featureRestrictions;
        set
        {
            // The static object.Equals copes with null on either side and otherwise defers to
            // FeatureRestrictions' own Equals.
            if (Equals(value, _featureRestrictions)) return;
            _featureRestrictions = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Compares every setting, with the two alarm sets compared member by member through their
    /// Equals overrides; a null or non-DeviceSettings argument gives false.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is not DeviceSettings other) return false;
        if (this is null && other is null) return true;
        return (VerboseDisplayUnits == other.VerboseDisplayUnits &&
                FeatureRestrictions == other.FeatureRestrictions &&
                AssetTag == other.AssetTag &&
                DoseUnitBase == other.DoseUnitBase &&
                DoseAlarms.Equals(other.DoseAlarms) &&
                DoseRateAlarms.Equals(other.DoseRateAlarms) &&
                OperatingMode.Equals(other.OperatingMode) &&
                OperatingFeatures.Equals(other.OperatingFeatures) &&
                UtcOffset.Equals(other.UtcOffset) &&
                CanResetAccumulatedDoseOnDevice == other.CanResetAccumulatedDoseOnDevice &&
                CanResetPeakDoseRateOnDevice == other.CanResetPeakDoseRateOnDevice &&
                AccumulatedDoseResetBehavior == other.AccumulatedDoseResetBehavior &&
                PeakDoseRateResetBehavior == other.PeakDoseRateResetBehavior);
    }

    public bool CanResetPeakDoseRateOnDevice
    {
        get => _canResetPeakDoseRateOnDevice;
        set
        {
            if (value == _canResetPeakDoseRateOnDevice) return;
            _canResetPeakDoseRateOnDevice = value;
            OnPropertyChanged();
        }
    }

    public bool CanResetAccumulatedDoseOnDevice
    {
        get => _canResetAccumulatedDoseOnDevice;
        set
        {
            if (value == _canResetAccumulatedDoseOnDevice) return;
            _canResetAccumulatedDoseOnDevice = value;
            OnPropertyChanged();
        }
    }

    public PeakDoseRateResetBehavior PeakDoseRateResetBehavior
    {
        get => _peakDoseRateResetBehavior;
        set
        {
            if (value == _peakDoseRateResetBehavior) return;
            _peakDoseRateResetBehavior = value;
            OnPropertyChanged();
        }
    }

    public AccumulatedDoseResetBehavior AccumulatedDoseResetBehavior
    {
        get => _accumulatedDoseResetBehavior;
        set
        {
            if (value == _accumulatedDoseResetBehavior) return;
            _accumulatedDoseResetBehavior = value;
            OnPropertyChanged();
        }
    }

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// The copy comes from the CloneJson extension and is returned as object, so callers must cast
    /// it.
    /// </summary>
    public object Clone()
    {
        return this.CloneJson();
    }

    /// <summary>
    /// Setters call this without an argument, so CallerMemberName supplies the setter's property
    /// name.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
