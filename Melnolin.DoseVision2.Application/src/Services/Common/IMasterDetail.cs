/*
 * Holds a read-only list of models and one selected item, and raises ListChanged and
 * SelectedItemChanged with typed event args. List and SelectedItem have no setters, so every
 * change goes through the async SetSelectedItem and RefreshList.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Common
{
    public interface IMasterDetail<TModel>
    {
        IReadOnlyCollection<TModel> List { get; }

        event EventHandler<MasterDetailListChangedEventArgs<TModel>> ListChanged;

        TModel SelectedItem { get; }

        event EventHandler<MasterDetailSelectedListItemChangedEventArgs<TModel>> SelectedItemChanged;

        Task SetSelectedItem(TModel selectedItem, CancellationToken cancellationToken = default);

        Task RefreshList(CancellationToken cancellationToken = default);
    }
}
