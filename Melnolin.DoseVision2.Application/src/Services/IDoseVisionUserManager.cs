namespace Melnolin.DoseVision2.Application.Services
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Application.OpenApi;
    using Melnolin.DoseVision2.Application.Services.Common;

    /// <summary>
    /// Handles user authentication and the maintenance of user authentication tokens.
    /// </summary>
    /// <remarks>
    /// This is a singleton service for the lifetime of the app.
    /// </remarks>
    public interface IDoseVisionUserManager : IAsyncInitialisable
    {
        /// <summary>
        /// Gets the current user.
        /// </summary>
        /// <returns>
        /// The user profile for the current user if they have been successfully authenitcated.
        /// Null if there is no authenticated user.
        /// </returns>
        UserProfile CurrentUser { get; }

        /// <summary>
        /// Signs in the user. If the user is already signed in then the sign in process is repeated in the background.
        /// </summary>
        /// <returns>
        /// A task that will resolve to the signed in user profile.
        /// The task will resolve to <c>null</c> if the user cannot be signed in.
        /// </returns>
        /// <remarks>
        /// This is potentially a blocking operation. If the user is not previously signed in then user interaction will be required
        /// and this method will not return to the caller until the user interaction and authentication process has completed.
        /// </remarks>
        Task<UserProfile> SignIn(CancellationToken cancellationToken = default);

        /// <summary>
        /// Signs out the current user.
        /// </summary>
        /// <returns>
        /// A task
        /// </returns>
        Task SignOut(CancellationToken cancellationToken = default);

        /// <summary>
        /// Refreshes the user profile from the remote source.
        /// </summary>
        /// <returns>
        /// A task that will resolve to the refreshed user profile.
        /// The task will resolve to <c>null</c> if the user cannot be signed in.
        /// </returns>
        Task<UserProfile> Refresh(CancellationToken cancellationToken = default);

        /// <summary>
        /// Occurs when the current signed in user changes.
        /// </summary>
        event EventHandler<DoseVisionUserChangedEventArg> UserChanged;
    }
}
