/*
 * Seeds five fixed environment rows. Each row has a unique Name and a display colour limited to
 * nine characters. HasData reads GetEnvironments while the model is built, and migrations compare
 * the rows by their fixed Ids. Changing an Id or removing an entry therefore becomes a delete and
 * insert in the next migration. Production is the only row seeded as Active, and Custom is the
 * only row without a Url.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

[UsedImplicitly]
public sealed class EnvironmentEntityTypeConfiguration : IEntityTypeConfiguration<EnvironmentEntity>
{
    public void Configure(EntityTypeBuilder<EnvironmentEntity> builder)
    {
        builder.HasKey(x => x.Id);
        builder.HasAlternateKey(x => x.Name);

        builder.HasData(GetEnvironments());

        // Nine characters fits #RRGGBBAA, for example "#E6007E80"; the default fills Colour when
        // an insert leaves it null.
        builder.Property(x => x.Colour).HasMaxLength(9).HasDefaultValue("#FFFFFF");
    }

    /// <summary>
    /// Every seeded Id must stay the same across builds so that migrations see the same rows.
    /// </summary>
    private IEnumerable<EnvironmentEntity> GetEnvironments()
    {
        yield return new EnvironmentEntity
        {
            Id = Guid.Parse("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
            Name = "Production",
            Active = true,
            Url = "https://api-prod.example/",
            Colour = "#FFFFFF"
        };

        yield return new EnvironmentEntity
        {
            Id = Guid.Parse("9e6c4665-69c6-4583-93d8-ab6e53154408"),
            Name = "UAT",
            Active = false,
            Url = "https://api-uat.example/",
            Colour = "#FFFFFF"
        };

        yield return new EnvironmentEntity
        {
            Id = Guid.Parse("189adeb7-3d06-4346-8874-27af0d25ab74"),
            Name = "Development",
            Active = false,
            Url = "https://api-dev.example/",
            Colour = "#54BBAB"
        };

        yield return new EnvironmentEntity
        {
            Id = Guid.Parse("55420e4c-a283-4bfe-8f5a-81e65696c555"),
            Name = "Docker",
            Active = false,
            Url = "https://localhost:2201/",
            Colour = "#E6007E"
        };

        yield return new EnvironmentEntity
        {
            Id = Guid.Parse("6e64d346-8707-43b5-b415-0b7f741f6797"),
            Name = "Custom",
            Active = false,
            Colour = "#E87D1D"
        };
    }
}
