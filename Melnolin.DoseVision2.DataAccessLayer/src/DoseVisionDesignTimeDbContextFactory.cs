using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace Melnolin.DoseVision2.DataAccessLayer;

/// <summary>
/// Only use this factory at design time. i.e. for when creating a new db migration via EF tools. It should never be called at run-time.
/// </summary>
[ExcludeFromCodeCoverage] // Don't want tests ran on this (obviously) and the nature of this being design time will mean it won't get hit by code coverage anyway.
public class DoseVisionDesignTimeDbContextFactory : IDesignTimeDbContextFactory<DoseVisionDbContext>
{
    /// <summary>
    /// args from the EF tools are ignored. The options depend only on the fixed connection string
    /// below.
    /// </summary>
    public DoseVisionDbContext CreateDbContext(string[] args)
    {
        var builder = new DbContextOptionsBuilder<DoseVisionDbContext>();
        
        builder.UseSqlite(
            "Data Source=DoseVisionLocal-DesignTime.db"
        );

        // Because this is a SQLite context, IsSqlite is true in OnModelCreating, so migrations get
        // the tick-based date columns.
        return new DoseVisionDbContext(builder.Options);
    } // End of that CreateDbContext method
} // End of DoseVisionDesignTimeDbContextFactory class
