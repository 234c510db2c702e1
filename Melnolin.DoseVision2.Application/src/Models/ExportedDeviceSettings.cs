/*
 * Pairs a DeviceSettings value with an id, a name and a description. One constructor draws a new
 * Guid and the other keeps a supplied one. Equality and hashing both use all four members.
 */
using System;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.Application.Models
{
    public class ExportedDeviceSettings
    {
        public ExportedDeviceSettings(string name, string description, DeviceSettings settings)
        {
            // A fresh Guid means two instances built from identical arguments still compare
            // unequal, because Equals includes Id.
            Id          = Guid.NewGuid();
            Name        = name;
            Description = description;
            Settings    = settings;
        }

        public ExportedDeviceSettings(Guid id, string name, string description, DeviceSettings settings)
        {
            Id          = id;
            Name        = name;
            Description = description;
            Settings    = settings;
        }

        public Guid Id { get; private set; } 
        public string Name { get; set; }
        public string Description { get; set; }
        public DeviceSettings Settings { get; set; }

        public override bool Equals(object? obj)
        {
            if (obj is not ExportedDeviceSettings other)
            {
                return false;
            }
            // Settings is compared through DeviceSettings.Equals rather than by reference;
            // GetHashCode combines the same four members that are compared here.
            return Id == other.Id && Name == other.Name && Description == other.Description && Settings.Equals(other.Settings);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Id, Name, Description, Settings);
        }
    }
}
