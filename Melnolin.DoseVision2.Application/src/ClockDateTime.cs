/*
 * Exposes the local system time behind IClockDateTime through one shared instance.
 */
using System;

namespace Melnolin.DoseVision2.Application
{
	public sealed class ClockDateTime : IClockDateTime
	{
		public DateTime Now => DateTime.Now;

		static public IClockDateTime Instance { get; } = new ClockDateTime();

		private ClockDateTime() { }
	}
}
