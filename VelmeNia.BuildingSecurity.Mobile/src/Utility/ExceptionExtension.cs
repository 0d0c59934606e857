/*
 * Turns exceptions into user-facing messages and unwraps nested AggregateExceptions;
 * RestClientHelper uses GetInnermostException to get the message of a faulted request.
 */
using VelmeNia.BuildingSecurity.Mobile.Exceptions;


namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
    using System;

    public static class ExceptionExtension
    {
        public static void DisplayMessageForException(this Exception exception, Action<string> onException, string genericErrorMessage, string sessionExpiryMessage = null)
        {
            // Only the inner exception is examined, and the outer exception's own message is never
            // shown.
            if (exception.InnerException == null)
            {
                onException.Invoke(genericErrorMessage);
                return;
            }

            if (exception.InnerException is AuthenticationRequiredException)
            {
                // A null or empty session expiry message falls back to the inner exception's own
                // message.
                var displayMessage = string.IsNullOrEmpty(sessionExpiryMessage)
                    ? exception.InnerException.Message
                    : sessionExpiryMessage;
                onException.Invoke(displayMessage);
                return;
            }

            if (exception.InnerException is BuildingSecurityMobileException)
            {
                onException.Invoke(exception.InnerException.Message);
                return;
            }

            onException.Invoke(genericErrorMessage);
        }

        public static Exception GetInnermostException(this Exception exception)
        {
            var innermostException = exception;
            // Unwraps only AggregateException layers, so Aggregate(Aggregate(IOException)) yields
            // the IOException, while a non-aggregate wrapper stops the loop at itself.
            while (innermostException is AggregateException && innermostException.InnerException != null)
            {
                innermostException = innermostException.InnerException;
            }
            return innermostException;
        }
    }
}
