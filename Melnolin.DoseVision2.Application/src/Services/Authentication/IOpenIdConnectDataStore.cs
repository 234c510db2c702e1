using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Abstraction of a storage service for OpenId Connect related data.
    /// </summary>
    /// <typeparam name="TData">The type of the data to store.</typeparam>
    public interface IOpenIdConnectDataStore<TData>
    {
        /// <summary>
        /// Stores data.
        /// </summary>
        /// <param name="data">The data to store.</param>
        /// <returns>A task</returns>
        Task Set(TData data, CancellationToken cancellationToken = default);

        /// <summary>
        /// Clears data.
        /// </summary>
        /// <returns>A task</returns>
        Task Clear(CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the stored data.
        /// </summary>
        /// <returns>A task that resolves to the stored data.</returns>
        Task<TData> Get(CancellationToken cancellationToken = default);
    }
}
