/*
 * Maps device variants and dose and dose-rate units to their Sievert or Roentgen base, and reads
 * per-value metadata from enum attributes. GetDoseUnitBase chooses the lookup. DoseUnit and
 * DoseRateUnit values go through the fixed switch tables in DoseBaseUnit and DoseRateBaseUnit. Any
 * other enum is resolved by reflection, which reads a DoseUnitBaseAttribute placed on the value's
 * field. MyEnumConverter shows enums through the Description helper in EnumExtensions.
 * PingResponseVariantConverter turns the variant a ping response reports into the matching PED2
 * device variant.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Enums
{
    public static class DeviceVariantExtensionMethods
    {
        /// <summary>
        /// True only for PED2_PLUS and PED2_PLUS_IS; every other variant, including an undefined
        /// value, gives false.
        /// </summary>
        public static bool IsPlusVariant(this PedDeviceVariant deviceVariant)
        {
            return deviceVariant switch
            {
                PedDeviceVariant.PED2_PLUS or PedDeviceVariant.PED2_PLUS_IS => true,
                _ => false
            };
        }
    }

    public static class DoseBaseUnit
    {
        /// <summary>
        /// A new DoseUnit member has to be listed here, in RoentgenUnits or in neither. It also has
        /// to be added to the switch in GetBaseUnit, which throws for any member it does not list.
        /// </summary>
        [ExcludeFromCodeCoverage(Justification = "Static list of values that need to be manually updated")]
        public static DoseUnit[] SievertUnits { get; } =
        {
            DoseUnit.MICROSIEVERT,
            DoseUnit.MILLISIEVERT,
            DoseUnit.SIEVERT
        };

        [ExcludeFromCodeCoverage(Justification = "Static list of values that need to be manually updated")]
        public static DoseUnit[] RoentgenUnits { get; } =
        {
            DoseUnit.MILLIREM,
            DoseUnit.REMS
        };

        /// <summary>
        /// For example, MILLISIEVERT maps to SIEVERT and MILLIREM maps to ROENTGEN. An unlisted or
        /// undefined value throws InvalidOperationException instead of falling back to a default.
        /// </summary>
        public static DoseUnitBase GetBaseUnit(DoseUnit doseUnit)
        {
            return doseUnit switch
            {
                DoseUnit.MICROSIEVERT => DoseUnitBase.SIEVERT,
                DoseUnit.MILLISIEVERT => DoseUnitBase.SIEVERT,
                DoseUnit.SIEVERT => DoseUnitBase.SIEVERT,
                DoseUnit.MILLIREM => DoseUnitBase.ROENTGEN,
                DoseUnit.REMS => DoseUnitBase.ROENTGEN,
                _ => throw new InvalidOperationException()
            };
        }
    }

    public static class DoseRateBaseUnit
    {
        /// <summary>
        /// This list and RoentgenUnits are kept by hand, in step with the switch in GetBaseUnit
        /// below.
        /// </summary>
        [ExcludeFromCodeCoverage(Justification = "Static list of values that need to be manually updated")]
        public static DoseRateUnit[] SievertUnits { get; } =
        {
            DoseRateUnit.MICROSIEVERTS_PER_HOUR,
            DoseRateUnit.MILLISIEVERTS_PER_HOUR,
            DoseRateUnit.SIEVERTS_PER_HOUR
        };

        [ExcludeFromCodeCoverage(Justification = "Static list of values that need to be manually updated")]
        public static DoseRateUnit[] RoentgenUnits { get; } =
        {
            DoseRateUnit.MILLIREMS_PER_HOUR,
            DoseRateUnit.REMS_PER_HOUR
        };

        /// <summary>
        /// Same mapping as DoseBaseUnit.GetBaseUnit but for rate units; an unlisted value throws
        /// InvalidOperationException.
        /// </summary>
        public static DoseUnitBase GetBaseUnit(DoseRateUnit doseRateUnit)
        {
            return doseRateUnit switch
            {
                DoseRateUnit.MICROSIEVERTS_PER_HOUR => DoseUnitBase.SIEVERT,
                DoseRateUnit.MILLISIEVERTS_PER_HOUR => DoseUnitBase.SIEVERT,
                DoseRateUnit.SIEVERTS_PER_HOUR => DoseUnitBase.SIEVERT,
                DoseRateUnit.MILLIREMS_PER_HOUR => DoseUnitBase.ROENTGEN,
                DoseRateUnit.REMS_PER_HOUR => DoseUnitBase.ROENTGEN,
                _ => throw new InvalidOperationException()
            };
        }
    }

    /// <summary>
    /// The scaled base unit of a <see cref="PedDeviceVariant" />'s native dose or dose rate value
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DoseUnitBaseAttribute : Attribute
    {
        /// <summary>
        /// Placed on enum fields. GetDoseUnitBase and GetNumberOfDecimalPlaces read it back by
        /// reflection.
        /// </summary>
        public DoseUnitBaseAttribute(DoseUnitBase doseUnitBase)
        {
            DoseUnitBase = doseUnitBase;
        }

        public DoseUnitBase DoseUnitBase { get; }
        /// <summary>
        /// Settable so it can be given as a named argument in the attribute usage; it stays 0 when
        /// omitted.
        /// </summary>
        public int NumberOfDecimalPlaces { get; set; }
    }

    public static class DoseUnitBaseAttributeExtensionMethods
    {
        /// <summary>
        /// Throws InvalidOperationException in all three failure cases: the value is not an enum,
        /// no field matches its name, or the field has no DoseUnitBaseAttribute.
        /// </summary>
        private static DoseUnitBaseAttribute GetDoseUnitBaseAttribute(this Enum value)
        {
            var enumType = value.GetType();

            if (!enumType.IsEnum)
            {
                throw new InvalidOperationException($"Given type`{enumType}` is not an enum.");
            }

            // The lookup uses the value's ToString text. An undefined number such as (E)99 yields
            // digits, and a flags combination yields "A, B", so neither matches a member and both
            // reach the final throw. The DeclaringType filter keeps only members declared on the
            // enum itself.
            if (enumType.GetMember($"{value}").FirstOrDefault(m => m.DeclaringType == enumType) is { } memberInfo)
            {
                // Passing false skips inherited attributes, so only an attribute written directly
                // on the field counts.
                var deviceDoseUnitAttribute = memberInfo.GetCustomAttribute<DoseUnitBaseAttribute>(false);

                if (deviceDoseUnitAttribute == null)
                {
                    throw new InvalidOperationException(
                        "enum value does not contain a valid device dose unit attribute.");
                }

                return deviceDoseUnitAttribute;
            }

            throw new InvalidOperationException("Unable to get device dose rate");
        }

        /// <summary>
        /// Gets the number of decimal places for the value of a <see cref="DoseUnitBaseAttribute" />
        /// </summary>
        public static int GetNumberOfDecimalPlaces(this Enum value)
        {
            // Throws through the helper when the value carries no DoseUnitBaseAttribute, rather
            // than returning 0.
            var deviceDoseAttribute = value.GetDoseUnitBaseAttribute();

            return deviceDoseAttribute.NumberOfDecimalPlaces;
        }

        /// <summary>
        /// Gets the <see cref="DoseUnitBase" /> attribute value from a <see cref="DoseUnit" />
        /// </summary>
        /// <remarks>
        /// If the <see cref="Enum" /> value is another <see cref="PedDeviceVariant" />, the attribute value is returned.
        /// </remarks>
        public static DoseUnitBase GetDoseUnitBase(this Enum value)
        {
            // DoseUnit and DoseRateUnit are matched first, so their switch tables win and any
            // attribute on their fields is ignored. Every other enum must carry the attribute or
            // the helper throws.
            return value switch
            {
                DoseUnit doseUnit => DoseBaseUnit.GetBaseUnit(doseUnit),
                DoseRateUnit doseRateUnit => DoseRateBaseUnit.GetBaseUnit(doseRateUnit),
                _ => value.GetDoseUnitBaseAttribute().DoseUnitBase
            };
        }
    }

    /// <summary>
    /// The measurement unit using a struct
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct)]
    public class MeasurementUnitAttribute : Attribute
    {
        public MeasurementUnitAttribute(Type unitEnumType)
        {
            UnitEnumType = unitEnumType;
        }

        public Type UnitEnumType { get; }
    }

    /// <summary>
    /// Whatever destinationType or culture is asked for, the result is the Description text of the
    /// enum value. This is null when the field has no DescriptionAttribute.
    /// </summary>
    public class MyEnumConverter : EnumConverter
    {
        public MyEnumConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(
            ITypeDescriptorContext? context,
            CultureInfo? culture,
            object? value,
            Type destinationType)
        {
            // Any non-enum value, including null, falls through to NotSupportedException.
            if (value is Enum theEnum)
            {
                return theEnum.GetDescription();
            }

            throw new NotSupportedException();
        }
    }

    public static class PingResponseVariantConverter
    {
        /// <summary>
        /// Each of the four protocol variants maps to its PED2 counterpart, for example PED_PLUS_IS
        /// becomes PED2_PLUS_IS. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        public static PedDeviceVariant Convert(PingResponse pingResponse)
        {
            return pingResponse.Variant switch
            {
                DeviceVariant.PED => PedDeviceVariant.PED2,
                DeviceVariant.PED_PLUS => PedDeviceVariant.PED2_PLUS,
                DeviceVariant.PED_IS => PedDeviceVariant.PED2_IS,
                DeviceVariant.PED_PLUS_IS => PedDeviceVariant.PED2_PLUS_IS,
                _ => throw new ArgumentOutOfRangeException()
            };
        }
    }
}
