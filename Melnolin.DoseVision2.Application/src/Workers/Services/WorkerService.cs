/*
 * Looks up one user record by id and maps it to a Worker model for read-only use.
 */
using System;
using Melnolin.DoseVision2.Application.Models;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.Application.Workers.Services
{
    public sealed class WorkerService : IWorkerService
    {
        private readonly IDoseVisionDbContextFactory _dbContextFactory;

        public WorkerService(IDoseVisionDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<Worker> GetWorkerById(Guid id, CancellationToken cancellationToken = default)
        {
            // The projection runs inside the query, and AsNoTracking keeps the row out of change
            // tracking. If no user has the id, the awaited result is null.
            return await _dbContextFactory.Create()
                .Users
                .Where(x => x.Id == id)
                .AsNoTracking()
                .Select(x => new Worker(x.DisplayName, x.JobTitle, x.Id, x.IsActive, x.AvatarBackgroundImage, x.AvatarBackgroundColour))
                .FirstOrDefaultAsync(cancellationToken);
        }
    }
}
