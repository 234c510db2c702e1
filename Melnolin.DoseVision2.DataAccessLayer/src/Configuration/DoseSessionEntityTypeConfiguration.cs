/*
 * Maps DoseSessionEntity to the DoseSession table, with a device lookup index, precision for the
 * totals, and the one-to-many link to its records.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

[UsedImplicitly]
public sealed class DoseSessionEntityTypeConfiguration : IEntityTypeConfiguration<DoseSessionEntity>
{
    public void Configure(EntityTypeBuilder<DoseSessionEntity> builder)
    {
        builder.ToTable("DoseSession");
        builder.HasKey(x => x.Id);
        // The index is non-unique, so one SerialNumber and Variant pair can own many sessions.
        builder.HasIndex(x => new { x.SerialNumber, x.Variant }).IsUnique(false);
        builder.Property(x => x.AccumulatedDose).HasPrecision(12, 3);
        builder.Property(x => x.PeakDoseRate).HasPrecision(12, 3);
        // DoseSessionId is both this foreign key and part of DoseRecordEntity's composite primary
        // key.
        builder.HasMany(x => x.Records).WithOne(x => x.DoseSession).HasForeignKey(x => x.DoseSessionId);
    }
}
