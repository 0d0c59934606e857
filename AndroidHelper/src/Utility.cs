/*
 * Process-wide helpers: both certificate methods add a handler that accepts a certificate only
 * when there are no SSL policy errors. The RTL check judges the default locale's self-named
 * display name.
 */
using Java.Lang;
using Java.Util;
using System;
using System.Net;
using System.Net.Security;

namespace AndroidHelper
{
    public static class Utility
    {
        public static void DefaultCertificateValidation()
        {
            // Uses +=, so each call adds another handler; this variant also logs the rejecting
            // error to the console.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) =>
            {
                if (sslPolicyErrors == SslPolicyErrors.None)
                    return true;

                Console.WriteLine("SSL/TSL Certificate error - {0}", sslPolicyErrors);
                return false;
            };
        }

        public static void NoCertificateValidation()
        {
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }

		public static bool IsLanguageRTL()
		{
			// Only the first character decides; an empty display name would throw
			// IndexOutOfRangeException.
			var directionality = Character.GetDirectionality(Locale.Default.GetDisplayName(Locale.Default)[0]);
			return directionality == Character.DirectionalityRightToLeft || directionality == Character.DirectionalityRightToLeftArabic;
		}
	}
}
