/*
 * Stores and looks up one saved password per user name in the Xamarin.Auth account store, under a
 * single fixed service id. User names are lower-cased on both the save and the lookup path, so
 * matching ignores case. The save path reuses the lookup to skip writing a password that is
 * already stored.
 */
using System;
using System.Linq;

using Android.App;
using Xamarin.Auth;

namespace AndroidHelper
{
    public class AccountStoreHelper
    {
        /// <summary>
        /// Account property key for the password; its text is also used as the parameter name in
        /// ArgumentNullException.
        /// </summary>
        private const string LastSuccessfulPassword = "password";

        private const string LastSuccessfulUserName = "username";

        private const string AccountStoreService = "com.jalberio.security.apps.accountStore";

        public static void SetPasswordForUsername(Activity activity, string username, string password)
        {
            if (username == null)
            {
                throw new ArgumentNullException(LastSuccessfulUserName);
            }

            if (password == null)
            {
                throw new ArgumentNullException(LastSuccessfulPassword);
            }

            // Lower-casing here and in GetPasswordForUsername makes "Alice" and "alice" share one
            // entry.
            username = username.ToLower();

            // Empty values return silently instead of throwing, and an identical stored password
            // skips the save.
            if (string.IsNullOrEmpty(username) || 
                string.IsNullOrEmpty(password) || 
                PasswordExistsInAccountStoreService(activity, username, password))
            {
                return;
            }

            var account = new Account { Username = username };
            account.Properties.Add(LastSuccessfulPassword, password);
            var accountStore = AccountStore.Create(activity.BaseContext);
            accountStore.Save(account, AccountStoreService);
        }

        public static string GetPasswordForUsername(Activity activity, string username)
        {
            var accountStore = AccountStore.Create(activity.BaseContext);
            // The username must be non-null because it is lower-cased here; if several stored
            // accounts match, the last one enumerated wins.
            var account = accountStore.FindAccountsForService(AccountStoreService).LastOrDefault(a => a.Username == username.ToLower());
            return account == null ? null : account.Properties[LastSuccessfulPassword];
        }

        private static bool PasswordExistsInAccountStoreService(Activity activity, string username, string password)
        {
            // Returns false when nothing is stored, because null never equals the non-null
            // password passed in.
            return GetPasswordForUsername(activity, username) == password;
        }
    }
}
