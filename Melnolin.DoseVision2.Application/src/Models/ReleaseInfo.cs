/*
 * Holds a release's version and change log. Releases are ordered by Version, with a null Version
 * placed after any non-null one.
 */
using System;

namespace Melnolin.DoseVision2.Application.Models
{
    public class ReleaseInfo : IComparable
    {
        public Version? Version { get; set; } = null;
        public string? ChangeLog { get; init; } = null;

        public int CompareTo(object? obj)
        {
            if (obj is not ReleaseInfo other)
            {
                return -1;
            }

            // This check runs before the other's Version is checked, so when both are null the
            // result is 1, not 0.
            if (Version == null)
            {
                return 1;
            }

            if (other?.Version == null)
            {
                return -1;
            }

            return Version.CompareTo(other.Version);
        }
    }
}
