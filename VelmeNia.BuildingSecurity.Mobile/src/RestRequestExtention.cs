/*
 * Adds an Accept-Language header to a RestSharp request only when the culture is non-empty, and
 * returns the same request for chaining.
 */
using RestSharp.Portable;

namespace VelmeNia.BuildingSecurity.Mobile
{
	public static class RestRequestExtention
	{
		public static RestSharp.Portable.IRestRequest AddLanguageHeader(this RestSharp.Portable.IRestRequest request, string currentCulture)
		{
			if (!string.IsNullOrEmpty(currentCulture))
			{
				request.AddHeader("Accept-Language", currentCulture);
			}
			return request;
		}
	}
}
