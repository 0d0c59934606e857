/*
 * Fills in this app's name, title, installed version and required permission before the inherited
 * sign-in screen starts, and on successful sign-in passes the signed-in client to the alarm list
 * screen and opens it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Utility;

namespace AlarmManager
{
    [Activity(MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SigninActivity : AndroidHelper.SigninActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            AppName = ApplicationName.AlarmManager;
            AppTitle = base.GetString(Resource.String.AppTitle);
            VersionName = PackageManager.GetPackageInfo(PackageName, 0).VersionName;
            MinimumPermission = "CanViewAlarmMonitor";
            // These values are set before the base OnCreate runs so they are already in place when
            // it does.
            base.OnCreate(bundle);
        }

        private void NavigateToAlarmList(IBuildingSecurityMobileClient buildingSecurityMobileClient)
        {
            // The client is handed over through a static member, not the intent, so it must be
            // assigned before StartActivity.
            AlarmListActivity.MobileClient = buildingSecurityMobileClient;
            var intent = new Intent(this, typeof(AlarmListActivity));
            StartActivity(intent);
        }

        public override void SuccesfulSigin(IBuildingSecurityMobileClient buildSecurityMobileClient)
        {
            NavigateToAlarmList(buildSecurityMobileClient);
        }
    }
}
