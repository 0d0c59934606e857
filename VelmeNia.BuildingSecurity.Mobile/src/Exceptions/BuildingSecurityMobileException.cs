/*
 * General exception type for this library, with the standard constructors forwarding their message
 * and inner exception to System.Exception.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Exceptions
{
    public class BuildingSecurityMobileException : System.Exception
    {
        public BuildingSecurityMobileException()
        {
        }

        public BuildingSecurityMobileException(string message) : base(message)
        {
        }

        public BuildingSecurityMobileException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
