/*
 * Base for loading data about a selected item: both Refresh overloads go through one AsyncRefresh,
 * so a new call cancels the previous load, and the parameterless one reloads the last item passed.
 */
namespace Melnolin.DoseVision2.Application.Services.Common;

public abstract class MasterDetailSelectedItemDataService<TModel> : IMasterDetailSelectedItemDataService<TModel>
{
    private readonly AsyncRefresh<TModel> _refreshSelectedItemData;

    protected MasterDetailSelectedItemDataService()
    {
        _refreshSelectedItemData = new(RefreshSelectedItemDataCallback);
    }

    protected abstract Task RefreshSelectedItemDataCallback(TModel selectedItem, CancellationToken cancellationToken = default);

    public Task Refresh(CancellationToken cancellationToken = default) => _refreshSelectedItemData.Refresh(cancellationToken);

    public Task Refresh(TModel model, CancellationToken cancellationToken = default) => _refreshSelectedItemData.Refresh(model, cancellationToken);
}
