/*
 * Maps UserEntity to the User table using ids that callers supply, and adds an organisation-scoped
 * alternate key.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

[UsedImplicitly]
public sealed class UserEntityTypeConfiguration : IEntityTypeConfiguration<UserEntity>
{
    public void Configure(EntityTypeBuilder<UserEntity> builder)
    {
        builder.ToTable("User");

        builder.HasKey(x => x.Id);
        // Id alone is already unique, so this pair lets other entities reference a user through
        // OrganisationId and Id together.
        builder.HasAlternateKey(x => new { x.OrganisationId, x.Id });

        // EF Core never generates these values, so callers must set both before saving.
        builder.Property(x => x.Id).ValueGeneratedNever();
        builder.Property(x => x.OrganisationId).ValueGeneratedNever();

        // The column is NOT NULL even though the property is nullable, so saving a null
        // DisplayName fails.
        builder.Property(x => x.DisplayName).IsRequired();
        builder.Property(x => x.JobTitle).IsRequired(false);
    }
}
