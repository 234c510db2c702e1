/*
 * Looks up one Worker by its Guid, asynchronously and with optional cancellation.
 */
namespace Melnolin.DoseVision2.Application.Workers.Services
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Application.Models;

    public interface IWorkerService
    {
        Task<Worker> GetWorkerById(Guid id, CancellationToken cancellationToken = default);
    }
}
