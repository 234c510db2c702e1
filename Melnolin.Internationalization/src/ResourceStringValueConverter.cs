/*
 * Converts the values of a Translate multi-binding into formatted localized text. It picks the
 * key, optionally flattens collection arguments, looks the key up through LocalizationManager and
 * formats the result with SmartFormat. Errors never propagate; they come back as text starting
 * with an exclamation mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using SmartFormat;

namespace Melnolin.Internationalization
{
    [ExcludeFromCodeCoverage]
    internal class ResourceStringValueConverter : IMultiValueConverter
    {
        public static ResourceStringValueConverter Instance { get; } = new();

        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            if (parameter is not ResourceStringParameters parameters)
            {
                return "! parameters missing";
            }

            try
            {
                var key = parameters.Key;
                object[] arguments = values;
                // Translate adds KeyBinding as the first child binding, so values[0] is the key
                // and the rest are format arguments; without it, every value is an argument and
                // the fixed Key is used.
                if (parameters.UseKeyBinding)
                {
                    key     = values[0] as string;
                    arguments = values.Length > 1 ? values[1..] : Array.Empty<object>();
                }

                if (parameters.ExpandArguments)
                {
                    // Flattens one level: arguments [List{1,2}, "x"] become [1, 2, "x"]; strings
                    // are not ICollection and stay whole.
                    arguments = arguments.SelectMany(Expand).ToArray();
                }

                if (string.IsNullOrWhiteSpace(key))
                {
                    throw new InvalidOperationException("Key is not set.");
                }

                string? result = LocalizationManager.Instance.GetString(key, culture);

                // With no arguments the resolved text is returned unformatted.
                if (arguments is {Length: > 0})
                {
                    return Smart.Format(result, arguments);
                }

                return result;
            }
            catch (Exception e)
            {
                // Any failure, including a missing key or an empty values array, shows as text
                // such as ! Key is not set.
                return '!' + " " + e.Message;
            }
        }

        private static IEnumerable<object> Expand(object argument)
        {
            if (argument is ICollection collection)
            {
                foreach (var item in collection)
                    yield return item;
            }
            else
            {
                yield return argument;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
