/*
 * Treats any status code from 200 through 299 inclusive as success, so 202 and 206 pass too.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
    using System.Net;

    internal static class HttpStatusCodeExtension
    {
        public static bool IsSuccess(this HttpStatusCode httpStatusCode)
        {
            var httpStatusValue = (int)httpStatusCode;
            return httpStatusValue >= 200 && httpStatusValue <= 299;
        }
    }
}
