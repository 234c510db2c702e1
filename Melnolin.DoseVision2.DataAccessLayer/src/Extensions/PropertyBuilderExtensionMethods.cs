using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.DataAccessLayer.Extensions;

public static class PropertyBuilderExtensionMethods
{
    /// <summary>
    /// Stores the property as JSON text (Newtonsoft.Json, so [JsonProperty] fields are kept). Values are compared
    /// and snapshotted through their JSON, so edits inside the object are detected.
    /// </summary>
    public static PropertyBuilder<T> HasJsonConversion<T>(this PropertyBuilder<T> propertyBuilder) where T : class
    {
        var comparer = new ValueComparer<T>(
            (left, right) => JsonConvert.SerializeObject(left) == JsonConvert.SerializeObject(right),
            value => JsonConvert.SerializeObject(value).GetHashCode(),
            value => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value)));

        return propertyBuilder
            .HasConversion(value => JsonConvert.SerializeObject(value), json => JsonConvert.DeserializeObject<T>(json), comparer)
            .HasColumnType("jsonb");
    }
}
