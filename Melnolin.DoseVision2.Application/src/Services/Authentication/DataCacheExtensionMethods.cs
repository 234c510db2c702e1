/*
 * Lets a caller store or remove data with one call: a non-null value goes to Set, while null
 * clears the store instead.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication;

public static class DataCacheExtensionMethods
{
    public static Task ClearOrSet<TData>(this IOpenIdConnectDataStore<TData> openIdConnectDataStore, TData data, CancellationToken cancellationToken = default)
    {
        if (data is not null)
        {
            return openIdConnectDataStore.Set(data, cancellationToken);
        }

        return openIdConnectDataStore.Clear(cancellationToken);
    }
}
