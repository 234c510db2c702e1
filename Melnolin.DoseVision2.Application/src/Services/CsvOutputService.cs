using System.Globalization;
using CsvHelper;

namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    /// Writes the items' public properties as CSV, a header row first (CsvHelper, invariant culture).
    /// </summary>
    public class CsvOutputService : ICsvOutputService
    {
        public List<string> ToCsvList<T>(ICollection<T> items, string filePath)
        {
            using var writer = new StringWriter();
            using (var csvWriter = new CsvWriter(writer, CultureInfo.InvariantCulture))
            {
                csvWriter.WriteRecords(items);
            }

            var lines = writer.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            File.WriteAllLines(filePath, lines);
            return lines;
        }
    }
}
