/*
 * Event data carrying the newly chosen language to handlers; the language may be null.
 */
using System;
using Melnolin.DoseVision2.Application.Models.Enums;

namespace Melnolin.DoseVision2.Application.UserInterface
{
	public sealed class LanguageChangedEventArgs : EventArgs
	{
		public LanguageChangedEventArgs(Language? language)
		{
			Language = language;
		}

		public Language? Language { get; }
	}
}
