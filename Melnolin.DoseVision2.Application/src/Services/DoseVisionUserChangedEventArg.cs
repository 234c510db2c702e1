/*
 * Carries the previous and the new user profile for a user-change notification, which the user
 * manager raises when its current user changes.
 */
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services;

public sealed class DoseVisionUserChangedEventArg : System.EventArgs
{
    public DoseVisionUserChangedEventArg(UserProfile previousUser, UserProfile currentUser)
    {
        PreviousUser = previousUser;
        CurrentUser = currentUser;
    }

    public UserProfile PreviousUser { get; init; }
    public UserProfile CurrentUser { get; init; }
}
