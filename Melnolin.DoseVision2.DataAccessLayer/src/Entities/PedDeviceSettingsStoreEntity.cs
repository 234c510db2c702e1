/*
 * Holds a named DeviceSettings preset, with an optional description and an optional
 * CloudStorageId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

[Table("PedDeviceSettingsStore")]
public class PedDeviceSettingsStoreEntity
{
    public Guid Id { get; init; }

    public string Name { get; set; }

    public string? Description { get; set; }

    public DeviceSettings Settings { get; set; }

    public Guid? CloudStorageId { get; set; }
}
