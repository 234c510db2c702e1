/*
 * Raised by ResourceLocalizationManager when the key is null, empty or whitespace;
 * LocalizationManager then applies its failure mode to it.
 */
using System;

namespace Melnolin.Internationalization
{
    public sealed class MissingResourceLocalizationKeyException : InvalidOperationException
    {
        private const string ExceptionMessage = "Localisation key has not been specified";

        #region Constructors

        public MissingResourceLocalizationKeyException() : base(ExceptionMessage)
        {
        }

        #endregion
    }
}
