using System;

namespace Melnolin.DoseVision2.Application
{
	/// <summary>
	/// Time source, replaceable in tests.
	/// </summary>
	public interface IClockDateTime
	{
		DateTime Now { get; }
	}
}
