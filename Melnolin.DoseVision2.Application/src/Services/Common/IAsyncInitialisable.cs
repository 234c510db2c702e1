namespace Melnolin.DoseVision2.Application.Services.Common
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides an abstraction for objects that require an asynchronous
    /// initialisation process in order to operate correctly.
    /// </summary>
    public interface IAsyncInitialisable
    {
        /// <summary>
        /// Asynchronously initialises the object	
        /// </summary>
        Task InitialiseAsync(CancellationToken cancellationToken = default);
    }
}
