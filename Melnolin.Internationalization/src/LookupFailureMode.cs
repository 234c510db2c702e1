/*
 * Choices for what LocalizationManager returns when a lookup throws.
 */
namespace Melnolin.Internationalization;

public enum LookupFailureMode
{
    ReturnNull,
    ReturnString,
    ThrowError
}
