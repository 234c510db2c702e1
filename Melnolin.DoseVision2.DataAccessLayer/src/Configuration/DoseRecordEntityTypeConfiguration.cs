/*
 * Maps dose records by session and timestamp, and fixes the decimal precision of the two dose
 * values.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

[UsedImplicitly]
public sealed class DoseRecordEntityTypeConfiguration : IEntityTypeConfiguration<DoseRecordEntity>
{
    public void Configure(EntityTypeBuilder<DoseRecordEntity> builder)
    {
        // Within one session, two records with the same Timestamp collide on this composite key.
        builder.HasKey(x => new { x.DoseSessionId, x.Timestamp });
        // Precision 12 with scale 3 allows nine integer digits, for example 123456789.123.
        builder.Property(x => x.Dose).HasPrecision(12, 3);
        builder.Property(x => x.DoseRate).HasPrecision(12, 3);
    }
}
