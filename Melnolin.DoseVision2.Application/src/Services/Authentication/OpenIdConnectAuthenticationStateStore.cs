/*
 * Keeps one authentication state object per API address, both in an in-memory dictionary and as
 * JSON in the ApiAuthentication table. Get answers from the dictionary first and falls back to the
 * database, caching what it deserialises. Set writes the dictionary and then inserts or updates
 * the row, and Clear removes both. Each public method runs under one single-slot semaphore, so
 * within one instance they never interleave. Database and JSON failures inside the locked section
 * are logged as warnings rather than thrown, so callers see null or a quiet no-op.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.DataAccessLayer;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectAuthenticationStateStore : IOpenIdConnectAuthenticationStateStore
    {
        private readonly IDoseVisionApi _doseVisionApi;

        private readonly IOpenIdConnectClock _openIdConnectClock;

        private readonly IDoseVisionDbContextFactory _doseVisionDbContextFactory;

        private readonly ILogger<OpenIdConnectAuthenticationStateStore> _logger;

        /// <summary>
        /// A count of one makes this a mutual-exclusion lock; it belongs to the instance, so
        /// separate store instances do not exclude each other.
        /// </summary>
        private readonly SemaphoreSlim _stateStoreLock = new (1);

        /// <summary>
        /// Keys compare ignoring letter case, while the database queries below compare with ==, so
        /// two addresses that differ only in case share one entry here.
        /// </summary>
        private readonly ConcurrentDictionary<string, OpenIdConnectAuthenticationState> _cache = new(StringComparer.OrdinalIgnoreCase);

        public OpenIdConnectAuthenticationStateStore(
            IOpenIdConnectClock openIdConnectClock, 
            IDoseVisionDbContextFactory doseVisionDbContextFactory, 
            ILogger<OpenIdConnectAuthenticationStateStore> logger,
            IDoseVisionApi doseVisionApi
            )
        {
            _openIdConnectClock = openIdConnectClock;
            _doseVisionDbContextFactory = doseVisionDbContextFactory;
            _logger = logger;
            _doseVisionApi = doseVisionApi;
        }

        /// <summary>
        /// The returned object is the one held in the dictionary, so changes a caller makes to it
        /// are seen by later Get calls even before Set runs.
        /// </summary>
        public async Task<OpenIdConnectAuthenticationState?> Get(CancellationToken cancellationToken = default)
        {
            // Waited outside the try, so a cancelled wait does not reach the release.
            await _stateStoreLock.WaitAsync(cancellationToken);
            try
            {
                if (_cache.TryGetValue(_doseVisionApi.Url, out var state))
                {
                    _logger.LogTrace("Cache hit! Data for `{apiUrl}` loaded from cache.", _doseVisionApi.Url);
                    return state;
                }

                _logger.LogTrace("Cache miss! Data for `{apiUrl}` is not stored in the cache.", _doseVisionApi.Url);

                try
                {
                    await using var dbContext = _doseVisionDbContextFactory.Create();
                    var entity = await dbContext.ApiAuthentication
                        .Where(x => x.ApiUrl == _doseVisionApi.Url)
                        .FirstOrDefaultAsync(cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                    // Null results are not cached, so while no row exists each call queries the
                    // database again.
                    if (entity is null)
                    {
                        _logger.LogTrace("No data exists for `{apiUrl}`.", _doseVisionApi.Url);
                        return null;
                    }

                    if (string.IsNullOrWhiteSpace(entity.Json))
                    {
                        _logger.LogTrace("Missing JSON data for `{apiUrl}`.", _doseVisionApi.Url);
                        return null;
                    }

                    // Malformed JSON makes Deserialize throw, which the catch below turns into a
                    // warning and a null result; a stored JSON null instead yields null here.
                    var data = JsonSerializer.Deserialize<OpenIdConnectAuthenticationState>(entity.Json);
                    if (data is null)
                    {
                        _logger.LogTrace("Failed to deserialise JSON data for `{apiUrl}`.", _doseVisionApi.Url);
                        return null;
                    }

                    _cache.AddOrUpdate(_doseVisionApi.Url, _ => data, (_, _) => data);
                    return data;
                }
                catch (Exception e)
                {
                    // Any failure here, including cancellation of the query, becomes null, so
                    // callers cannot tell a failure from an empty store.
                    _logger.LogWarning(e, "Unable to restore authentication data from repository.");
                    return null;
                }
            }
            finally
            {
                _stateStoreLock.Release();
            }
        }

        public async Task Set(OpenIdConnectAuthenticationState state, CancellationToken cancellationToken = default)
        {
            await _stateStoreLock.WaitAsync(cancellationToken);
            try
            {
                // The dictionary is updated first and not rolled back, so if the database write
                // fails this instance still returns the new state.
                _cache.AddOrUpdate(_doseVisionApi.Url, _ => state, (_, _) => state);
                try
                {
                    await using var dbContext = _doseVisionDbContextFactory.Create();
                    var entity = await dbContext.ApiAuthentication
                        .Where(x => x.ApiUrl == _doseVisionApi.Url)
                        .FirstOrDefaultAsync(cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                    // A missing row is inserted and saved with only the address and creation time;
                    // Json and ModifiedOn are written by the second save below.
                    if (entity is null)
                    {
                        entity = new ApiAuthenticationEntity
                        {
                            ApiUrl = _doseVisionApi.Url,
                            CreatedOn = _openIdConnectClock.Now
                        };

                        dbContext.Add(entity);
                        await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                    }

                    // The whole state is serialised, so each call replaces every section stored
                    // for this address.
                    entity.Json = JsonSerializer.Serialize(state);
                    entity.ModifiedOn = _openIdConnectClock.Now;
     
                    await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, "Unable to save authentication data to repository.");
                }

            }
            finally
            {
                _stateStoreLock.Release();
            }
        }

        public async Task Clear(CancellationToken cancellationToken = default)
        {
            await _stateStoreLock.WaitAsync(cancellationToken);
            try
            {
                // Because the entry is removed first, a failed delete means the next Get reads the
                // database and may load the old row again.
                _cache.TryRemove(_doseVisionApi.Url, out _);
                try
                {
                    await using var dbContext = _doseVisionDbContextFactory.Create();
                    var entity = await dbContext.ApiAuthentication
                        .Where(x => x.ApiUrl == _doseVisionApi.Url)
                        .FirstOrDefaultAsync(cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                    if (entity is not null)
                    {
                        dbContext.Remove(entity);
                        await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                    }
                }
                catch (Exception e)
                {
                    _logger.LogWarning(e, "Unable to clear authentication data from repository.");
                }
            }
            finally
            {
                _stateStoreLock.Release();
            }
        }
    }
}
