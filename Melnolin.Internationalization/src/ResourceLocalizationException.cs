/*
 * Signals a malformed key, unknown assembly, missing resource or missing manifest; the
 * inner-exception form wraps the resource system's original error.
 */
using System;
namespace Melnolin.Internationalization;

public sealed class ResourceLocalizationException : InvalidOperationException
{
    #region Constructors

    public ResourceLocalizationException(string message) : base(message)
    {
    }

    public ResourceLocalizationException(string message, Exception innerException) : base(message, innerException)
    {
    }

    #endregion
}
