using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace Melnolin.DoseVision2.DataAccessLayer;

/// <summary>
/// Used in tests only - not for general use. Abstraction for connecting to an in-memory sqlite database.
/// </summary>
public class InMemoryDoseVisionDbConnection : IDisposable
{
    private readonly SqliteConnection _connection;
    private bool _hasMigrated;

    public InMemoryDoseVisionDbConnection()
    {
        // An in-memory SQLite database exists only while its connection stays open. This object
        // keeps it open so every context sees the same data.
        _connection = new SqliteConnection("Filename=:memory:");
        
        _connection.Open();
    } // End of that C-tor
    
    /// <summary>
    /// Function to create a context instance.
    /// </summary>
    /// <remarks>
    /// 1. This will need to be disposed
    /// 1. When using this in automated tests, you can always <see cref="Microsoft.EntityFrameworkCore.ChangeTracking.ChangeTracker.Clear"/> on the context to ensure if a previous test's entity is reused, it's not already being tracked.
    /// </remarks>
    public DoseVisionDbContext CreateDbContext()
    {
        // The context is given an existing open connection, so disposing the context does not
        // close it.
        var context = new DoseVisionDbContext(
            new DbContextOptionsBuilder<DoseVisionDbContext>()
                .UseSqlite(_connection)
                .Options
        );

        // Migrations run once per connection, on the first context. Later contexts reuse that
        // schema.
        if (_hasMigrated) return context;
        
        context.Database.Migrate();
        _hasMigrated = true;

        return context;
    } // End of that CreateDbContext method

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    } // End of that Dispose method
    
    protected virtual void Dispose(bool disposing)
    {
        // Closing the connection discards the whole in-memory database.
        _connection?.Dispose();
    } // End of that Dispose method
} // End of InMemoryDoseVisionDbConnection class
