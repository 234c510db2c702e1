/*
 * Maps stored device-settings presets with a Guid key and unique names, and converts Settings
 * through the project's HasJsonConversion extension.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;
using Melnolin.DoseVision2.DataAccessLayer.Extensions;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

public class PedDeviceSettingsStoreEntityTypeConfiguration : IEntityTypeConfiguration<PedDeviceSettingsStoreEntity>
{
    public void Configure(EntityTypeBuilder<PedDeviceSettingsStoreEntity> builder)
    {
        builder.HasKey(x => x.Id);
        // A second preset with an existing Name fails on insert.
        builder.HasIndex(x => x.Name).IsUnique();

        builder.Property(pd => pd.Settings).HasJsonConversion<DeviceSettings>();
    }
}
