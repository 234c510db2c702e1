using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

/// <summary>
/// An interface that specifies methods used to serialize and deserialize Dosimeter Protocol compliant message objects.
/// </summary>
public interface IProtocolTypeSerializer
{
    /// <summary>
    /// Reads a Tag, Length, and Value sequence from the stream to produce a Dosimeter Protocol compliant object.
    /// </summary>
    /// <param name="stream">The stream that the message is read from.</param>
    /// <returns>An object whose type corresponds to the Tag in the sequence.</returns>
    object? Deserialize(Stream stream);

    /// <summary>
    /// Serializes a Dosimeter Protocol compliant message object into a Tag, Length, and Value sequence.
    /// </summary>
    /// <param name="value">A Dosimeter Protocol compliant message object that inherits <see cref="MessageBase"/>.</param>
    /// <param name="stream">The stream that the Tag, Length, and Value sequence is written to.</param>
    void Serialize(object value, Stream stream);
}
