/*
 * Mutable message with change notification and value equality over all four properties; setters
 * raise PropertyChanged only on a real change, so CopyFrom notifies just the properties that
 * differ.
 */
using System.Runtime.CompilerServices;

namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// The three text lines an alarm level shows on a plus variant, and whether it shows them.
/// </summary>
public sealed class PopUpMessage : IEquatable<PopUpMessage>, System.ComponentModel.INotifyPropertyChanged
{
    private bool _isEnabled;
    private string _line1 = string.Empty;
    private string _line2 = string.Empty;
    private string _line3 = string.Empty;

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (value == _isEnabled) return;
            _isEnabled = value;
            OnPropertyChanged();
        }
    }

    public string Line1
    {
        get => _line1;
        set
        {
            // String == compares ordinally, so a change in letter case counts as a change and
            // raises the event.
            if (value == _line1) return;
            _line1 = value;
            OnPropertyChanged();
        }
    }

    public string Line2
    {
        get => _line2;
        set
        {
            if (value == _line2) return;
            _line2 = value;
            OnPropertyChanged();
        }
    }

    public string Line3
    {
        get => _line3;
        set
        {
            if (value == _line3) return;
            _line3 = value;
            OnPropertyChanged();
        }
    }

    public bool Equals(PopUpMessage? other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        // Compares exactly the four properties GetHashCode combines, keeping hashes consistent
        // with equality.
        return IsEnabled == other.IsEnabled && Line1 == other.Line1 && Line2 == other.Line2 && Line3 == other.Line3;
    }

    /// <summary>
    /// Equal only to another PopUpMessage; null or other types give false.
    /// </summary>
    public override bool Equals(object? obj) => obj is PopUpMessage other && Equals(other);

    public override int GetHashCode() => HashCode.Combine(IsEnabled, Line1, Line2, Line3);

    /// <summary>
    /// Copies through the setters in order IsEnabled, Line1, Line2, Line3, so listeners see one
    /// event per differing property in that order; copying from an equal message raises nothing.
    /// </summary>
    public void CopyFrom(PopUpMessage other)
    {
        IsEnabled = other.IsEnabled;
        Line1 = other.Line1;
        Line2 = other.Line2;
        Line3 = other.Line3;
    }

    public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }
}
