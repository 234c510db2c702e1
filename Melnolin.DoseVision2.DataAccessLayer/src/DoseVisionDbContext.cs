/*
 * Exposes the data layer's entity sets and builds the model from every IEntityTypeConfiguration in
 * this assembly. With SQLite, DateTimeOffset properties are then stored as binary values so they
 * sort and compare correctly.
 */
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer;

public class DoseVisionDbContext : DbContext
{
    public DbSet<EnvironmentEntity> Environments { get; set; } = null!;
    public DbSet<ApiAuthenticationEntity> ApiAuthentication { get; set; } = null!;
    public DbSet<UserEntity> Users { get; private set; } = null!;
    public DbSet<DeviceEntity> Devices { get; set; } = null!;
    public DbSet<DoseSessionEntity> DoseSessions { get; set; } = null!;
    public DbSet<PedDeviceSettingsStoreEntity> PedDeviceSettingsStore { get; set; } = null!;
    public DbSet<FeedbackReminderDueDateTimeEntity> FeedbackReminderDueDateTimeEntities { get; set; } = null!;

    public DoseVisionDbContext(DbContextOptions<DoseVisionDbContext> options) : base(options)
    {
    } // End of that C-tor
    
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Picks up mappings such as the ApiAuthentication table configuration without registering
        // each one here.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(DoseVisionDbContext).Assembly);
        
        // Runs after the configurations so entity types they add also get the conversion.
        if (Database.IsSqlite())
        {
            modelBuilder.UseBinaryDateTimeOffsets();
        } // End of if we are sqlite
    } // End of that OnModelCreating method
} // End of DoseVisionDbContext class
