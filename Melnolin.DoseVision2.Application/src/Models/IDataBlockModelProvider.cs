/*
 * Anything that can hand out a data block model on request.
 */
namespace Melnolin.DoseVision2.Application.Models;

public interface IDataBlockModelProvider
{
    DataBlockModel GetDataBlockModel();
}
