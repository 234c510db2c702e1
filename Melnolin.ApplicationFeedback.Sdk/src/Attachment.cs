using System;
using System.IO;

namespace Melnolin.ApplicationFeedback.Sdk
{
    /// <summary>
    /// Holds a file name and a data stream; the constructor rejects a blank name or a null stream.
    /// </summary>
    public class Attachment
    {
        /// <summary>
        /// The file name of the attachment
        /// </summary>
        public string FileName { get; internal set; }

        /// <summary>
        /// The actual attachment data as a <see cref="Stream"/>
        /// </summary>
        public Stream Data { get; internal set; }

        /// <summary>
        /// Creates an instance of <see cref="Attachment"/> with a specific file name to be displayed in the UI and the stream representing the actual byte data
        /// </summary>
        /// <param name="fileName">The file name of the attachment</param>
        /// <param name="data">
        /// The actual attachment data as a <see cref="Stream"/>
        /// <para>Note: Currently all content is stored as strings within our backend; thus we will attempt to interpret the data as a UTF8 encoding.</para>
        /// </param>
        public Attachment(string fileName, Stream data)
        {
            // Whitespace-only names are rejected as well as null or empty ones.
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentException(nameof(fileName));

            FileName = fileName;
            Data = data ?? throw new ArgumentNullException(nameof(data));
        }

    }
}
