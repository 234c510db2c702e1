/*
 * Base for a list with one selected item, where subclasses supply how items are loaded and what
 * work follows a selection. RefreshList runs the load through an AsyncRefresh, so a new refresh
 * cancels one in flight; the list is set to null while loading, then to the loaded items, or to an
 * empty array on failure, raising ListChanged each time. SetSelectedItem swaps the selection under
 * its lock, raises SelectedItemChanged and starts SelectedItemRefresh for the new item, again
 * cancelling any earlier run. Each field has its own lock, and events are raised outside them.
 */
namespace Melnolin.DoseVision2.Application.Services.Common;

public abstract class MasterDetail<TModel> : IMasterDetail<TModel>
{
    private readonly AsyncRefresh _listRefresh;
    private readonly AsyncRefresh<TModel> _selectedItemRefresh;
    private IReadOnlyCollection<TModel> _list = null!;
    private TModel _selectedItem = default!;
    private readonly object _listLock = new();
    private readonly object _selectedItemLock = new();

    protected MasterDetail()
    {
        _listRefresh = new(ListRefreshCallback);
        _selectedItemRefresh = new(SelectedItemRefresh);
    }

    private async Task ListRefreshCallback(CancellationToken cancellationToken = default)
    {
        // Setting null first raises ListChanged with a null list, which listeners can take to mean
        // loading is under way.
        List = null!;
        try
        {
            // Create temp reference to list first,
            // so list is fully loaded and ready to be accessed from the ui thread.
            var tmpList = await GetListItems(cancellationToken).ToListAsync(cancellationToken).ConfigureAwait(false);
            // Change the reference to the already loaded list.
            List = tmpList;
        }
        catch
        {
            // Listeners get an empty list on failure, while the exception still faults the refresh
            // task.
            List = Array.Empty<TModel>();
            throw;
        }
    }

    protected abstract Task SelectedItemRefresh(TModel selectedItem, CancellationToken cancellationToken = default);

    protected abstract IAsyncEnumerable<TModel> GetListItems(CancellationToken cancellationToken = default);

    public IReadOnlyCollection<TModel> List
    {
        get
        {
            lock (_listLock)
            {
                return _list;
            }
        }
        private set
        {
            lock (_listLock)
            {
                _list = value;
            }

            // Raised after the lock is released, so handlers do not run while other threads are
            // blocked on it.
            ListChanged?.Invoke(this, new MasterDetailListChangedEventArgs<TModel> { List = value });
        }
    }

    public event EventHandler<MasterDetailListChangedEventArgs<TModel>>? ListChanged;

    public TModel SelectedItem
    {
        get
        {
            lock (_selectedItemLock)
            {
                return _selectedItem;
            }
        }
    }

    public event EventHandler<MasterDetailSelectedListItemChangedEventArgs<TModel>>? SelectedItemChanged;

    /// <summary>
    /// By default every call counts as a change, even for the same item; subclasses override this
    /// to compare items.
    /// </summary>
    protected virtual bool HasSelectedItemChanged(TModel oldItem, TModel newItem) => true;

    public Task SetSelectedItem(TModel selectedItem, CancellationToken cancellationToken = default)
    {
        TModel oldItem;
        lock (_selectedItemLock)
        {
            // When nothing changed, no event is raised and no refresh is started.
            if (!HasSelectedItemChanged(_selectedItem, selectedItem))
            {
                return Task.CompletedTask;
            }
            
            oldItem = _selectedItem;
            _selectedItem = selectedItem;
        }

        SelectedItemChanged?.Invoke(this, new MasterDetailSelectedListItemChangedEventArgs<TModel>
        {
            OldItem = oldItem,
            NewItem = selectedItem
        });
        // The returned task is cancelled if another item is selected before this refresh finishes.
        return _selectedItemRefresh.Refresh(selectedItem, cancellationToken);
    }

    public Task RefreshList(CancellationToken cancellationToken = default) => _listRefresh.Refresh(cancellationToken);
}

public abstract class MasterDetailEventArgs : System.EventArgs
{
}

public sealed class MasterDetailListChangedEventArgs<TModel> : MasterDetailEventArgs
{
    public IReadOnlyCollection<TModel> List { get; init; } = null!;
}

public sealed class MasterDetailSelectedListItemChangedEventArgs<TModel> : MasterDetailEventArgs
{
    public TModel OldItem { get; init; } = default!;

    public TModel NewItem { get; init; } = default!;
}
