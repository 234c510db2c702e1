/*
 * Maps the API authentication entity to the ApiAuthentication table, keyed by API URL, with
 * ModifiedOn guarding concurrent updates.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Melnolin.DoseVision2.DataAccessLayer;

public sealed class ApiAuthenticationEntityTypeConfiguration : IEntityTypeConfiguration<ApiAuthenticationEntity>
{
    public void Configure(EntityTypeBuilder<ApiAuthenticationEntity> builder)
    {
        builder.ToTable("ApiAuthentication");
        builder.HasKey(x => x.ApiUrl);
        // EF Core puts ModifiedOn's original value in UPDATE and DELETE conditions, so a row
        // changed elsewhere throws DbUpdateConcurrencyException.
        builder.Property(x => x.ModifiedOn).IsConcurrencyToken();
    } // End of that Configure method
} // End of ApiAuthenticationEntityTypeConfiguration class
