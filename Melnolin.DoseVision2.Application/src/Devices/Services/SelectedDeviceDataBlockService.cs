/*
 * Holds the data blocks of the selected device, loads them from the database whenever the
 * selection is refreshed, and raises DataBlocksChanged when the collection is replaced. A
 * DeviceDataBlocksChangedMessage from the messenger also triggers a reload.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Messaging;
using Melnolin.DoseVision2.Application.DataBlocks.Messages.DeviceDataBlocksChanged;
using Melnolin.DoseVision2.Application.DataBlocks.Queries.Common;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Devices.Services;

public sealed class SelectedDeviceDataBlockService : MasterDetailSelectedItemDataService<PedDevice>,
    ISelectedDeviceDataBlockService
{
    private readonly IDoseVisionDbContextFactory _dbContextFactory;

    private IReadOnlyCollection<DataBlockModel>? _dataBlocks;

    public SelectedDeviceDataBlockService(IMessenger messenger, IDoseVisionDbContextFactory dbContextFactory)
    {
        _dbContextFactory = dbContextFactory;
        messenger.Register<DeviceDataBlocksChangedMessage>(this,
            HandleDeviceDataBlocksChangedMessage);
    }

    private void HandleDeviceDataBlocksChangedMessage(object recipient,
        DeviceDataBlocksChangedMessage message)
    {
        Refresh();
    }

    public event EventHandler? DataBlocksChanged;

    public IReadOnlyCollection<DataBlockModel>? DataBlocks
    {
        get => _dataBlocks;
        private set
        {
            // For these collections Equals compares references, so every newly loaded list raises
            // the event, even with the same contents.
            if (Equals(_dataBlocks, value))
            {
                return;
            }

            _dataBlocks = value;
            DataBlocksChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    protected override async Task RefreshSelectedItemDataCallback(PedDevice? selectedItem,
        CancellationToken cancellationToken = default)
    {
        // Clearing first gives listeners a null state while loading, so a refresh raises the event
        // up to twice.
        DataBlocks = null;

        if (selectedItem is null)
        {
            // No selection gives an empty collection, not null.
            DataBlocks = Array.Empty<DataBlockModel>();
            return;
        }

        try
        {
            var enumerable = _dbContextFactory.Create()
                .GetAllDataBlocksForDevice(selectedItem.SerialNumber, cancellationToken);

            DataBlocks = await enumerable.ToListAsync(cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any failure, including cancellation, leaves an empty collection rather than null.
            DataBlocks = Array.Empty<DataBlockModel>();
        }
    }
}
