/*
 * Pairs a dose-rate threshold with an enabled flag and a pop-up message. PropertyChanged is raised
 * only when a value changes, and message edits are re-raised under the PopUpMessage name. Its
 * layout, copying and equality match the dose alarm.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Devices.Models;

[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay},nq")]
public sealed class DoseRateAlarm : IEquatable<DoseRateAlarm>, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Readonly and kept in place by CopyFrom, so the constructor's subscription keeps reporting
    /// message edits; JSON uses the Messages key.
    /// </summary>
    [JsonProperty("Messages")] private readonly PopUpMessage _popUpMessage = new();
    private DoseRate _doseRate;
    private bool _enabled;

    public DoseRateAlarm()
    {
        // Subscribes through the property getter, which returns this same readonly field.
        PopUpMessage.PropertyChanged += (_, _) => OnPropertyChanged(nameof(PopUpMessage));
    }

    public DoseRate DoseRate
    {
        get => _doseRate;
        set
        {
            if (value.Equals(_doseRate)) return;
            _doseRate = value;
            OnPropertyChanged();
        }
    }

    public bool Enabled
    {
        get => _enabled;
        set
        {
            if (value == _enabled) return;
            _enabled = value;
            OnPropertyChanged();
        }
    }

    public bool Equals(DoseRateAlarm? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return DoseRate.Equals(other.DoseRate) && Enabled == other.Enabled && PopUpMessage.Equals(other.PopUpMessage);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        // The runtime types must match exactly before the threshold, flag and message are
        // compared.
        return obj.GetType() == GetType() && Equals((DoseRateAlarm)obj);
    }

    public override int GetHashCode()
    {
        // The message is left out of the hash even though Equals compares it.
        return HashCode.Combine(DoseRate, Enabled);
    }

    /// <summary>
    /// Each assignment goes through a setter, so only values that differ raise events; a null
    /// argument throws.
    /// </summary>
    public void CopyFrom(DoseRateAlarm other)
    {
        DoseRate = other.DoseRate;
        Enabled = other.Enabled;
        PopUpMessage.CopyFrom(other.PopUpMessage);
    }

    private string DebuggerDisplay => $"{(uint)DoseRate} (µSv/hr * 100) [{(Enabled ? "Enabled" : "Disabled")}]";

    [JsonIgnore] public PopUpMessage PopUpMessage => _popUpMessage;

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
