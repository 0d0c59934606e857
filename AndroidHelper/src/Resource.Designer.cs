#pragma warning disable 1591

namespace AndroidHelper {
	
	
	/// <summary>Fallback class containing application and system resources</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public class Array {
			
			// aapt resource value: 0x7f060000
			public static int androidcolors = 2131099648;
			
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010003
			public static int ahBarColor = 2130771971;
			
			// aapt resource value: 0x7f01000b
			public static int ahBarLength = 2130771979;
			
			// aapt resource value: 0x7f01000a
			public static int ahBarWidth = 2130771978;
			
			// aapt resource value: 0x7f010008
			public static int ahCircleColor = 2130771976;
			
			// aapt resource value: 0x7f010007
			public static int ahDelayMillis = 2130771975;
			
			// aapt resource value: 0x7f010009
			public static int ahRadius = 2130771977;
			
			// aapt resource value: 0x7f010004
			public static int ahRimColor = 2130771972;
			
			// aapt resource value: 0x7f010005
			public static int ahRimWidth = 2130771973;
			
			// aapt resource value: 0x7f010006
			public static int ahSpinSpeed = 2130771974;
			
			// aapt resource value: 0x7f010000
			public static int ahText = 2130771968;
			
			// aapt resource value: 0x7f010001
			public static int ahTextColor = 2130771969;
			
			// aapt resource value: 0x7f010002
			public static int ahTextSize = 2130771970;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f050003
			public static int dark_grey = 2131034115;
			
			// aapt resource value: 0x7f050005
			public static int guardsman_red = 2131034117;
			
			// aapt resource value: 0x7f050001
			public static int light_blue = 2131034113;
			
			// aapt resource value: 0x7f050002
			public static int light_grey = 2131034114;
			
			// aapt resource value: 0x7f050000
			public static int logo_blue = 2131034112;
			
			// aapt resource value: 0x7f050004
			public static int pigeon_post_blue = 2131034116;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public static int btn_default_disabled = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int btn_default_disabled_focused = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int btn_default_focused = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int btn_default_normal = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int btn_default_pressed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int button_selector = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int edit_text_activated = 2130837510;
			
			// aapt resource value: 0x7f020007
			public static int edit_text_default = 2130837511;
			
			// aapt resource value: 0x7f020008
			public static int edit_text_disabled = 2130837512;
			
			// aapt resource value: 0x7f020009
			public static int edit_text_disabled_focused = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public static int edit_text_focused = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public static int edit_text_selector = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public static int ic_action_back = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public static int ic_action_settings = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public static int ic_action_warning = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public static int ic_close = 2130837519;
			
			// aapt resource value: 0x7f020010
			public static int ic_errorstatus = 2130837520;
			
			// aapt resource value: 0x7f020011
			public static int ic_logo = 2130837521;
			
			// aapt resource value: 0x7f020012
			public static int ic_successstatus = 2130837522;
			
			// aapt resource value: 0x7f020013
			public static int roundedbg = 2130837523;
			
			// aapt resource value: 0x7f020014
			public static int roundedbgdark = 2130837524;
			
			// aapt resource value: 0x7f020015
			public static int tab_selected = 2130837525;
			
			// aapt resource value: 0x7f020016
			public static int tab_selected_focused = 2130837526;
			
			// aapt resource value: 0x7f020017
			public static int tab_selected_pressed = 2130837527;
			
			// aapt resource value: 0x7f020018
			public static int tab_selector = 2130837528;
			
			// aapt resource value: 0x7f020019
			public static int tab_unselected = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public static int tab_unselected_focused = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public static int tab_unselected_pressed = 2130837531;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f080004
			public static int AppTitle = 2131230724;
			
			// aapt resource value: 0x7f080009
			public static int Go = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public static int LogoMain = 2131230730;
			
			// aapt resource value: 0x7f080002
			public static int loadingImage = 2131230722;
			
			// aapt resource value: 0x7f080000
			public static int loadingProgressBar = 2131230720;
			
			// aapt resource value: 0x7f080003
			public static int loadingProgressWheel = 2131230723;
			
			// aapt resource value: 0x7f080006
			public static int password = 2131230726;
			
			// aapt resource value: 0x7f080007
			public static int serverName = 2131230727;
			
			// aapt resource value: 0x7f080001
			public static int textViewStatus = 2131230721;
			
			// aapt resource value: 0x7f080005
			public static int userName = 2131230725;
			
			// aapt resource value: 0x7f08000b
			public static int versionName = 2131230731;
			
			// aapt resource value: 0x7f080008
			public static int webuiPath = 2131230728;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public static int loading = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int loadingimage = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int loadingprogress = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int Signin = 2130903043;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f04000d
			public static int AlarmManager = 2130968589;
			
			// aapt resource value: 0x7f040001
			public static int AppName = 2130968577;
			
			// aapt resource value: 0x7f040009
			public static int CommunicationError = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public static int DisconnectionMessage = 2130968586;
			
			// aapt resource value: 0x7f04000e
			public static int DoorControl = 2130968590;
			
			// aapt resource value: 0x7f040002
			public static int Error = 2130968578;
			
			// aapt resource value: 0x7f04000f
			public static int IdViewer = 2130968591;
			
			// aapt resource value: 0x7f04000c
			public static int MissingPermission = 2130968588;
			
			// aapt resource value: 0x7f040004
			public static int PasswordHint = 2130968580;
			
			// aapt resource value: 0x7f040006
			public static int PathHint = 2130968582;
			
			// aapt resource value: 0x7f040010
			public static int ReloginOnDisconnection = 2130968592;
			
			// aapt resource value: 0x7f040005
			public static int ServerHint = 2130968581;
			
			// aapt resource value: 0x7f040007
			public static int SignIn = 2130968583;
			
			// aapt resource value: 0x7f04000b
			public static int Unauthorized = 2130968587;
			
			// aapt resource value: 0x7f040003
			public static int UserNameHint = 2130968579;
			
			// aapt resource value: 0x7f040008
			public static int Version = 2130968584;
			
			// aapt resource value: 0x7f040000
			public static int library_name = 2130968576;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f070001
			public static int AppName = 2131165185;
			
			// aapt resource value: 0x7f070008
			public static int actionBarStyle = 2131165192;
			
			// aapt resource value: 0x7f070009
			public static int actionBarTabStyle = 2131165193;
			
			// aapt resource value: 0x7f070003
			public static int button = 2131165187;
			
			// aapt resource value: 0x7f07000b
			public static int buttonStyle = 2131165195;
			
			// aapt resource value: 0x7f070004
			public static int disconnectedMessageStyle = 2131165188;
			
			// aapt resource value: 0x7f07000a
			public static int editTextStyle = 2131165194;
			
			// aapt resource value: 0x7f070005
			public static int jalberio_android = 2131165189;
			
			// aapt resource value: 0x7f070007
			public static int jalberio_dialog = 2131165191;
			
			// aapt resource value: 0x7f070006
			public static int jalberio_dialogWindowTitle = 2131165190;
			
			// aapt resource value: 0x7f070000
			public static int logo = 2131165184;
			
			// aapt resource value: 0x7f070002
			public static int versionName = 2131165186;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			// aapt resource value: { 0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b }
			public static int[] ProgressWheel = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979};
			
			// aapt resource value: 3
			public static int ProgressWheel_ahBarColor = 3;
			
			// aapt resource value: 11
			public static int ProgressWheel_ahBarLength = 11;
			
			// aapt resource value: 10
			public static int ProgressWheel_ahBarWidth = 10;
			
			// aapt resource value: 8
			public static int ProgressWheel_ahCircleColor = 8;
			
			// aapt resource value: 7
			public static int ProgressWheel_ahDelayMillis = 7;
			
			// aapt resource value: 9
			public static int ProgressWheel_ahRadius = 9;
			
			// aapt resource value: 4
			public static int ProgressWheel_ahRimColor = 4;
			
			// aapt resource value: 5
			public static int ProgressWheel_ahRimWidth = 5;
			
			// aapt resource value: 6
			public static int ProgressWheel_ahSpinSpeed = 6;
			
			// aapt resource value: 0
			public static int ProgressWheel_ahText = 0;
			
			// aapt resource value: 1
			public static int ProgressWheel_ahTextColor = 1;
			
			// aapt resource value: 2
			public static int ProgressWheel_ahTextSize = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
