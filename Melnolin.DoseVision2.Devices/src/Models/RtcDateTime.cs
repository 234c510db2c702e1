using System;

#pragma warning disable S1121 // Assignments should not be made from within sub-expressions

namespace Melnolin.DoseVision2.Devices.Models
{
    /// <summary>
    /// Provides a container for DateTimeOffset to TickCount pairs. If the dateTimeOffset is updated, the tickCount
    /// should also be updated.
    /// </summary>
    public class RtcDateTime
    {
        /// <summary>
        /// The <see cref="TickCount"/> this <see cref="DateTimeOffset"/> relates to.
        /// </summary>
        private readonly int _tickCount;

        /// <summary>
        /// Constructs a <see cref="RtcDateTime"/> based on a given <see cref="DateTimeOffset"/>, and anchors it to the current tickCount.
        /// </summary>
        /// <param name="dateTimeOffset">The given <see cref="DateTimeOffset" />.</param>
        public RtcDateTime(DateTimeOffset dateTimeOffset) : this(dateTimeOffset, Environment.TickCount)
        {
        }

        /// <summary>
        /// Constructs a <see cref="RtcDateTime"/> based on a given <see cref="DateTimeOffset"/>-<see cref="TickCount"/> pair.
        /// </summary>
        /// <param name="dateTimeOffset">The given <see cref="DateTimeOffset" />.</param>
        /// <param name="tickCount">The given windows system tick count.</param>
        public RtcDateTime(
            DateTimeOffset dateTimeOffset,
            int tickCount)
        {
            // The offset and tick count must be set together. AdjustedDateTimeOffset measures
            // elapsed time from this pair.
            DateTimeOffset = dateTimeOffset;
            _tickCount = tickCount;
        }

        /// <summary>
        /// The <see cref="DateTimeOffset"/>.
        /// </summary>
        public DateTimeOffset DateTimeOffset { get; }

        /// <summary>
        /// Returns a new <see cref="DateTimeOffset">DateTimeOffset</see> that computes an updated representation of
        /// the current <see cref="DateTimeOffset">DateTimeOffset</see> property based on the number of ticks
        /// that have elapsed since this instance was created.
        /// </summary>
        public DateTimeOffset AdjustedDateTimeOffset =>
            DateTimeOffset.AddMilliseconds(Environment.TickCount - _tickCount);
    }
}
