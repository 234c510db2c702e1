/*
 * XAML markup extension that yields all values of a given enum type, unwrapping a nullable enum to
 * its underlying type first, for use as an items source.
 */
using System;
using System.Windows.Markup;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    public class EnumBindingSourceExtension : MarkupExtension
    {
        private readonly Type _enumType;
        public EnumBindingSourceExtension(Type enumType)
        {
            _enumType = enumType;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) 
            => Enum.GetValues(Nullable.GetUnderlyingType(_enumType) ?? _enumType);
    }
}
