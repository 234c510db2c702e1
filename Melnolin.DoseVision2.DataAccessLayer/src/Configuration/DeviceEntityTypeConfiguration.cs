/*
 * Maps DeviceEntity to the Device table, keyed by Id, with its calibration data stored as an owned
 * type.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

[UsedImplicitly]
public sealed class DeviceEntityTypeConfiguration : IEntityTypeConfiguration<DeviceEntity>
{
    public void Configure(EntityTypeBuilder<DeviceEntity> builder)
    {
        builder.ToTable("Device");
        builder.HasKey(x => x.Id);
        // No two devices may share the same SerialNumber and Variant pair.
        builder.HasAlternateKey(x => new { x.SerialNumber, x.Variant });
        // By EF Core default, an owned type's columns are stored in the Device table itself.
        builder.OwnsOne(x => x.CalibrationInformation);
    }
}
