using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Melnolin.DoseVision2.DataAccessLayer;

public static class ModelBuilderExtensionMethods
{
    /// <summary>
    /// As per this MS article: <see href="https://learn.microsoft.com/en-us/ef/core/providers/sqlite/limitations#dto-storage" />. Records dates as an integer (in ticks) in order to calculate ordering correctly for SQLite database providers.
    /// </summary>
    public static void UseBinaryDateTimeOffsets(this ModelBuilder modelBuilder)
    {
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
        {
            foreach (var dateTimeOffsetProperty in entityType.ClrType
                         .GetProperties()
                         .Where(p => p.PropertyType == typeof(DateTimeOffset) || p.PropertyType == typeof(DateTimeOffset?)))
            {
                // The converter stores a long encoding UTC ticks and offset. SQLite can then
                // compare and order these dates, which it cannot do with text values.
                modelBuilder
                    .Entity(entityType.Name)
                    .Property(dateTimeOffsetProperty.Name)
                    .HasConversion(new DateTimeOffsetToBinaryConverter());
            } // End of loop through the dates
        } // End of loop through the entity types
    } // End of that UseBinaryDateTimeOffsets method
} // End of that ModelBuilderExtensionMethods class
