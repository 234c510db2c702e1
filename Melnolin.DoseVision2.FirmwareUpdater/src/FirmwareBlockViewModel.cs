using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Melnolin.DoseVision2.FirmwareUpdater;

/// <summary>
/// View model for one firmware block, whose Status setting drives its display Colour. Both
/// properties raise PropertyChanged so that bindings update. Setting Status first notifies for
/// Status, then sets Colour, which notifies again only if the brush differs.
/// </summary>
public class FirmwareBlockViewModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;
    /// <summary>
    /// Starts gray until a Status is assigned.
    /// </summary>
    private SolidColorBrush _colour = Brushes.Gray;
    private BlockStatus _status;

    public SolidColorBrush Colour
    {
        get => _colour;
        set
        {
            if (Equals(value, _colour)) return;
            _colour = value;
            OnPropertyChanged();
        }
    }

    public BlockStatus Status
    {
        get => _status;
        set
        {
            // Returning early on an unchanged status avoids repeat notifications and resetting the
            // colour.
            if (value == _status) return;

            _status = value;
            OnPropertyChanged();

            switch (value)
            {
                case BlockStatus.NotProgrammed:
                    Colour = Brushes.Gray;
                    break;
                case BlockStatus.Programming:
                    Colour = Brushes.OrangeRed;
                    break;
                case BlockStatus.Complete:
                    Colour = Brushes.Green;
                    break;
                default:
                    // A status outside the three handled values throws after _status has already
                    // been stored and Status notified.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The caller's member name fills propertyName, so setters pass nothing and notify under
        // their own property name.
        PropertyChanged?.Invoke(this, new(propertyName));
    }
}
