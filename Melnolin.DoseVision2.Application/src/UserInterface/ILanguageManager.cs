/*
 * A nullable Language that can be read and set, plus a LanguageChanged event carrying
 * LanguageChangedEventArgs.
 */
namespace Melnolin.DoseVision2.Application.UserInterface
{
    using System;

    using Melnolin.DoseVision2.Application.Models.Enums;
    using Melnolin.DoseVision2.Application.Services.EventArgs;
    public interface ILanguageManager
    {
        Language? Language { get; set; }

        event EventHandler<LanguageChangedEventArgs> LanguageChanged;
    }
}
