/*
 * RestClientHelper.SigninStatus maps 200 and 204 to Authorized, 404 to ServerNotFound, and
 * anything else to Unauthorized.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    public enum SigninStatus
    {
        Unauthorized = 0,
        Authorized = 1,
        ServerNotFound = 2
    }
}
