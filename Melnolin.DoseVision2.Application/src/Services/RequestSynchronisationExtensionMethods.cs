/*
 * Raises a RequestSynchronisationEventArgs through the event manager with a fresh object as
 * sender, so callers need not supply one.
 */
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Services;

public static class RequestSynchronisationExtensionMethods
{
    public static void RequestSynchronisation(this IAsynchronousEventManager asynchronousEventManager)
    {
        asynchronousEventManager.Raise(new object(), new RequestSynchronisationEventArgs());
    }
}
