/*
 * Sets up the mapping shared by entities derived from BaseEntity: the Id primary key, a non-unique
 * OrganisationId index, and an optional RemoteId that must be unique.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration;

public abstract class BaseEntityTypeConfiguration<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : BaseEntity
{
    /// <summary>
    /// An override that skips calling base loses the key and all three index settings.
    /// </summary>
    public virtual void Configure(EntityTypeBuilder<TEntity> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasIndex(x => x.OrganisationId);
        builder.Property(x => x.RemoteId).IsRequired(false);
        builder.HasIndex(x => x.RemoteId).IsUnique();
    }
}
