/*
 * Holds exactly four dose alarm levels in a fixed array plus reset options, exposing the slots as
 * AlarmLevel1 to AlarmLevel4. Each alarm's change is re-raised under its level's name. JSON stores
 * the array under Alarms through a private property, and equality compares all four levels and
 * both reset settings.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models;

public sealed class DoseAlarms : IEquatable<DoseAlarms>, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Sets the array length, the bound of the constructor's loop and the cap on how many
    /// deserialized alarms are taken.
    /// </summary>
    private const int NUMBER_OF_ALARM_LEVELS = 4;

    private readonly DoseAlarm[] _alarms = new DoseAlarm[NUMBER_OF_ALARM_LEVELS];

    /// <summary>
    /// Reads copy the deserialized alarms into the fixed slots, so the array keeps its length and
    /// each new alarm is subscribed under its level's property name.
    /// </summary>
    [JsonProperty("Alarms")]
    private DoseAlarm[] SerializedAlarms
    {
        get => _alarms;
        set
        {
            // A null array leaves every slot as it was, and a shorter array replaces only the
            // leading slots: for two items, slots 3 and 4 keep their constructor alarms, and
            // entries past four are ignored.
            if (value is null) return;
            for (int x = 0; x < NUMBER_OF_ALARM_LEVELS && x < value.Length; x++)
            {
                // A null entry leaves the existing alarm in its slot.
                if (value[x] is null) continue;
                _alarms[x] = value[x];
                // Captured in a local on each pass so each handler reports its own level; for
                // example, x = 2 yields AlarmLevel3.
                string name = "AlarmLevel" + (x + 1);
                value[x].PropertyChanged += (_, _) => OnPropertyChanged(name);
            }
        }
    }

    private bool _canResetOnDevice;

    private AccumulatedDoseResetBehavior _resetBehavior;

    public DoseAlarms()
    {
        for (int x = 0; x < NUMBER_OF_ALARM_LEVELS; x++)
        {
            // Every slot is filled first, so the level getters never return null.
            _alarms[x] = new DoseAlarm();
        }

        // These handlers are tied to the constructor's alarms; alarms put in by deserialization
        // are subscribed by SerializedAlarms.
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
            if (value == _canResetOnDevice) return;
            _canResetOnDevice = value;
            OnPropertyChanged();
        }
    }

    public AccumulatedDoseResetBehavior ResetBehavior
    {
        get => _resetBehavior;
        set
        {
            if (value == _resetBehavior) return;
            _resetBehavior = value;
            OnPropertyChanged();
        }
    }

    [JsonIgnore] public DoseAlarm AlarmLevel1 => _alarms[0];

    [JsonIgnore] public DoseAlarm AlarmLevel2 => _alarms[1];

    [JsonIgnore] public DoseAlarm AlarmLevel3 => _alarms[2];

    [JsonIgnore] public DoseAlarm AlarmLevel4 => _alarms[3];

    public bool Equals(DoseAlarms? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Static object.Equals routes each level to DoseAlarm's Equals, and boxes the enum and
        // bool before comparing them.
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
        return obj.GetType() == GetType() && Equals((DoseAlarms)obj);
    }

    public override int GetHashCode()
    {
        // Hashes only the four alarms; the reset settings are compared by Equals but not hashed.
        return HashCode.Combine(AlarmLevel1, AlarmLevel2, AlarmLevel3, AlarmLevel4);
    }

    #region Implementation of INotifyPropertyChanged

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    #endregion

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
