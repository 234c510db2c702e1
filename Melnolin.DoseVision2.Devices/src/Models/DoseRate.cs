/*
 * Wraps a raw ulong dose-rate count with implicit conversions to and from ulong, equality and
 * ordering on that count only, and a method that picks a display unit. Unlike Dose, it has no
 * non-generic CompareTo and no relational operators, so ordering goes through CompareTo.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models;

[JsonConverter(typeof(DoseRateJsonConverter))]
[MeasurementUnit(typeof(DoseRateUnit))]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
public readonly struct DoseRate : IEquatable<DoseRate>, IMeasurementValue, IComparable<IMeasurementValue>, IComparable<DoseRate>
{
    private readonly ulong _value;

    /// <summary>
    /// These bounds are not enforced, because the implicit conversion from ulong accepts any value.
    /// </summary>
    public const ulong MaxValue = 1073741823UL;

    public const ulong MinValue = 0UL;
    
    /// <summary>
    /// ToString also returns this text: the raw count, labelled as µSv/hr times the modifier.
    /// </summary>
    private string DebuggerDisplay => $"{_value} (µSv/hr * {DOSEVISION_UNITS_MODIFIER})";

    public override string ToString()
    {
        return DebuggerDisplay;
    }
    
    private DoseRate(ulong value)
    {
        _value = value;
    }

    public bool Equals(DoseRate other)
    {
        return _value.Equals(other._value);
    }
    
    public static bool operator ==(DoseRate left, DoseRate right)
    {
        return left.Equals(right);
    }
        
    public static bool operator !=(DoseRate left, DoseRate right)
    {
        return !left.Equals(right);
    }
        
    public int CompareTo(IMeasurementValue? other)
    {
        // This is an unboxing cast, so null throws NullReferenceException and another
        // IMeasurementValue type throws InvalidCastException.
        return CompareTo((DoseRate)other!);
    }

    public override bool Equals(object? obj)
    {
        return obj is DoseRate d && Equals(d);
    }

    public override int GetHashCode()
    {
        return _value.GetHashCode();
    }
    

    private static readonly decimal DOSEVISION_UNITS_MODIFIER = 100M;

    public static implicit operator DoseRate(ulong value)
    {
        return new DoseRate(value);
    }

    public static implicit operator ulong(DoseRate doseRate)
    {
        return doseRate._value;
    }

    #region IComparable<DoseRate> Members

    public int CompareTo(DoseRate other)
    {
        return _value.CompareTo(other._value);
    }

    #endregion
    
    public DoseRateUnit GetRecommendedDoseRateUnit(DoseUnitBase doseUnitBase)
    {
        switch (doseUnitBase)
        {
            case DoseUnitBase.SIEVERT:
                // Divides the converted amount by 100 before the checks: 9999 gives 99.99 and
                // microsieverts per hour, up to 9,999,999 gives millisieverts per hour, and
                // 10,000,000 or more gives sieverts per hour.
                decimal doseRateMicroSieverts = this.ToDecimal(DoseRateUnit.MICROSIEVERTS_PER_HOUR) / DOSEVISION_UNITS_MODIFIER;
                switch (doseRateMicroSieverts)
                {
                    case < 100:
                        return DoseRateUnit.MICROSIEVERTS_PER_HOUR;
                    
                    case < 100000:
                        return DoseRateUnit.MILLISIEVERTS_PER_HOUR;
                }
                return DoseRateUnit.SIEVERTS_PER_HOUR;

            case DoseUnitBase.ROENTGEN:
                decimal doseRateMillirem = this.ToDecimal(DoseRateUnit.MILLIREMS_PER_HOUR) /  DOSEVISION_UNITS_MODIFIER;
                // Has a single threshold after dividing by 100: results below 1000 pick millirem
                // per hour, and all others pick rem per hour.
                return doseRateMillirem < 10 ? DoseRateUnit.MILLIREMS_PER_HOUR : DoseRateUnit.REMS_PER_HOUR;
            
            default:
                throw new ArgumentException($"value of {doseUnitBase} is not recognised", nameof(doseUnitBase));
        }
    }
}
