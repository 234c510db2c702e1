/*
 * Wraps a raw ulong dose count as an ordered value with implicit conversions to and from ulong,
 * and picks a display unit for it. Equality, hashing and ordering all use only the stored count,
 * and JSON goes through DoseJsonConverter.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Devices.Models;

[JsonConverter(typeof(DoseJsonConverter))]
[MeasurementUnit(typeof(DoseUnit))]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
public readonly struct Dose : IEquatable<Dose>, IMeasurementValue, IComparable<IMeasurementValue>,
    IComparable<Dose>, IComparable
{
    private readonly ulong _value;

    /// <summary>
    /// The implicit conversion from ulong stores any value, so nothing in this type keeps a Dose
    /// between these bounds.
    /// </summary>
    public const ulong MaxValue = 1073741823UL;

    public const ulong MinValue = 0UL;

    
    /// <summary>
    /// ToString returns this same text: the raw count, labelled as µSv times the modifier.
    /// </summary>
    private string DebuggerDisplay => $"{_value} (µSv * {DOSEVISION_UNITS_MODIFIER})";

    public override string ToString()
    {
        return DebuggerDisplay;
    }

    private Dose(ulong value)
    {
        _value = value;
    }

    public bool Equals(Dose other)
    {
        return _value.Equals(other._value);
    }

    public override bool Equals(object? obj)
    {
        return obj is Dose d && Equals(d);
    }

    public override int GetHashCode()
    {
        return _value.GetHashCode();
    }

    public int CompareTo(Dose other)
    {
        return _value.CompareTo(other._value);
    }

    public int CompareTo(IMeasurementValue? other)
    {
        // This is an unboxing cast, so null throws NullReferenceException and any other
        // IMeasurementValue type throws InvalidCastException.
        return CompareTo((Dose)other!);
    }

    public int CompareTo(object? obj)
    {
        // An argument that is not a Dose, null included, compares as equal instead of throwing.
        return obj is Dose d ? CompareTo(d) : 0;
    }

    private static readonly decimal DOSEVISION_UNITS_MODIFIER = 100M;

    public static implicit operator Dose(ulong value)
    {
        return new Dose(value);
    }

    public static implicit operator ulong(Dose dose)
    {
        return dose._value;
    }

    public static bool operator ==(Dose left, Dose right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(Dose left, Dose right)
    {
        return !left.Equals(right);
    }

    public static bool operator >(Dose left, Dose right)
    {
        return left.CompareTo(right) > 0;
    }

    public static bool operator <(Dose left, Dose right)
    {
        return left.CompareTo(right) < 0;
    }

    public static bool operator >=(Dose left, Dose right)
    {
        return left.CompareTo(right) >= 0;
    }

    public static bool operator <=(Dose left, Dose right)
    {
        return left.CompareTo(right) <= 0;
    }

    public DoseUnit GetRecommendedDoseUnit(DoseUnitBase doseUnitBase)
    {
        switch (doseUnitBase)
        {
            case DoseUnitBase.SIEVERT:
                // The converted amount is divided by 100 before the thresholds are tested: a
                // ToDecimal result of 5000 gives 50 and microsieverts, 500000 gives 5000 and
                // millisieverts, and 10,000,000 or more gives sieverts.
                decimal doseMicroSieverts = this.ToDecimal(DoseUnit.MICROSIEVERT) / DOSEVISION_UNITS_MODIFIER;
                switch (doseMicroSieverts)
                {
                    case < 100: 
                        return DoseUnit.MICROSIEVERT;
                    
                    case < 100000: 
                        return DoseUnit.MILLISIEVERT;
                }
                return DoseUnit.SIEVERT;

            case DoseUnitBase.ROENTGEN:
                decimal doseMillirem = this.ToDecimal(DoseUnit.MILLIREM) / DOSEVISION_UNITS_MODIFIER;
                // Uses the same scaling by 100 with one threshold: a ToDecimal result below 1000
                // picks millirem, and anything from 1000 up picks rem.
                return doseMillirem < 10 ? DoseUnit.MILLIREM : DoseUnit.REMS;
            
            default:
                // Any DoseUnitBase other than the two handled values is rejected.
                throw new ArgumentException($"value of {doseUnitBase} is not recognised", nameof(doseUnitBase));
        }
    }
}
