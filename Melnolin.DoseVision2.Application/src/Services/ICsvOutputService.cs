/*
 * Converts a collection of any item type to a list of strings, given a file path.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Collections.Generic;

    public interface ICsvOutputService
    {
        List<string> ToCsvList<T>(ICollection<T> items, string filePath);
    }
}
