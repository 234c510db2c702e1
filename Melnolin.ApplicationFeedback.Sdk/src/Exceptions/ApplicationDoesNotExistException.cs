using System;

namespace Melnolin.ApplicationFeedback.Sdk.Exceptions
{
    /// <summary>
    /// Thrown when the service does not know the application id, or refuses its secret.
    /// </summary>
    public class ApplicationDoesNotExistException : Exception
    {
        public ApplicationDoesNotExistException(string message) : base(message)
        {
        }
    }
}
