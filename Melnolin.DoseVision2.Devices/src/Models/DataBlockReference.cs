namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// A reference to a block of data in a PED
/// </summary>
/// <param name="PedSerialNumber">The PED serial number</param>
/// <param name="SequenceNumber">The sequence number of the data block. Starts at 0.</param>
public record DataBlockReference(uint PedSerialNumber, int SequenceNumber)
{
    /// <summary>
    /// The divider for reference strings
    /// </summary>
    private const char DIVIDER = '-';

    /// <summary>
    /// This record as a string
    /// </summary>
    /// <returns>A string that can be parsed back into an instance of this record</returns>
    public override string ToString()
        => $"{PedSerialNumber}{DIVIDER}{SequenceNumber}";

    /// <summary>
    /// Creates an instance of this record from a string representation
    /// </summary>
    /// <param name="reference">The string to parse. Must be in the form pedserialnumber-sequencenumber</param>
    /// <returns>An instance of this record</returns>
    public static DataBlockReference FromString(string reference)
    {
        // Only the first divider counts. When there is none, i is -1, the slice below throws, and
        // the catch rewraps it.
        var i = reference.IndexOf(DIVIDER, StringComparison.Ordinal);
        try
        {
            // "12-3" gives serial 12 and sequence 3, but "12-3-4" fails because "3-4" is not an
            // int.
            return new DataBlockReference(uint.Parse(reference[..i]), int.Parse(reference[(i + 1)..]));
        }
        catch (Exception e)
        {
            // A missing divider, non-numeric text and overflow all surface as ArgumentException,
            // with the cause kept as the inner exception.
            throw new ArgumentException("Data block reference cannot be parsed", e);
        }
    }
}
