namespace Melnolin.ApplicationFeedback.Sdk.Internal
{
    /// <summary>
    /// Provides some constant values to be used as "Ratings" as well as constant minimum and maximum ratings
    /// </summary>
    public static class RatingsConstants
    {
        /// <summary>
        /// The minimum accepted value for ratings
        /// </summary>
        public const byte MINIMUM_RATING = 1;

        /// <summary>
        /// The maximum accepted value for ratings
        /// </summary>
        public const byte MAXIMUM_RATING = 5;

        #region Named ratings
        /// <summary>
        /// Displayed with a thumbs up icon
        /// </summary>
        public const byte THUMBS_UP = 5;

        /// <summary>
        /// Displayed with a thumbs down icon
        /// </summary>
        public const byte THUMBS_DOWN = 1;

        /// <summary>
        /// Displayed with a smiley face
        /// </summary>
        public const byte POSITIVE = 5;

        /// <summary>
        /// Displayed with a sad face
        /// </summary>
        public const byte NEGATIVE = 1;

        /// <summary>
        /// Neutral. Displayed with a neutral face
        /// </summary>
        public const byte NEATURAL = 3;
        #endregion

    }
}
