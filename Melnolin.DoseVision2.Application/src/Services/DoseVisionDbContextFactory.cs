/*
 * Builds DoseVisionDbContext instances for a SQLite file and brings the schema up to date before a
 * context is first handed out. The path is the storage service's directory combined with the
 * configured file name, unless the process was started with a --data-source argument, whose
 * following value replaces the whole path. Migration runs under a semaphore and is marked done
 * only when it succeeds.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Melnolin.DoseVision2.Application.Storage;
using Melnolin.DoseVision2.DataAccessLayer;

namespace Melnolin.DoseVision2.Application.Services
{
    public class DoseVisionDbContextFactory : IDoseVisionDbContextFactory
    {
        private const string DATABASE_FILE_NAME = "DoseVision2.db";

        private readonly IDoseVisionFileStorageService _fileSystem;

        private readonly string _fileName = DATABASE_FILE_NAME;

        private readonly ILogger _logger;

        private readonly SemaphoreSlim _migrationSemaphore = new SemaphoreSlim(1, 1);

        private bool _hasMigrated;

        public DoseVisionDbContextFactory(
            IOptions<LocalDatabaseOptions> options,
            IDoseVisionFileStorageService fileSystem,
            ILogger<DoseVisionDbContextFactory> logger)
        {
            // A missing or blank configured name keeps the default file name.
            if (options != null && options.Value != null && !string.IsNullOrWhiteSpace(options.Value.FileName))
            {
                _fileName = options.Value.FileName;
            }

            _fileSystem = fileSystem;
            _logger = logger;
        }

        public DoseVisionDbContext Create()
        {
            string fileName = Path.Combine(_fileSystem.GetDirectoryPath(), _fileName);

            var commandLineArgs = Environment.GetCommandLineArgs();

            try
            {
                // If --data-source is the last argument, reading the next value throws and the
                // catch block keeps the default path.
                for (int i = 0; i < commandLineArgs.Length; i++)
                {
                    if (commandLineArgs[i].Equals("--data-source", StringComparison.OrdinalIgnoreCase))
                    {
                        fileName = commandLineArgs[i + 1];

                        break;
                    }
                }
            }
            catch
            {
                // ignored
            }

            var dbContextOptions = new DbContextOptionsBuilder<DoseVisionDbContext>()
                .UseSqlite("Data Source=" + fileName)
                .Options;

            return CreateDatabase(dbContextOptions);
        }



        private DoseVisionDbContext CreateDatabase(DbContextOptions<DoseVisionDbContext> dbContextOptions)
        {
            try
            {
                var dbContext = new DoseVisionDbContext(dbContextOptions);

                // The semaphore makes concurrent Create calls wait while a migration runs. A
                // failed migration is only logged at debug level and leaves the flag false, so the
                // next Create tries again and the context is still returned.
                _migrationSemaphore.Wait();

                if (!_hasMigrated)
                {
                    try
                    {
                        dbContext.Database.Migrate();

                        _hasMigrated = true;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogDebug(ex, "Migration failed");
                    }
                }

                return dbContext;
            }
            finally
            {
                _migrationSemaphore.Release();
            }
        }
    }
}
