/*
 * Reflection helpers over enum values: testing whether a value is a named member, reading its
 * DescriptionAttribute text, and listing all members from highest to lowest.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Melnolin.DoseVision2.Devices.Models
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Only exact member values count, so a flags combination that no single member equals
        /// gives false.
        /// </summary>
        public static bool IsDefinedValue(this Enum value) => Enum.IsDefined(value.GetType(), value);

        public static string GetDescription(this Enum value)
        {
            var type = value.GetType();
            // GetName returns null for a value no member has, such as (E)99, and the method then
            // returns null.
            var name = Enum.GetName(type, value);

            if (name == null)
            {
                return null;
            }

            var field = type.GetField(name);

            if (field == null)
            {
                return null;
            }

            // Returns null when the field exists but has no DescriptionAttribute.
            return Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attr
                ? attr.Description
                : null;
        }

        /// <summary>
        /// Ordered by the enum's comparison of underlying numeric values, not by declaration order.
        /// Members sharing a value all appear.
        /// </summary>
        public static T[] GetValuesDescending<T>() where T : Enum => Enum.GetValues(typeof(T))
                                                                        .Cast<T>()
                                                                        .ToArray()
                                                                        .OrderByDescending(x => x)
                                                                        .ToArray();
    }
}
