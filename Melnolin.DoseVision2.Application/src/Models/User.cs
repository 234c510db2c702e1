using System;

namespace Melnolin.DoseVision2.Application.Models
{
    /// <summary>
    /// Equality compares every field, so two instances with the same UserId are unequal if any
    /// profile value differs.
    /// </summary>
    public sealed record User
    {
        /// <summary>
        /// Every property is init-only, so changing a value means making a copy with a
        /// with-expression.
        /// </summary>
        readonly Guid organisationId;
        /// <summary>
        /// Gets the organisation to which this user belongs.
        /// </summary>
        public Guid OrganisationId
        {
            get => organisationId;
            init => organisationId = value;
        }
        readonly Guid userId;
        /// <summary>
        /// Gets the user's internal Id.
        /// </summary>
        public Guid UserId
        {
            get => userId;
            init => userId = value;
        }
        /// <summary>
        /// Only DisplayName starts empty. The other strings stay null unless initialised, and an
        /// initialiser may still set this one to null.
        /// </summary>
        readonly string displayName = string.Empty;
        /// <summary>
        /// Gets the user's display name.
        /// </summary>
        public string DisplayName
        {
            get => displayName;
            init => displayName = value;
        }
        readonly string jobTitle;
        /// <summary>
        /// Gets the user's job title.
        /// </summary>
        public string JobTitle
        {
            get => jobTitle;
            init => jobTitle = value;
        }
        /// <summary>
        /// Defaults to false, so an initialiser that omits IsActive gives a deactivated user.
        /// </summary>
        readonly bool isActive;
        /// <summary>
        /// Gets a value indicating whether this user is still active or has been 
        /// deactivated and therefore no longer a user of the system.
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            init => isActive = value;
        }
        readonly string avatarBackgroundImage;
        /// <summary>
        /// Gets a value in a format that can be resolved to a printable form
        /// of an image within the application's assets that forms the user's
        /// avatar background image.
        /// </summary>
        public string AvatarBackgroundImage
        {
            get => avatarBackgroundImage;
            init => avatarBackgroundImage = value;
        }
        readonly string avatarBackgroundColour;
        /// <summary>
        /// Gets a value containing a CSS-style hex-code for the user's
        /// avatar background colour.
        /// </summary>
        public string AvatarBackgroundColour
        {
            get => avatarBackgroundColour;
            init => avatarBackgroundColour = value;
        }
    }
}
