/*
 * Holds a remaining amount paired with the total it belongs to.
 */
namespace Melnolin.DoseVision2.Devices.Models
{
    public class RemainingOutOf<T>
    {
        public T Remaining { get; set; }

        public T OutOf { get; set; }
    }
}
