/*
 * Runs the shared sign-in screen that each app's launcher activity derives from: the subclass
 * fills AppName, AppTitle, VersionName and MinimumPermission, then OnCreate lays out the form and
 * Initialize binds the fields, restores the last saved user, server and path, and wires the Go
 * button. A tap validates the fields, signs in through a new BuildingSecurityMobileClient and
 * switches on the result status to show a toast or continue. An authorized user with the required
 * permission gets a claims principal on the current thread, has the form saved, and has the client
 * put in SessionHelper before the subclass's SuccesfulSigin runs and this activity finishes.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Java.Lang;
using Java.Util;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;
namespace AndroidHelper
{
    public abstract class SigninActivity : Activity
    {
        public string AppName;

        public string AppTitle;

        public string VersionName;

        /// <summary>
        /// When null or empty, the permission check is skipped and any authorized user gets
        /// through.
        /// </summary>
        public string MinimumPermission;

        public const string DefaultPath = "/p2000webui";

        public const string Protocol = "https://";

        public const string LastSuccessfulServicesUrl = "com.jalberio.last.successful.serviceUrl";

        /// <summary>
        /// IgnoreCertificateError is read only in OnCreate, so it must be set before base.OnCreate
        /// for this action to be swapped.
        /// </summary>
        public Action ServerCertificateValidationAction = Utility.DefaultCertificateValidation;

        public bool IgnoreCertificateError;

        private EditText _username;

        private EditText _password;

        private EditText _servername;

        private EditText _path;

        private Button _submit;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (IgnoreCertificateError)
            {
                ServerCertificateValidationAction = Utility.NoCertificateValidation;
            }

            SetContentView(Resource.Layout.Signin);
            ActionBar.Hide();
            Initialize();
        }

        /// <summary>
        /// The field values are read once before the await, so edits made while the request runs do
        /// not change this attempt.
        /// </summary>
        private async void SubmitOnClick(object sender, EventArgs eventArgs)
        {
            if (!Validate())
            {
                return;
            }

            // The indicator is hidden by the ContinueWith at the end, which runs whatever the
            // sign-in status was.
            ProgressIndicator.Show(this);
            var userName = _username.Text;
            var password = _password.Text;
            var serverName = _servername.Text;
            var path = _path.Text;
            var culture = GetCurrentCulture();

            var buildingSecurityMobileClient =
                new BuildingSecurityMobileClient(AppName, ServerCertificateValidationAction, null, culture);
            // An empty path field falls back to DefaultPath, so "" is sent as "/p2000webui".
            await buildingSecurityMobileClient.Signin(
                userName, password, serverName, string.IsNullOrEmpty(path) ? DefaultPath : path).WhenComplete(this, signinResult =>
                {
                    switch (signinResult.Status)
                    {
                        case SigninStatus.Unauthorized:
                            ShowError(GetString(Resource.String.Unauthorized));
                            break;
                        
                        case SigninStatus.Authorized:
                            // Permissions are matched ignoring case, so "canviewalarmmonitor"
                            // satisfies "CanViewAlarmMonitor"; a missing one stops here, before
                            // any claims or preferences are written.
                            if (!string.IsNullOrEmpty(MinimumPermission) &&
                                !signinResult.User.Permissions.Contains(
                                    MinimumPermission, StringComparer.InvariantCultureIgnoreCase))
                            {
                                ShowError(GetString(Resource.String.MissingPermission, GetLocalizedAppName()));
                                break;
                            }

                            // The principal is set before OnSuccesfulSignin, so code started from
                            // SuccesfulSigin can already read the user's name and roles.
                            this.SetClaims(signinResult, userName);
                            OnSuccesfulSignin(buildingSecurityMobileClient);
                            break;
                                
                        // A missing server and any other status both show the same communication
                        // error.
                        case SigninStatus.ServerNotFound:
                            ShowError(GetString(Resource.String.CommunicationError));
                            break;
                        
                        default:
                            ShowError(GetString(Resource.String.CommunicationError));
                            break;
                    }
                },
                Resource.String.CommunicationError)
                .ContinueWith(x => ProgressIndicator.Hide(this));
        }

        public abstract void SuccesfulSigin(IBuildingSecurityMobileClient buildSecurityMobileClient);

        /// <summary>
        /// An AppName outside the three known names returns null.
        /// </summary>
        private string GetLocalizedAppName()
        {
            string name = null;
            switch (AppName)
            {
                case ApplicationName.AlarmManager:
                    name = GetString(Resource.String.AlarmManager);
                    break;

                case ApplicationName.DoorControl:
                    name = GetString(Resource.String.DoorControl);
                    break;

                case ApplicationName.IdViewer:
                    name = GetString(Resource.String.IdViewer);
                    break;
            }

            return name;
        }

        private string GetCurrentCulture()
        {
            // Gives, for example, "en-US"; a locale without a country gives "en-".
            return Locale.Default.Language + "-" + Locale.Default.Country;
        }

        private void SetClaims(SigninResult signinResult, string userName)
        {
            // Each permission becomes an upper-cased role claim, and the user name is added as the
            // name claim.
            var claims = signinResult.User.Permissions.Select(x => new Claim(ClaimTypes.Role, x.ToUpper()));
            var identity = new ClaimsIdentity(claims, GetType().FullName);
            identity.AddClaim(new Claim(ClaimTypes.Name, userName));

            // GetUserIdentifier later reads the user name back from this principal.
            System.Threading.Thread.CurrentPrincipal = new ClaimsPrincipal(identity);
        }

        public void OnSuccesfulSignin(IBuildingSecurityMobileClient buildingSecurityMobileClient)
        {
            // The form is saved and the client stored before the subclass navigates, and Finish
            // comes last so the back button does not return to the sign-in screen.
            SavePreferences();
            SessionHelper.MobileClient = buildingSecurityMobileClient;

            SuccesfulSigin(buildingSecurityMobileClient);
            this.Finish();
        }
        
        /// <summary>
        /// Get name of user and the host information of the server
        /// </summary>
        /// <returns>user and host information</returns>
        public string GetUserIdentifier()
        {
            string userHashIdentifier;
            using (var preferences = this.ApplicationContext.GetSharedPreferences(SessionHelper.Login, FileCreationMode.Private))
            {
                var serverName = preferences.GetString(SessionHelper.ServerNameField, string.Empty);
                // Relies on a server name saved by an earlier successful sign-in; only the first
                // label of the host is kept, so "alpha.beta" gives "alpha".
                var uri = new System.Uri(SigninActivity.Protocol + serverName);
                var host = uri.Host.Split('.')[0];
                // With user "operator" and host "Alpha.beta" the result is "operator@alpha".
                userHashIdentifier = string.Format(
                    "{0}@{1}",
                    System.Threading.Thread.CurrentPrincipal.Identity.Name,
                    host.ToLower());
            }

            return userHashIdentifier;
        }

        /// <summary>
        /// Fields are checked in order and focus moves to the first empty one; the path is optional
        /// because submit falls back to DefaultPath.
        /// </summary>
        private bool Validate()
        {
            if (string.IsNullOrEmpty(_username.Text))
            {
                _username.RequestFocus();
                return false;
            }

            if (string.IsNullOrEmpty(_password.Text))
            {
                _password.RequestFocus();
                return false;
            }

            if (string.IsNullOrEmpty(_servername.Text))
            {
                _servername.RequestFocus();
                return false;
            }

            return true;
        }

        private void SavePreferences()
        {
            using (var preferences = this.ApplicationContext.GetSharedPreferences(SessionHelper.Login, FileCreationMode.Private))
            {
                using (var preferencesEditor = preferences.Edit())
                {
                    preferencesEditor.PutString(SessionHelper.UserNameField, _username.Text);
                    preferencesEditor.PutString(SessionHelper.ServerNameField, _servername.Text);
                    preferencesEditor.PutString(SessionHelper.PathField, _path.Text);
                    // The user, server and path are committed before the password is stored
                    // separately in the account store, never in these preferences.
                    preferencesEditor.Commit();
                }
            }

            AccountStoreHelper.SetPasswordForUsername(this, _username.Text, _password.Text);
        }

        private void GetPreferences()
        {
            using (var preferences = this.ApplicationContext.GetSharedPreferences(SessionHelper.Login, FileCreationMode.Private))
            {
                _username.Text = preferences.GetString(SessionHelper.UserNameField, string.Empty);
                _servername.Text = preferences.GetString(SessionHelper.ServerNameField, string.Empty);
                // When no path was saved yet, the field shows DefaultPath.
                _path.Text = preferences.GetString(SessionHelper.PathField, DefaultPath);
            }
        }

        private void Initialize()
        {
            _username = FindViewById<EditText>(Resource.Id.userName);
            _password = FindViewById<EditText>(Resource.Id.password);
            _servername = FindViewById<EditText>(Resource.Id.serverName);

            // The title and version labels are filled only when a subclass has set AppName.
            if (!string.IsNullOrWhiteSpace(AppName))
            {
                FindViewById<TextView>(Resource.Id.AppTitle).Text = AppTitle;
                FindViewById<TextView>(Resource.Id.versionName).Text = GetString(Resource.String.Version) + " " + VersionName;
            }

            _path = FindViewById<EditText>(Resource.Id.webuiPath);
            _submit = FindViewById<Button>(Resource.Id.Go);
            _submit.Click += SubmitOnClick;

            GetPreferences();
            // Called here only to move focus to the first empty field; its result is ignored.
            Validate();
        }

        private void ShowError(string error)
        {
            Toast.MakeText(this, error, ToastLength.Short).Show();
        }
    }
}
