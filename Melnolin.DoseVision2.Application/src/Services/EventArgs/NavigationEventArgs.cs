/*
 * Event data carrying a destination Type, null until it is set.
 */
namespace Melnolin.DoseVision2.Application.Services.EventArgs;

public class NavigationEventArgs : System.EventArgs
{
    public Type Destination { get; set; } = null!;
}
