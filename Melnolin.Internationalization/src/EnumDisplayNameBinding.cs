/*
 * Binds a property path and turns the bound value into localized text. ProvideValue wraps the path
 * in a Binding whose private converter builds a lookup key from the value and asks the shared
 * LocalizationManager for the string. Key travels as the converter parameter and becomes the
 * prefix of the built name.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnolin.Internationalization
{
    public sealed class EnumDisplayNameBinding : MarkupExtension
    {
        private sealed class EnumDisplayNameValueConverter : IValueConverter
        {
            #region Implementation of IValueConverter

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (value is Enum enumValue)
                {
                    // For an enum type Color with value Red this yields Color_Red, the same shape
                    // ResourceStringKey.Create builds.
                    var key = $"{enumValue.GetType().Name}_{value}";
                    // Key should hold assembly:dictionary so the joined key has the three parts
                    // ResourceLocalizationManager needs, for example App:Strings:Color_Red; a null
                    // lookup result shows as empty text.
                    return LocalizationManager.Instance.GetString(parameter + ":" + key, culture) ?? "";
                }

                // Non-enum values use the same key shape; a null value has no type name and
                // shows as an empty string.
                if (value == null)
                    return "";
                var valueKey = $"{value.GetType().Name}_{value}";
                return LocalizationManager.Instance.GetString(parameter + ":" + valueKey, culture) ?? "";
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            #endregion
        }

        #region Constructors

        public EnumDisplayNameBinding()
        {
        }

        public EnumDisplayNameBinding(string path)
        {
            Path = path;
        }

        #endregion

        #region Properties

        [ConstructorArgument("path")]
        public string Path { get; set; }
        public string? Key { get; set; }
        #endregion

        #region Overrides of MarkupExtension

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            Binding binding = new Binding(Path);
            binding.Converter = new EnumDisplayNameValueConverter();
            binding.ConverterParameter = Key;
            return binding.ProvideValue(serviceProvider);
        }

        #endregion
    }
}
