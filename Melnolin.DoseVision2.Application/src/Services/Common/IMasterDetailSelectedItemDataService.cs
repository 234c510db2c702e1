/*
 * Reloads data either with no argument or for a given model; TModel is contravariant, so a service
 * for a base type serves derived ones.
 */
namespace Melnolin.DoseVision2.Application.Services.Common
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface IMasterDetailSelectedItemDataService<in TModel>
    {
        Task Refresh(CancellationToken cancellationToken = default);

        Task Refresh(TModel model, CancellationToken cancellationToken = default);
    }
}
