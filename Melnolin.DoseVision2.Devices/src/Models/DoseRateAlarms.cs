/*
 * Holds four dose-rate alarm levels plus peak reset settings, and reports any change inside an
 * alarm as a change of that level's property. The constructor fills every slot with a fresh alarm
 * and subscribes it; Json deserialization then goes through SerializedAlarms, which swaps in the
 * read alarms slot by slot. Equality covers the alarms and both settings, while the hash covers
 * the alarms only.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// The twin of DoseAlarms: the four dose-rate alarm levels, AlarmLevel1 to AlarmLevel4 at indexes 0 to 3.
/// </summary>
public sealed class DoseRateAlarms : IEquatable<DoseRateAlarms>, System.ComponentModel.INotifyPropertyChanged
{
    private const int NUMBER_OF_ALARM_LEVELS = 4;

    /// <summary>
    /// Always exactly four slots and never reassigned; only elements change, so AlarmLevel1 to
    /// AlarmLevel4 always read the current slot.
    /// </summary>
    private readonly DoseRateAlarm[] _alarms = new DoseRateAlarm[NUMBER_OF_ALARM_LEVELS];

    /// <summary>
    /// As in DoseAlarms: reads copy the deserialized alarms into the fixed slots and subscribe them.
    /// </summary>
    [JsonProperty("Alarms")]
    private DoseRateAlarm[] SerializedAlarms
    {
        get => _alarms;
        set
        {
            // A null array leaves the constructor's alarms; only the first four elements count,
            // and a null element keeps that slot's current alarm.
            if (value is null) return;
            for (int x = 0; x < NUMBER_OF_ALARM_LEVELS && x < value.Length; x++)
            {
                if (value[x] is null) continue;
                _alarms[x] = value[x];
                // Built per iteration so each handler reports its own level; for x = 2 the name is
                // AlarmLevel3.
                string name = "AlarmLevel" + (x + 1);
                value[x].PropertyChanged += (_, _) => OnPropertyChanged(name);
            }
        }
    }

    private bool _canResetOnDevice;

    private PeakDoseRateResetBehavior _resetBehavior;

    public DoseRateAlarms()
    {
        for (int x = 0; x < NUMBER_OF_ALARM_LEVELS; x++)
        {
            _alarms[x] = new DoseRateAlarm();
        }

        // These handlers forward changes of the constructor's alarms; alarms set during
        // deserialization get their own handlers in SerializedAlarms.
        AlarmLevel1.PropertyChanged += (_, _) => OnPropertyChanged(nameof(AlarmLevel1));
        AlarmLevel2.PropertyChanged += (_, _) => OnPropertyChanged(nameof(AlarmLevel2));
        AlarmLevel3.PropertyChanged += (_, _) => OnPropertyChanged(nameof(AlarmLevel3));
        AlarmLevel4.PropertyChanged += (_, _) => OnPropertyChanged(nameof(AlarmLevel4));
    }

    public bool CanResetOnDevice
    {
        get => _canResetOnDevice;
        set
        {
            // Raises PropertyChanged only when the value actually changes.
            if (value == _canResetOnDevice) return;
            _canResetOnDevice = value;
            OnPropertyChanged();
        }
    }

    public PeakDoseRateResetBehavior ResetBehavior
    {
        get => _resetBehavior;
        set
        {
            if (value == _resetBehavior) return;
            _resetBehavior = value;
            OnPropertyChanged();
        }
    }

    [JsonIgnore] public DoseRateAlarm AlarmLevel1 => _alarms[0];

    [JsonIgnore] public DoseRateAlarm AlarmLevel2 => _alarms[1];

    [JsonIgnore] public DoseRateAlarm AlarmLevel3 => _alarms[2];

    [JsonIgnore] public DoseRateAlarm AlarmLevel4 => _alarms[3];

    public bool Equals(DoseRateAlarms? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return Equals(AlarmLevel1, other.AlarmLevel1) &&
               Equals(AlarmLevel2, other.AlarmLevel2) &&
               Equals(AlarmLevel3, other.AlarmLevel3) &&
               Equals(AlarmLevel4, other.AlarmLevel4) &&
               Equals(ResetBehavior, other.ResetBehavior) &&
               Equals(CanResetOnDevice, other.CanResetOnDevice);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        return obj.GetType() == GetType() && Equals((DoseRateAlarms)obj);
    }

    /// <summary>
    /// Uses a subset of the fields Equals compares, so equal instances still hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(AlarmLevel1, AlarmLevel2, AlarmLevel3, AlarmLevel4);
    }

    #region Implementation of INotifyPropertyChanged

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    #endregion

    /// <summary>
    /// CallerMemberName fills in the calling property's name, as in the CanResetOnDevice and
    /// ResetBehavior setters.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
