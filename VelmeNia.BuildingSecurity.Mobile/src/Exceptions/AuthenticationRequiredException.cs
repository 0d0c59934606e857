/*
 * Exception type with the three usual constructors, each passing its message and inner exception
 * straight to System.Exception.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Exceptions
{
    public class AuthenticationRequiredException : System.Exception
    {
        public AuthenticationRequiredException()
        {
        }

        public AuthenticationRequiredException(string message) : base(message)
        {
        }

        public AuthenticationRequiredException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
