#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesigner("AlarmManager.Resource", IsApplication=true)]

namespace AlarmManager
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::AndroidHUD.Resource.Attribute.ahBarColor = global::AlarmManager.Resource.Attribute.ahBarColor;
			global::AndroidHUD.Resource.Attribute.ahBarLength = global::AlarmManager.Resource.Attribute.ahBarLength;
			global::AndroidHUD.Resource.Attribute.ahBarWidth = global::AlarmManager.Resource.Attribute.ahBarWidth;
			global::AndroidHUD.Resource.Attribute.ahCircleColor = global::AlarmManager.Resource.Attribute.ahCircleColor;
			global::AndroidHUD.Resource.Attribute.ahDelayMillis = global::AlarmManager.Resource.Attribute.ahDelayMillis;
			global::AndroidHUD.Resource.Attribute.ahRadius = global::AlarmManager.Resource.Attribute.ahRadius;
			global::AndroidHUD.Resource.Attribute.ahRimColor = global::AlarmManager.Resource.Attribute.ahRimColor;
			global::AndroidHUD.Resource.Attribute.ahRimWidth = global::AlarmManager.Resource.Attribute.ahRimWidth;
			global::AndroidHUD.Resource.Attribute.ahSpinSpeed = global::AlarmManager.Resource.Attribute.ahSpinSpeed;
			global::AndroidHUD.Resource.Attribute.ahText = global::AlarmManager.Resource.Attribute.ahText;
			global::AndroidHUD.Resource.Attribute.ahTextColor = global::AlarmManager.Resource.Attribute.ahTextColor;
			global::AndroidHUD.Resource.Attribute.ahTextSize = global::AlarmManager.Resource.Attribute.ahTextSize;
			global::AndroidHUD.Resource.Drawable.ic_errorstatus = global::AlarmManager.Resource.Drawable.ic_errorstatus;
			global::AndroidHUD.Resource.Drawable.ic_successstatus = global::AlarmManager.Resource.Drawable.ic_successstatus;
			global::AndroidHUD.Resource.Drawable.roundedbg = global::AlarmManager.Resource.Drawable.roundedbg;
			global::AndroidHUD.Resource.Drawable.roundedbgdark = global::AlarmManager.Resource.Drawable.roundedbgdark;
			global::AndroidHUD.Resource.Id.loadingImage = global::AlarmManager.Resource.Id.loadingImage;
			global::AndroidHUD.Resource.Id.loadingProgressBar = global::AlarmManager.Resource.Id.loadingProgressBar;
			global::AndroidHUD.Resource.Id.loadingProgressWheel = global::AlarmManager.Resource.Id.loadingProgressWheel;
			global::AndroidHUD.Resource.Id.textViewStatus = global::AlarmManager.Resource.Id.textViewStatus;
			global::AndroidHUD.Resource.Layout.loading = global::AlarmManager.Resource.Layout.loading;
			global::AndroidHUD.Resource.Layout.loadingimage = global::AlarmManager.Resource.Layout.loadingimage;
			global::AndroidHUD.Resource.Layout.loadingprogress = global::AlarmManager.Resource.Layout.loadingprogress;
			global::AndroidHUD.Resource.String.library_name = global::AlarmManager.Resource.String.library_name;
			global::AndroidHUD.Resource.Styleable.ProgressWheel = global::AlarmManager.Resource.Styleable.ProgressWheel;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarLength = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarLength;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahBarWidth = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahCircleColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahCircleColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahDelayMillis = global::AlarmManager.Resource.Styleable.ProgressWheel_ahDelayMillis;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRadius = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRadius;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRimColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahRimWidth = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRimWidth;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::AlarmManager.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahText = global::AlarmManager.Resource.Styleable.ProgressWheel_ahText;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahTextColor;
			global::AndroidHUD.Resource.Styleable.ProgressWheel_ahTextSize = global::AlarmManager.Resource.Styleable.ProgressWheel_ahTextSize;
			global::AndroidHelper.Resource.Array.androidcolors = global::AlarmManager.Resource.Array.androidcolors;
			global::AndroidHelper.Resource.Attribute.ahBarColor = global::AlarmManager.Resource.Attribute.ahBarColor;
			global::AndroidHelper.Resource.Attribute.ahBarLength = global::AlarmManager.Resource.Attribute.ahBarLength;
			global::AndroidHelper.Resource.Attribute.ahBarWidth = global::AlarmManager.Resource.Attribute.ahBarWidth;
			global::AndroidHelper.Resource.Attribute.ahCircleColor = global::AlarmManager.Resource.Attribute.ahCircleColor;
			global::AndroidHelper.Resource.Attribute.ahDelayMillis = global::AlarmManager.Resource.Attribute.ahDelayMillis;
			global::AndroidHelper.Resource.Attribute.ahRadius = global::AlarmManager.Resource.Attribute.ahRadius;
			global::AndroidHelper.Resource.Attribute.ahRimColor = global::AlarmManager.Resource.Attribute.ahRimColor;
			global::AndroidHelper.Resource.Attribute.ahRimWidth = global::AlarmManager.Resource.Attribute.ahRimWidth;
			global::AndroidHelper.Resource.Attribute.ahSpinSpeed = global::AlarmManager.Resource.Attribute.ahSpinSpeed;
			global::AndroidHelper.Resource.Attribute.ahText = global::AlarmManager.Resource.Attribute.ahText;
			global::AndroidHelper.Resource.Attribute.ahTextColor = global::AlarmManager.Resource.Attribute.ahTextColor;
			global::AndroidHelper.Resource.Attribute.ahTextSize = global::AlarmManager.Resource.Attribute.ahTextSize;
			global::AndroidHelper.Resource.Color.dark_grey = global::AlarmManager.Resource.Color.dark_grey;
			global::AndroidHelper.Resource.Color.guardsman_red = global::AlarmManager.Resource.Color.guardsman_red;
			global::AndroidHelper.Resource.Color.light_blue = global::AlarmManager.Resource.Color.light_blue;
			global::AndroidHelper.Resource.Color.light_grey = global::AlarmManager.Resource.Color.light_grey;
			global::AndroidHelper.Resource.Color.logo_blue = global::AlarmManager.Resource.Color.logo_blue;
			global::AndroidHelper.Resource.Color.pigeon_post_blue = global::AlarmManager.Resource.Color.pigeon_post_blue;
			global::AndroidHelper.Resource.Drawable.btn_default_disabled = global::AlarmManager.Resource.Drawable.btn_default_disabled;
			global::AndroidHelper.Resource.Drawable.btn_default_disabled_focused = global::AlarmManager.Resource.Drawable.btn_default_disabled_focused;
			global::AndroidHelper.Resource.Drawable.btn_default_focused = global::AlarmManager.Resource.Drawable.btn_default_focused;
			global::AndroidHelper.Resource.Drawable.btn_default_normal = global::AlarmManager.Resource.Drawable.btn_default_normal;
			global::AndroidHelper.Resource.Drawable.btn_default_pressed = global::AlarmManager.Resource.Drawable.btn_default_pressed;
			global::AndroidHelper.Resource.Drawable.button_selector = global::AlarmManager.Resource.Drawable.button_selector;
			global::AndroidHelper.Resource.Drawable.edit_text_activated = global::AlarmManager.Resource.Drawable.edit_text_activated;
			global::AndroidHelper.Resource.Drawable.edit_text_default = global::AlarmManager.Resource.Drawable.edit_text_default;
			global::AndroidHelper.Resource.Drawable.edit_text_disabled = global::AlarmManager.Resource.Drawable.edit_text_disabled;
			global::AndroidHelper.Resource.Drawable.edit_text_disabled_focused = global::AlarmManager.Resource.Drawable.edit_text_disabled_focused;
			global::AndroidHelper.Resource.Drawable.edit_text_focused = global::AlarmManager.Resource.Drawable.edit_text_focused;
			global::AndroidHelper.Resource.Drawable.edit_text_selector = global::AlarmManager.Resource.Drawable.edit_text_selector;
			global::AndroidHelper.Resource.Drawable.ic_action_back = global::AlarmManager.Resource.Drawable.ic_action_back;
			global::AndroidHelper.Resource.Drawable.ic_action_settings = global::AlarmManager.Resource.Drawable.ic_action_settings;
			global::AndroidHelper.Resource.Drawable.ic_action_warning = global::AlarmManager.Resource.Drawable.ic_action_warning;
			global::AndroidHelper.Resource.Drawable.ic_close = global::AlarmManager.Resource.Drawable.ic_close;
			global::AndroidHelper.Resource.Drawable.ic_errorstatus = global::AlarmManager.Resource.Drawable.ic_errorstatus;
			global::AndroidHelper.Resource.Drawable.ic_logo = global::AlarmManager.Resource.Drawable.ic_logo;
			global::AndroidHelper.Resource.Drawable.ic_successstatus = global::AlarmManager.Resource.Drawable.ic_successstatus;
			global::AndroidHelper.Resource.Drawable.roundedbg = global::AlarmManager.Resource.Drawable.roundedbg;
			global::AndroidHelper.Resource.Drawable.roundedbgdark = global::AlarmManager.Resource.Drawable.roundedbgdark;
			global::AndroidHelper.Resource.Drawable.tab_selected = global::AlarmManager.Resource.Drawable.tab_selected;
			global::AndroidHelper.Resource.Drawable.tab_selected_focused = global::AlarmManager.Resource.Drawable.tab_selected_focused;
			global::AndroidHelper.Resource.Drawable.tab_selected_pressed = global::AlarmManager.Resource.Drawable.tab_selected_pressed;
			global::AndroidHelper.Resource.Drawable.tab_selector = global::AlarmManager.Resource.Drawable.tab_selector;
			global::AndroidHelper.Resource.Drawable.tab_unselected = global::AlarmManager.Resource.Drawable.tab_unselected;
			global::AndroidHelper.Resource.Drawable.tab_unselected_focused = global::AlarmManager.Resource.Drawable.tab_unselected_focused;
			global::AndroidHelper.Resource.Drawable.tab_unselected_pressed = global::AlarmManager.Resource.Drawable.tab_unselected_pressed;
			global::AndroidHelper.Resource.Id.AppTitle = global::AlarmManager.Resource.Id.AppTitle;
			global::AndroidHelper.Resource.Id.Go = global::AlarmManager.Resource.Id.Go;
			global::AndroidHelper.Resource.Id.LogoMain = global::AlarmManager.Resource.Id.LogoMain;
			global::AndroidHelper.Resource.Id.loadingImage = global::AlarmManager.Resource.Id.loadingImage;
			global::AndroidHelper.Resource.Id.loadingProgressBar = global::AlarmManager.Resource.Id.loadingProgressBar;
			global::AndroidHelper.Resource.Id.loadingProgressWheel = global::AlarmManager.Resource.Id.loadingProgressWheel;
			global::AndroidHelper.Resource.Id.password = global::AlarmManager.Resource.Id.password;
			global::AndroidHelper.Resource.Id.serverName = global::AlarmManager.Resource.Id.serverName;
			global::AndroidHelper.Resource.Id.textViewStatus = global::AlarmManager.Resource.Id.textViewStatus;
			global::AndroidHelper.Resource.Id.userName = global::AlarmManager.Resource.Id.userName;
			global::AndroidHelper.Resource.Id.versionName = global::AlarmManager.Resource.Id.versionName;
			global::AndroidHelper.Resource.Id.webuiPath = global::AlarmManager.Resource.Id.webuiPath;
			global::AndroidHelper.Resource.Layout.loading = global::AlarmManager.Resource.Layout.loading;
			global::AndroidHelper.Resource.Layout.loadingimage = global::AlarmManager.Resource.Layout.loadingimage;
			global::AndroidHelper.Resource.Layout.loadingprogress = global::AlarmManager.Resource.Layout.loadingprogress;
			global::AndroidHelper.Resource.Layout.Signin = global::AlarmManager.Resource.Layout.Signin;
			global::AndroidHelper.Resource.String.AlarmManager = global::AlarmManager.Resource.String.AlarmManager;
			global::AndroidHelper.Resource.String.AppName = global::AlarmManager.Resource.String.AppName;
			global::AndroidHelper.Resource.String.CommunicationError = global::AlarmManager.Resource.String.CommunicationError;
			global::AndroidHelper.Resource.String.DisconnectionMessage = global::AlarmManager.Resource.String.DisconnectionMessage;
			global::AndroidHelper.Resource.String.DoorControl = global::AlarmManager.Resource.String.DoorControl;
			global::AndroidHelper.Resource.String.Error = global::AlarmManager.Resource.String.Error;
			global::AndroidHelper.Resource.String.IdViewer = global::AlarmManager.Resource.String.IdViewer;
			global::AndroidHelper.Resource.String.MissingPermission = global::AlarmManager.Resource.String.MissingPermission;
			global::AndroidHelper.Resource.String.PasswordHint = global::AlarmManager.Resource.String.PasswordHint;
			global::AndroidHelper.Resource.String.PathHint = global::AlarmManager.Resource.String.PathHint;
			global::AndroidHelper.Resource.String.ReloginOnDisconnection = global::AlarmManager.Resource.String.ReloginOnDisconnection;
			global::AndroidHelper.Resource.String.ServerHint = global::AlarmManager.Resource.String.ServerHint;
			global::AndroidHelper.Resource.String.SignIn = global::AlarmManager.Resource.String.SignIn;
			global::AndroidHelper.Resource.String.Unauthorized = global::AlarmManager.Resource.String.Unauthorized;
			global::AndroidHelper.Resource.String.UserNameHint = global::AlarmManager.Resource.String.UserNameHint;
			global::AndroidHelper.Resource.String.Version = global::AlarmManager.Resource.String.Version;
			global::AndroidHelper.Resource.String.library_name = global::AlarmManager.Resource.String.library_name;
			global::AndroidHelper.Resource.Style.AppName = global::AlarmManager.Resource.Style.AppName;
			global::AndroidHelper.Resource.Style.actionBarStyle = global::AlarmManager.Resource.Style.actionBarStyle;
			global::AndroidHelper.Resource.Style.actionBarTabStyle = global::AlarmManager.Resource.Style.actionBarTabStyle;
			global::AndroidHelper.Resource.Style.button = global::AlarmManager.Resource.Style.button;
			global::AndroidHelper.Resource.Style.buttonStyle = global::AlarmManager.Resource.Style.buttonStyle;
			global::AndroidHelper.Resource.Style.disconnectedMessageStyle = global::AlarmManager.Resource.Style.disconnectedMessageStyle;
			global::AndroidHelper.Resource.Style.editTextStyle = global::AlarmManager.Resource.Style.editTextStyle;
			global::AndroidHelper.Resource.Style.jalberio_android = global::AlarmManager.Resource.Style.jalberio_android;
			global::AndroidHelper.Resource.Style.jalberio_dialog = global::AlarmManager.Resource.Style.jalberio_dialog;
			global::AndroidHelper.Resource.Style.jalberio_dialogWindowTitle = global::AlarmManager.Resource.Style.jalberio_dialogWindowTitle;
			global::AndroidHelper.Resource.Style.logo = global::AlarmManager.Resource.Style.logo;
			global::AndroidHelper.Resource.Style.versionName = global::AlarmManager.Resource.Style.versionName;
			global::AndroidHelper.Resource.Styleable.ProgressWheel = global::AlarmManager.Resource.Styleable.ProgressWheel;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahBarColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarColor;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahBarLength = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarLength;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahBarWidth = global::AlarmManager.Resource.Styleable.ProgressWheel_ahBarWidth;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahCircleColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahCircleColor;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahDelayMillis = global::AlarmManager.Resource.Styleable.ProgressWheel_ahDelayMillis;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahRadius = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRadius;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahRimColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRimColor;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahRimWidth = global::AlarmManager.Resource.Styleable.ProgressWheel_ahRimWidth;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahSpinSpeed = global::AlarmManager.Resource.Styleable.ProgressWheel_ahSpinSpeed;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahText = global::AlarmManager.Resource.Styleable.ProgressWheel_ahText;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahTextColor = global::AlarmManager.Resource.Styleable.ProgressWheel_ahTextColor;
			global::AndroidHelper.Resource.Styleable.ProgressWheel_ahTextSize = global::AlarmManager.Resource.Styleable.ProgressWheel_ahTextSize;
		}
		
		public partial class Animation
		{
			
			public const int abc_fade_in = 2130968576;
			public const int abc_fade_out = 2130968577;
			public const int abc_slide_in_bottom = 2130968578;
			public const int abc_slide_in_top = 2130968579;
			public const int abc_slide_out_bottom = 2130968580;
			public const int abc_slide_out_top = 2130968581;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Array
		{
			
			public const int androidcolors = 2131492864;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public partial class Attribute
		{
			
			public const int actionBarDivider = 2130771983;
			public const int actionBarItemBackground = 2130771984;
			public const int actionBarSize = 2130771982;
			public const int actionBarSplitStyle = 2130771980;
			public const int actionBarStyle = 2130771979;
			public const int actionBarTabBarStyle = 2130771976;
			public const int actionBarTabStyle = 2130771975;
			public const int actionBarTabTextStyle = 2130771977;
			public const int actionBarWidgetTheme = 2130771981;
			public const int actionButtonStyle = 2130771990;
			public const int actionDropDownStyle = 2130772039;
			public const int actionLayout = 2130772046;
			public const int actionMenuTextAppearance = 2130771985;
			public const int actionMenuTextColor = 2130771986;
			public const int actionModeBackground = 2130772028;
			public const int actionModeCloseButtonStyle = 2130772027;
			public const int actionModeCloseDrawable = 2130772030;
			public const int actionModeCopyDrawable = 2130772032;
			public const int actionModeCutDrawable = 2130772031;
			public const int actionModeFindDrawable = 2130772036;
			public const int actionModePasteDrawable = 2130772033;
			public const int actionModePopupWindowStyle = 2130772038;
			public const int actionModeSelectAllDrawable = 2130772034;
			public const int actionModeShareDrawable = 2130772035;
			public const int actionModeSplitBackground = 2130772029;
			public const int actionModeStyle = 2130772026;
			public const int actionModeWebSearchDrawable = 2130772037;
			public const int actionOverflowButtonStyle = 2130771978;
			public const int actionProviderClass = 2130772048;
			public const int actionViewClass = 2130772047;
			public const int activityChooserViewStyle = 2130772076;
			public const int ahBarColor = 2130772081;
			public const int ahBarLength = 2130772089;
			public const int ahBarWidth = 2130772088;
			public const int ahCircleColor = 2130772086;
			public const int ahDelayMillis = 2130772085;
			public const int ahRadius = 2130772087;
			public const int ahRimColor = 2130772082;
			public const int ahRimWidth = 2130772083;
			public const int ahSpinSpeed = 2130772084;
			public const int ahText = 2130772078;
			public const int ahTextColor = 2130772079;
			public const int ahTextSize = 2130772080;
			public const int background = 2130772015;
			public const int backgroundSplit = 2130772017;
			public const int backgroundStacked = 2130772016;
			public const int buttonBarButtonStyle = 2130771992;
			public const int buttonBarStyle = 2130771991;
			public const int customNavigationLayout = 2130772018;
			public const int disableChildrenWhenDisabled = 2130772052;
			public const int displayOptions = 2130772008;
			public const int divider = 2130772014;
			public const int dividerHorizontal = 2130771995;
			public const int dividerPadding = 2130772054;
			public const int dividerVertical = 2130771994;
			public const int dropDownListViewStyle = 2130772001;
			public const int dropdownListPreferredItemHeight = 2130772040;
			public const int expandActivityOverflowButtonDrawable = 2130772075;
			public const int height = 2130772006;
			public const int homeAsUpIndicator = 2130771987;
			public const int homeLayout = 2130772019;
			public const int icon = 2130772012;
			public const int iconifiedByDefault = 2130772058;
			public const int indeterminateProgressStyle = 2130772021;
			public const int initialActivityCount = 2130772074;
			public const int isLightTheme = 2130772057;
			public const int itemPadding = 2130772023;
			public const int listChoiceBackgroundIndicator = 2130772044;
			public const int listPopupWindowStyle = 2130772002;
			public const int listPreferredItemHeight = 2130771996;
			public const int listPreferredItemHeightLarge = 2130771998;
			public const int listPreferredItemHeightSmall = 2130771997;
			public const int listPreferredItemPaddingLeft = 2130771999;
			public const int listPreferredItemPaddingRight = 2130772000;
			public const int logo = 2130772013;
			public const int navigationMode = 2130772007;
			public const int paddingEnd = 2130772025;
			public const int paddingStart = 2130772024;
			public const int panelMenuListTheme = 2130772043;
			public const int panelMenuListWidth = 2130772042;
			public const int popupMenuStyle = 2130772041;
			public const int popupPromptView = 2130772051;
			public const int progressBarPadding = 2130772022;
			public const int progressBarStyle = 2130772020;
			public const int prompt = 2130772049;
			public const int queryHint = 2130772059;
			public const int searchDropdownBackground = 2130772060;
			public const int searchResultListItemHeight = 2130772069;
			public const int searchViewAutoCompleteTextView = 2130772073;
			public const int searchViewCloseIcon = 2130772061;
			public const int searchViewEditQuery = 2130772065;
			public const int searchViewEditQueryBackground = 2130772066;
			public const int searchViewGoIcon = 2130772062;
			public const int searchViewSearchIcon = 2130772063;
			public const int searchViewTextField = 2130772067;
			public const int searchViewTextFieldRight = 2130772068;
			public const int searchViewVoiceIcon = 2130772064;
			public const int selectableItemBackground = 2130771993;
			public const int showAsAction = 2130772045;
			public const int showDividers = 2130772053;
			public const int spinnerDropDownItemStyle = 2130772056;
			public const int spinnerMode = 2130772050;
			public const int spinnerStyle = 2130772055;
			public const int subtitle = 2130772009;
			public const int subtitleTextStyle = 2130772011;
			public const int textAllCaps = 2130772077;
			public const int textAppearanceLargePopupMenu = 2130771988;
			public const int textAppearanceListItem = 2130772003;
			public const int textAppearanceListItemSmall = 2130772004;
			public const int textAppearanceSearchResultSubtitle = 2130772071;
			public const int textAppearanceSearchResultTitle = 2130772070;
			public const int textAppearanceSmallPopupMenu = 2130771989;
			public const int textColorSearchUrl = 2130772072;
			public const int title = 2130772005;
			public const int titleTextStyle = 2130772010;
			public const int windowActionBar = 2130771968;
			public const int windowActionBarOverlay = 2130771969;
			public const int windowFixedHeightMajor = 2130771974;
			public const int windowFixedHeightMinor = 2130771972;
			public const int windowFixedWidthMajor = 2130771971;
			public const int windowFixedWidthMinor = 2130771973;
			public const int windowSplitActionBar = 2130771970;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Boolean
		{
			
			public const int abc_action_bar_embed_tabs_pre_jb = 2131034112;
			public const int abc_action_bar_expanded_action_views_exclusive = 2131034113;
			public const int abc_config_actionMenuItemAllCaps = 2131034117;
			public const int abc_config_allowActionMenuItemTextWithIcon = 2131034116;
			public const int abc_config_showMenuShortcutsWhenKeyboardPresent = 2131034115;
			public const int abc_split_action_bar_is_narrow = 2131034114;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public partial class Color
		{
			
			public const int abc_search_url_text_holo = 2131099657;
			public const int abc_search_url_text_normal = 2131099648;
			public const int abc_search_url_text_pressed = 2131099650;
			public const int abc_search_url_text_selected = 2131099649;
			public const int black = 2131099658;
			public const int dark_grey = 2131099654;
			public const int grey = 2131099659;
			public const int guardsman_red = 2131099656;
			public const int light_blue = 2131099652;
			public const int light_grey = 2131099653;
			public const int logo_blue = 2131099651;
			public const int pigeon_post_blue = 2131099655;
			public const int red = 2131099660;
			public const int white = 2131099661;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			
			public const int abc_action_bar_default_height = 2131165186;
			public const int abc_action_bar_icon_vertical_padding = 2131165187;
			public const int abc_action_bar_progress_bar_size = 2131165194;
			public const int abc_action_bar_stacked_max_height = 2131165193;
			public const int abc_action_bar_stacked_tab_max_width = 2131165185;
			public const int abc_action_bar_subtitle_bottom_margin = 2131165191;
			public const int abc_action_bar_subtitle_text_size = 2131165189;
			public const int abc_action_bar_subtitle_top_margin = 2131165190;
			public const int abc_action_bar_title_text_size = 2131165188;
			public const int abc_action_button_min_width = 2131165192;
			public const int abc_config_prefDialogWidth = 2131165184;
			public const int abc_dropdownitem_icon_width = 2131165200;
			public const int abc_dropdownitem_text_padding_left = 2131165198;
			public const int abc_dropdownitem_text_padding_right = 2131165199;
			public const int abc_panel_menu_list_width = 2131165195;
			public const int abc_search_view_preferred_width = 2131165197;
			public const int abc_search_view_text_min_width = 2131165196;
			public const int dialog_fixed_height_major = 2131165203;
			public const int dialog_fixed_height_minor = 2131165204;
			public const int dialog_fixed_width_major = 2131165201;
			public const int dialog_fixed_width_minor = 2131165202;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			public const int abc_ab_bottom_solid_dark_holo = 2130837504;
			public const int abc_ab_bottom_solid_light_holo = 2130837505;
			public const int abc_ab_bottom_transparent_dark_holo = 2130837506;
			public const int abc_ab_bottom_transparent_light_holo = 2130837507;
			public const int abc_ab_share_pack_holo_dark = 2130837508;
			public const int abc_ab_share_pack_holo_light = 2130837509;
			public const int abc_ab_solid_dark_holo = 2130837510;
			public const int abc_ab_solid_light_holo = 2130837511;
			public const int abc_ab_stacked_solid_dark_holo = 2130837512;
			public const int abc_ab_stacked_solid_light_holo = 2130837513;
			public const int abc_ab_stacked_transparent_dark_holo = 2130837514;
			public const int abc_ab_stacked_transparent_light_holo = 2130837515;
			public const int abc_ab_transparent_dark_holo = 2130837516;
			public const int abc_ab_transparent_light_holo = 2130837517;
			public const int abc_cab_background_bottom_holo_dark = 2130837518;
			public const int abc_cab_background_bottom_holo_light = 2130837519;
			public const int abc_cab_background_top_holo_dark = 2130837520;
			public const int abc_cab_background_top_holo_light = 2130837521;
			public const int abc_ic_ab_back_holo_dark = 2130837522;
			public const int abc_ic_ab_back_holo_light = 2130837523;
			public const int abc_ic_cab_done_holo_dark = 2130837524;
			public const int abc_ic_cab_done_holo_light = 2130837525;
			public const int abc_ic_clear = 2130837526;
			public const int abc_ic_clear_disabled = 2130837527;
			public const int abc_ic_clear_holo_light = 2130837528;
			public const int abc_ic_clear_normal = 2130837529;
			public const int abc_ic_clear_search_api_disabled_holo_light = 2130837530;
			public const int abc_ic_clear_search_api_holo_light = 2130837531;
			public const int abc_ic_commit_search_api_holo_dark = 2130837532;
			public const int abc_ic_commit_search_api_holo_light = 2130837533;
			public const int abc_ic_go = 2130837534;
			public const int abc_ic_go_search_api_holo_light = 2130837535;
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837536;
			public const int abc_ic_menu_moreoverflow_normal_holo_light = 2130837537;
			public const int abc_ic_menu_share_holo_dark = 2130837538;
			public const int abc_ic_menu_share_holo_light = 2130837539;
			public const int abc_ic_search = 2130837540;
			public const int abc_ic_search_api_holo_light = 2130837541;
			public const int abc_ic_voice_search = 2130837542;
			public const int abc_ic_voice_search_api_holo_light = 2130837543;
			public const int abc_item_background_holo_dark = 2130837544;
			public const int abc_item_background_holo_light = 2130837545;
			public const int abc_list_divider_holo_dark = 2130837546;
			public const int abc_list_divider_holo_light = 2130837547;
			public const int abc_list_focused_holo = 2130837548;
			public const int abc_list_longpressed_holo = 2130837549;
			public const int abc_list_pressed_holo_dark = 2130837550;
			public const int abc_list_pressed_holo_light = 2130837551;
			public const int abc_list_selector_background_transition_holo_dark = 2130837552;
			public const int abc_list_selector_background_transition_holo_light = 2130837553;
			public const int abc_list_selector_disabled_holo_dark = 2130837554;
			public const int abc_list_selector_disabled_holo_light = 2130837555;
			public const int abc_list_selector_holo_dark = 2130837556;
			public const int abc_list_selector_holo_light = 2130837557;
			public const int abc_menu_dropdown_panel_holo_dark = 2130837558;
			public const int abc_menu_dropdown_panel_holo_light = 2130837559;
			public const int abc_menu_hardkey_panel_holo_dark = 2130837560;
			public const int abc_menu_hardkey_panel_holo_light = 2130837561;
			public const int abc_search_dropdown_dark = 2130837562;
			public const int abc_search_dropdown_light = 2130837563;
			public const int abc_spinner_ab_default_holo_dark = 2130837564;
			public const int abc_spinner_ab_default_holo_light = 2130837565;
			public const int abc_spinner_ab_disabled_holo_dark = 2130837566;
			public const int abc_spinner_ab_disabled_holo_light = 2130837567;
			public const int abc_spinner_ab_focused_holo_dark = 2130837568;
			public const int abc_spinner_ab_focused_holo_light = 2130837569;
			public const int abc_spinner_ab_holo_dark = 2130837570;
			public const int abc_spinner_ab_holo_light = 2130837571;
			public const int abc_spinner_ab_pressed_holo_dark = 2130837572;
			public const int abc_spinner_ab_pressed_holo_light = 2130837573;
			public const int abc_tab_indicator_ab_holo = 2130837574;
			public const int abc_tab_selected_focused_holo = 2130837575;
			public const int abc_tab_selected_holo = 2130837576;
			public const int abc_tab_selected_pressed_holo = 2130837577;
			public const int abc_tab_unselected_pressed_holo = 2130837578;
			public const int abc_textfield_search_default_holo_dark = 2130837579;
			public const int abc_textfield_search_default_holo_light = 2130837580;
			public const int abc_textfield_search_right_default_holo_dark = 2130837581;
			public const int abc_textfield_search_right_default_holo_light = 2130837582;
			public const int abc_textfield_search_right_selected_holo_dark = 2130837583;
			public const int abc_textfield_search_right_selected_holo_light = 2130837584;
			public const int abc_textfield_search_selected_holo_dark = 2130837585;
			public const int abc_textfield_search_selected_holo_light = 2130837586;
			public const int abc_textfield_searchview_holo_dark = 2130837587;
			public const int abc_textfield_searchview_holo_light = 2130837588;
			public const int abc_textfield_searchview_right_holo_dark = 2130837589;
			public const int abc_textfield_searchview_right_holo_light = 2130837590;
			public const int bell_blue_not_selected = 2130837633;
			public const int bell_grey_not_selected = 2130837634;
			public const int bell_pink_not_selected = 2130837635;
			public const int blue_filled_circle = 2130837636;
			public const int btn_default_disabled = 2130837591;
			public const int btn_default_disabled_focused = 2130837592;
			public const int btn_default_focused = 2130837593;
			public const int btn_default_normal = 2130837594;
			public const int btn_default_pressed = 2130837595;
			public const int button_selector = 2130837596;
			public const int circle = 2130837637;
			public const int edit_text_activated = 2130837597;
			public const int edit_text_default = 2130837598;
			public const int edit_text_disabled = 2130837599;
			public const int edit_text_disabled_focused = 2130837600;
			public const int edit_text_focused = 2130837601;
			public const int edit_text_selector = 2130837602;
			public const int grey_filled_circle = 2130837638;
			public const int ic_action_accept = 2130837603;
			public const int ic_action_back = 2130837604;
			public const int ic_action_new_event = 2130837605;
			public const int ic_action_overflow = 2130837606;
			public const int ic_action_reply = 2130837607;
			public const int ic_action_settings = 2130837608;
			public const int ic_action_warning = 2130837609;
			public const int ic_alarm_manager = 2130837610;
			public const int ic_check_blue = 2130837611;
			public const int ic_check_grey = 2130837612;
			public const int ic_check_white = 2130837613;
			public const int ic_close = 2130837614;
			public const int ic_errorstatus = 2130837615;
			public const int ic_launcher = 2130837616;
			public const int ic_logo = 2130837617;
			public const int ic_successstatus = 2130837618;
			public const int ic_transparent = 2130837619;
			public const int ic_transparent_bg = 2130837620;
			public const int pink_filled_circle = 2130837639;
			public const int roundedbg = 2130837621;
			public const int roundedbgdark = 2130837622;
			public const int RowButtonShape = 2130837623;
			public const int RowButtonShapeAckAble = 2130837624;
			public const int RowButtonShapeAckAlreadyDone = 2130837625;
			public const int tab_selected = 2130837626;
			public const int tab_selected_focused = 2130837627;
			public const int tab_selected_pressed = 2130837628;
			public const int tab_selector = 2130837629;
			public const int tab_unselected = 2130837630;
			public const int tab_unselected_focused = 2130837631;
			public const int tab_unselected_pressed = 2130837632;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			public const int AckAlarmDetailMenuItem = 2131296367;
			public const int AckAlarms = 2131296335;
			public const int AlarmDescription = 2131296368;
			public const int AlarmDetailAlarmDescriptionText = 2131296369;
			public const int AlarmDetailAlarmStateText = 2131296370;
			public const int AlarmDetailCategoryText = 2131296371;
			public const int AlarmDetailDateText = 2131296372;
			public const int AlarmDetailHistoryListView = 2131296373;
			public const int AlarmDetailPriorityIndicatorBottom = 2131296374;
			public const int AlarmDetailPriorityIndicatorTop = 2131296375;
			public const int AlarmDetailPriorityNumberText = 2131296376;
			public const int AlarmDetailSourceStateText = 2131296377;
			public const int AlarmHistoryDateTime = 2131296329;
			public const int AlarmHistoryList = 2131296318;
			public const int AlarmHistoryOperatorName = 2131296331;
			public const int AlarmHistoryReponse = 2131296333;
			public const int AlarmHistoryRow = 2131296328;
			public const int AlarmHistoryState = 2131296330;
			public const int AlarmHistoryStatus = 2131296332;
			public const int AlarmItem = 2131296378;
			public const int AlarmList = 2131296341;
			public const int AlarmMenuLogout = 2131296379;
			public const int AlarmRow = 2131296342;
			public const int AlarmSource = 2131296380;
			public const int AlarmStatus = 2131296381;
			public const int AlarmTime = 2131296382;
			public const int AppTitle = 2131296353;
			public const int CompAlarms = 2131296339;
			public const int CompleteAlarmDetailMenuItem = 2131296383;
			public const int DateTime = 2131296344;
			public const int Description = 2131296320;
			public const int DisconnectionLayout = 2131296317;
			public const int Go = 2131296358;
			public const int GroupControls = 2131296334;
			public const int LogoMain = 2131296359;
			public const int RespAlarms = 2131296337;
			public const int RespondAlarmDetailMenuItem = 2131296384;
			public const int SourceState = 2131296345;
			public const int ackAlarm = 2131296362;
			public const int action_bar = 2131296284;
			public const int action_bar_activity_content = 2131296257;
			public const int action_bar_container = 2131296283;
			public const int action_bar_overlay_layout = 2131296287;
			public const int action_bar_root = 2131296282;
			public const int action_bar_subtitle = 2131296291;
			public const int action_bar_title = 2131296290;
			public const int action_context_bar = 2131296285;
			public const int action_menu_divider = 2131296258;
			public const int action_menu_presenter = 2131296259;
			public const int action_mode_close_button = 2131296292;
			public const int action_search = 2131296385;
			public const int activity_chooser_view_content = 2131296293;
			public const int alarmCategory = 2131296326;
			public const int alarmDateTime = 2131296325;
			public const int alarmDetailContainer = 2131296319;
			public const int alarmDetailView = 2131296386;
			public const int alarmPriority = 2131296324;
			public const int alarmPriorityIndicator = 2131296323;
			public const int alarmPriorityIndicatorBottom = 2131296327;
			public const int alarmSourceState = 2131296322;
			public const int alarmStatus = 2131296321;
			public const int alarm_container = 2131296316;
			public const int alarm_list = 2131296387;
			public const int always = 2131296271;
			public const int beginning = 2131296278;
			public const int checkbox = 2131296301;
			public const int collapseActionView = 2131296272;
			public const int completeAlarm = 2131296364;
			public const int default_activity_button = 2131296296;
			public const int dialog = 2131296276;
			public const int disableHome = 2131296265;
			public const int disconnectionBar = 2131296388;
			public const int dropdown = 2131296277;
			public const int edit_query = 2131296304;
			public const int empty = 2131296361;
			public const int end = 2131296279;
			public const int expand_activities_button = 2131296294;
			public const int expanded_menu = 2131296300;
			public const int firstSeprator = 2131296336;
			public const int footer_ack_btn = 2131296389;
			public const int footer_complete_btn = 2131296390;
			public const int footer_respond_btn = 2131296391;
			public const int home = 2131296256;
			public const int homeAsUp = 2131296266;
			public const int icon = 2131296298;
			public const int ifRoom = 2131296273;
			public const int image = 2131296295;
			public const int imageSelector = 2131296343;
			public const int listMode = 2131296262;
			public const int listView = 2131296392;
			public const int list_item = 2131296297;
			public const int loadingImage = 2131296348;
			public const int loadingProgressBar = 2131296346;
			public const int loadingProgressWheel = 2131296349;
			public const int logout = 2131296366;
			public const int middle = 2131296280;
			public const int never = 2131296274;
			public const int none = 2131296281;
			public const int normal = 2131296263;
			public const int okButton = 2131296393;
			public const int password = 2131296355;
			public const int predefinedResponses = 2131296351;
			public const int progress_circular = 2131296260;
			public const int progress_horizontal = 2131296261;
			public const int radio = 2131296303;
			public const int respondAlarm = 2131296363;
			public const int responseSelected = 2131296352;
			public const int responseText = 2131296350;
			public const int search = 2131296365;
			public const int search_badge = 2131296306;
			public const int search_bar = 2131296305;
			public const int search_button = 2131296307;
			public const int search_close_btn = 2131296312;
			public const int search_edit_frame = 2131296308;
			public const int search_go_btn = 2131296314;
			public const int search_mag_icon = 2131296309;
			public const int search_plate = 2131296310;
			public const int search_src_text = 2131296311;
			public const int search_voice_btn = 2131296315;
			public const int secondSeprator = 2131296338;
			public const int serverName = 2131296356;
			public const int shortcut = 2131296302;
			public const int showCustom = 2131296267;
			public const int showHome = 2131296268;
			public const int showTitle = 2131296269;
			public const int split_action_bar = 2131296286;
			public const int submit_area = 2131296313;
			public const int swipeLayout = 2131296394;
			public const int swipeRefresh = 2131296340;
			public const int tabMode = 2131296264;
			public const int textViewAlarmTimestamp = 2131296395;
			public const int textViewOperatorName = 2131296396;
			public const int textViewResponse = 2131296397;
			public const int textViewState = 2131296398;
			public const int textViewStatus = 2131296347;
			public const int title = 2131296299;
			public const int top_action_bar = 2131296288;
			public const int up = 2131296289;
			public const int useLogo = 2131296270;
			public const int userName = 2131296354;
			public const int versionName = 2131296360;
			public const int webuiPath = 2131296357;
			public const int withText = 2131296275;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			public const int abc_max_action_buttons = 2131230720;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Layout
		{
			
			public const int abc_action_bar_decor = 2130903040;
			public const int abc_action_bar_decor_include = 2130903041;
			public const int abc_action_bar_decor_overlay = 2130903042;
			public const int abc_action_bar_home = 2130903043;
			public const int abc_action_bar_tab = 2130903044;
			public const int abc_action_bar_tabbar = 2130903045;
			public const int abc_action_bar_title_item = 2130903046;
			public const int abc_action_bar_view_list_nav_layout = 2130903047;
			public const int abc_action_menu_item_layout = 2130903048;
			public const int abc_action_menu_layout = 2130903049;
			public const int abc_action_mode_bar = 2130903050;
			public const int abc_action_mode_close_item = 2130903051;
			public const int abc_activity_chooser_view = 2130903052;
			public const int abc_activity_chooser_view_include = 2130903053;
			public const int abc_activity_chooser_view_list_item = 2130903054;
			public const int abc_expanded_menu_layout = 2130903055;
			public const int abc_list_menu_item_checkbox = 2130903056;
			public const int abc_list_menu_item_icon = 2130903057;
			public const int abc_list_menu_item_layout = 2130903058;
			public const int abc_list_menu_item_radio = 2130903059;
			public const int abc_popup_menu_item_layout = 2130903060;
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			public const int abc_search_view = 2130903062;
			public const int abc_simple_decor = 2130903063;
			public const int AlarmDetail = 2130903064;
			public const int AlarmHistoryRow = 2130903065;
			public const int AlarmList = 2130903066;
			public const int AlarmListDialogContent = 2130903074;
			public const int AlarmRow = 2130903067;
			public const int Alarms = 2130903075;
			public const int layoutAlarmHistoryListView = 2130903076;
			public const int ListViewItem = 2130903077;
			public const int loading = 2130903068;
			public const int loadingimage = 2130903069;
			public const int loadingprogress = 2130903070;
			public const int SelectResponseText = 2130903071;
			public const int Signin = 2130903072;
			public const int support_simple_spinner_dropdown_item = 2130903073;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Menu
		{
			
			public const int AlarmDetailMenu = 2131558400;
			public const int AlarmListMenu = 2131558401;
			public const int main_menu = 2131558402;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public partial class String
		{
			
			public const int Ack = 2131361831;
			public const int AckAll = 2131361834;
			public const int AddResponse = 2131361843;
			public const int AlarmDetail = 2131361841;
			public const int AlarmDetailErrorGettingAlarmDisplayOptions = 2131361854;
			public const int AlarmDetailErrorOnCompleteAlarms = 2131361855;
			public const int AlarmDetailErrorOnRespondingAlarms = 2131361856;
			public const int AlarmDetailErrorOnUpdateAlarms = 2131361857;
			public const int AlarmDetailErrorSubscribeForAlarms = 2131361858;
			public const int AlarmDetailTabLabel = 2131361859;
			public const int AlarmHistory = 2131361842;
			public const int AlarmHistoryTabLabel = 2131361860;
			public const int AlarmListUpdated = 2131361829;
			public const int AlarmManager = 2131361817;
			public const int AllTabText = 2131361826;
			public const int AppLauncherText = 2131361822;
			public const int AppName = 2131361805;
			public const int AppTitle = 2131361823;
			public const int Category = 2131361853;
			public const int CommunicationError = 2131361813;
			public const int Complete = 2131361833;
			public const int CompleteAll = 2131361836;
			public const int CriticalTabText = 2131361828;
			public const int DisconnectionMessage = 2131361814;
			public const int DoorControl = 2131361818;
			public const int Error = 2131361806;
			public const int FailedToFetchAlarmHistory = 2131361849;
			public const int FailedToFetchAlarmPriorities = 2131361848;
			public const int FailedToFetchAlarmPriority = 2131361847;
			public const int FailedToFetchAlarms = 2131361846;
			public const int FailedToSubscribeForAlarmUpdates = 2131361850;
			public const int GetAlarmHistoryEntryOperationFailTryAgainOrContactAdmin = 2131361861;
			public const int IdViewer = 2131361819;
			public const int MissingPermission = 2131361816;
			public const int Occurred = 2131361852;
			public const int Ok = 2131361825;
			public const int PasswordHint = 2131361808;
			public const int PathHint = 2131361810;
			public const int PendintTabText = 2131361827;
			public const int Priority = 2131361851;
			public const int ReloginOnDisconnection = 2131361820;
			public const int Respond = 2131361832;
			public const int RespondAll = 2131361835;
			public const int Search = 2131361830;
			public const int SelectResponseText = 2131361840;
			public const int ServerHint = 2131361809;
			public const int SignIn = 2131361811;
			public const int SignOut = 2131361824;
			public const int State = 2131361845;
			public const int Status = 2131361844;
			public const int Unauthorized = 2131361815;
			public const int UnableToAcknowledge = 2131361837;
			public const int UnableToComplete = 2131361838;
			public const int UnableToRespond = 2131361839;
			public const int UserNameHint = 2131361807;
			public const int Version = 2131361812;
			public const int abc_action_bar_home_description = 2131361793;
			public const int abc_action_bar_up_description = 2131361794;
			public const int abc_action_menu_overflow_description = 2131361795;
			public const int abc_action_mode_done = 2131361792;
			public const int abc_activity_chooser_view_see_all = 2131361802;
			public const int abc_activitychooserview_choose_application = 2131361801;
			public const int abc_searchview_description_clear = 2131361798;
			public const int abc_searchview_description_query = 2131361797;
			public const int abc_searchview_description_search = 2131361796;
			public const int abc_searchview_description_submit = 2131361799;
			public const int abc_searchview_description_voice = 2131361800;
			public const int abc_shareactionprovider_share_with = 2131361804;
			public const int abc_shareactionprovider_share_with_application = 2131361803;
			public const int ack_all_alarm_button = 2131361862;
			public const int ack_selected_alarm_button = 2131361863;
			public const int all_alarms = 2131361864;
			public const int complete_all_alarm_button = 2131361865;
			public const int complete_selected_alarm_button = 2131361866;
			public const int critical_alarms = 2131361867;
			public const int library_name = 2131361821;
			public const int pending_alarms = 2131361868;
			public const int respond_all_alarm_button = 2131361869;
			public const int respond_selected_alarm_button = 2131361870;
			public const int server_connection_problems_with_action = 2131361871;
			public const int server_connection_problems_with_action_ack = 2131361872;
			public const int server_connection_problems_with_action_resp = 2131361873;
			public const int server_connection_problems_with_update = 2131361874;
			public const int title_select_response = 2131361875;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			public const int AppName = 2131427468;
			public const int ResponseDialogStyle = 2131427479;
			public const int TextAppearance_AppCompat_Base_CompactMenu_Dialog = 2131427427;
			public const int TextAppearance_AppCompat_Base_SearchResult = 2131427437;
			public const int TextAppearance_AppCompat_Base_SearchResult_Subtitle = 2131427439;
			public const int TextAppearance_AppCompat_Base_SearchResult_Title = 2131427438;
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Large = 2131427433;
			public const int TextAppearance_AppCompat_Base_Widget_PopupMenu_Small = 2131427434;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult = 2131427440;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Subtitle = 2131427442;
			public const int TextAppearance_AppCompat_Light_Base_SearchResult_Title = 2131427441;
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Large = 2131427435;
			public const int TextAppearance_AppCompat_Light_Base_Widget_PopupMenu_Small = 2131427436;
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131427381;
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131427380;
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131427376;
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131427377;
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131427379;
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131427378;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131427354;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131427334;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131427336;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131427333;
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131427335;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131427358;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131427360;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131427357;
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131427359;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Menu = 2131427412;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle = 2131427414;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Subtitle_Inverse = 2131427416;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title = 2131427413;
			public const int TextAppearance_AppCompat_Widget_Base_ActionBar_Title_Inverse = 2131427415;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle = 2131427409;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Subtitle_Inverse = 2131427411;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title = 2131427408;
			public const int TextAppearance_AppCompat_Widget_Base_ActionMode_Title_Inverse = 2131427410;
			public const int TextAppearance_AppCompat_Widget_Base_DropDownItem = 2131427425;
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131427361;
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131427374;
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131427375;
			public const int TextAppearance_Widget_AppCompat_Base_ExpandedMenu_Item = 2131427426;
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131427368;
			public const int Theme_AppCompat = 2131427447;
			public const int Theme_AppCompat_Base_CompactMenu = 2131427459;
			public const int Theme_AppCompat_Base_CompactMenu_Dialog = 2131427460;
			public const int Theme_AppCompat_CompactMenu = 2131427452;
			public const int Theme_AppCompat_CompactMenu_Dialog = 2131427453;
			public const int Theme_AppCompat_DialogWhenLarge = 2131427450;
			public const int Theme_AppCompat_Light = 2131427448;
			public const int Theme_AppCompat_Light_DarkActionBar = 2131427449;
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131427451;
			public const int Theme_Base = 2131427454;
			public const int Theme_Base_AppCompat = 2131427456;
			public const int Theme_Base_AppCompat_Dialog_FixedSize = 2131427463;
			public const int Theme_Base_AppCompat_Dialog_Light_FixedSize = 2131427464;
			public const int Theme_Base_AppCompat_DialogWhenLarge = 2131427461;
			public const int Theme_Base_AppCompat_DialogWhenLarge_Base = 2131427465;
			public const int Theme_Base_AppCompat_Light = 2131427457;
			public const int Theme_Base_AppCompat_Light_DarkActionBar = 2131427458;
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge = 2131427462;
			public const int Theme_Base_AppCompat_Light_DialogWhenLarge_Base = 2131427466;
			public const int Theme_Base_Light = 2131427455;
			public const int Widget_AppCompat_ActionBar = 2131427328;
			public const int Widget_AppCompat_ActionBar_Solid = 2131427330;
			public const int Widget_AppCompat_ActionBar_TabBar = 2131427345;
			public const int Widget_AppCompat_ActionBar_TabText = 2131427351;
			public const int Widget_AppCompat_ActionBar_TabView = 2131427348;
			public const int Widget_AppCompat_ActionButton = 2131427339;
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131427341;
			public const int Widget_AppCompat_ActionButton_Overflow = 2131427343;
			public const int Widget_AppCompat_ActionMode = 2131427355;
			public const int Widget_AppCompat_ActivityChooserView = 2131427384;
			public const int Widget_AppCompat_AutoCompleteTextView = 2131427382;
			public const int Widget_AppCompat_Base_ActionBar = 2131427386;
			public const int Widget_AppCompat_Base_ActionBar_Solid = 2131427388;
			public const int Widget_AppCompat_Base_ActionBar_TabBar = 2131427397;
			public const int Widget_AppCompat_Base_ActionBar_TabText = 2131427403;
			public const int Widget_AppCompat_Base_ActionBar_TabView = 2131427400;
			public const int Widget_AppCompat_Base_ActionButton = 2131427391;
			public const int Widget_AppCompat_Base_ActionButton_CloseMode = 2131427393;
			public const int Widget_AppCompat_Base_ActionButton_Overflow = 2131427395;
			public const int Widget_AppCompat_Base_ActionMode = 2131427406;
			public const int Widget_AppCompat_Base_ActivityChooserView = 2131427445;
			public const int Widget_AppCompat_Base_AutoCompleteTextView = 2131427443;
			public const int Widget_AppCompat_Base_DropDownItem_Spinner = 2131427421;
			public const int Widget_AppCompat_Base_ListPopupWindow = 2131427429;
			public const int Widget_AppCompat_Base_ListView_DropDown = 2131427423;
			public const int Widget_AppCompat_Base_ListView_Menu = 2131427428;
			public const int Widget_AppCompat_Base_PopupMenu = 2131427431;
			public const int Widget_AppCompat_Base_ProgressBar = 2131427418;
			public const int Widget_AppCompat_Base_ProgressBar_Horizontal = 2131427417;
			public const int Widget_AppCompat_Base_Spinner = 2131427419;
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131427364;
			public const int Widget_AppCompat_Light_ActionBar = 2131427329;
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131427331;
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131427332;
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131427346;
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131427347;
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131427352;
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131427353;
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131427349;
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131427350;
			public const int Widget_AppCompat_Light_ActionButton = 2131427340;
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131427342;
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131427344;
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131427356;
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131427385;
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131427383;
			public const int Widget_AppCompat_Light_Base_ActionBar = 2131427387;
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid = 2131427389;
			public const int Widget_AppCompat_Light_Base_ActionBar_Solid_Inverse = 2131427390;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar = 2131427398;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabBar_Inverse = 2131427399;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText = 2131427404;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabText_Inverse = 2131427405;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView = 2131427401;
			public const int Widget_AppCompat_Light_Base_ActionBar_TabView_Inverse = 2131427402;
			public const int Widget_AppCompat_Light_Base_ActionButton = 2131427392;
			public const int Widget_AppCompat_Light_Base_ActionButton_CloseMode = 2131427394;
			public const int Widget_AppCompat_Light_Base_ActionButton_Overflow = 2131427396;
			public const int Widget_AppCompat_Light_Base_ActionMode_Inverse = 2131427407;
			public const int Widget_AppCompat_Light_Base_ActivityChooserView = 2131427446;
			public const int Widget_AppCompat_Light_Base_AutoCompleteTextView = 2131427444;
			public const int Widget_AppCompat_Light_Base_DropDownItem_Spinner = 2131427422;
			public const int Widget_AppCompat_Light_Base_ListPopupWindow = 2131427430;
			public const int Widget_AppCompat_Light_Base_ListView_DropDown = 2131427424;
			public const int Widget_AppCompat_Light_Base_PopupMenu = 2131427432;
			public const int Widget_AppCompat_Light_Base_Spinner = 2131427420;
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131427365;
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131427370;
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131427367;
			public const int Widget_AppCompat_Light_PopupMenu = 2131427372;
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131427363;
			public const int Widget_AppCompat_ListPopupWindow = 2131427369;
			public const int Widget_AppCompat_ListView_DropDown = 2131427366;
			public const int Widget_AppCompat_ListView_Menu = 2131427373;
			public const int Widget_AppCompat_PopupMenu = 2131427371;
			public const int Widget_AppCompat_ProgressBar = 2131427338;
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131427337;
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131427362;
			public const int actionBarStyle = 2131427475;
			public const int actionBarTabStyle = 2131427476;
			public const int button = 2131427470;
			public const int buttonStyle = 2131427478;
			public const int disconnectedMessageStyle = 2131427471;
			public const int editTextStyle = 2131427477;
			public const int jalberio_android = 2131427472;
			public const int jalberio_dialog = 2131427474;
			public const int jalberio_dialogWindowTitle = 2131427473;
			public const int logo = 2131427467;
			public const int versionName = 2131427469;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			public static int[] ActionBar = new int[] {
					2130772005,
					2130772006,
					2130772007,
					2130772008,
					2130772009,
					2130772010,
					2130772011,
					2130772012,
					2130772013,
					2130772014,
					2130772015,
					2130772016,
					2130772017,
					2130772018,
					2130772019,
					2130772020,
					2130772021,
					2130772022,
					2130772023};
			
			public const int ActionBar_background = 10;
			public const int ActionBar_backgroundSplit = 12;
			public const int ActionBar_backgroundStacked = 11;
			public const int ActionBar_customNavigationLayout = 13;
			public const int ActionBar_displayOptions = 3;
			public const int ActionBar_divider = 9;
			public const int ActionBar_height = 1;
			public const int ActionBar_homeLayout = 14;
			public const int ActionBar_icon = 7;
			public const int ActionBar_indeterminateProgressStyle = 16;
			public const int ActionBar_itemPadding = 18;
			public const int ActionBar_logo = 8;
			public const int ActionBar_navigationMode = 2;
			public const int ActionBar_progressBarPadding = 17;
			public const int ActionBar_progressBarStyle = 15;
			public const int ActionBar_subtitle = 4;
			public const int ActionBar_subtitleTextStyle = 6;
			public const int ActionBar_title = 0;
			public const int ActionBar_titleTextStyle = 5;
			
			public static int[] ActionBarLayout = new int[] {
					16842931};
			
			public const int ActionBarLayout_android_layout_gravity = 0;
			
			public static int[] ActionBarWindow = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974};
			
			public const int ActionBarWindow_windowActionBar = 0;
			public const int ActionBarWindow_windowActionBarOverlay = 1;
			public const int ActionBarWindow_windowFixedHeightMajor = 6;
			public const int ActionBarWindow_windowFixedHeightMinor = 4;
			public const int ActionBarWindow_windowFixedWidthMajor = 3;
			public const int ActionBarWindow_windowFixedWidthMinor = 5;
			public const int ActionBarWindow_windowSplitActionBar = 2;
			
			public static int[] ActionMenuItemView = new int[] {
					16843071};
			
			public const int ActionMenuItemView_android_minWidth = 0;
			
			public static int[] ActionMenuView;
			
			public static int[] ActionMode = new int[] {
					2130772006,
					2130772010,
					2130772011,
					2130772015,
					2130772017};
			
			public const int ActionMode_background = 3;
			public const int ActionMode_backgroundSplit = 4;
			public const int ActionMode_height = 0;
			public const int ActionMode_subtitleTextStyle = 2;
			public const int ActionMode_titleTextStyle = 1;
			
			public static int[] ActivityChooserView = new int[] {
					2130772074,
					2130772075};
			
			public const int ActivityChooserView_expandActivityOverflowButtonDrawable = 1;
			public const int ActivityChooserView_initialActivityCount = 0;
			
			public static int[] CompatTextView = new int[] {
					2130772077};
			
			public const int CompatTextView_textAllCaps = 0;
			
			public static int[] LinearLayoutICS = new int[] {
					2130772014,
					2130772053,
					2130772054};
			
			public const int LinearLayoutICS_divider = 0;
			public const int LinearLayoutICS_dividerPadding = 2;
			public const int LinearLayoutICS_showDividers = 1;
			
			public static int[] MenuGroup = new int[] {
					16842766,
					16842960,
					16843156,
					16843230,
					16843231,
					16843232};
			
			public const int MenuGroup_android_checkableBehavior = 5;
			public const int MenuGroup_android_enabled = 0;
			public const int MenuGroup_android_id = 1;
			public const int MenuGroup_android_menuCategory = 3;
			public const int MenuGroup_android_orderInCategory = 4;
			public const int MenuGroup_android_visible = 2;
			
			public static int[] MenuItem = new int[] {
					16842754,
					16842766,
					16842960,
					16843014,
					16843156,
					16843230,
					16843231,
					16843233,
					16843234,
					16843235,
					16843236,
					16843237,
					16843375,
					2130772045,
					2130772046,
					2130772047,
					2130772048};
			
			public const int MenuItem_actionLayout = 14;
			public const int MenuItem_actionProviderClass = 16;
			public const int MenuItem_actionViewClass = 15;
			public const int MenuItem_android_alphabeticShortcut = 9;
			public const int MenuItem_android_checkable = 11;
			public const int MenuItem_android_checked = 3;
			public const int MenuItem_android_enabled = 1;
			public const int MenuItem_android_icon = 0;
			public const int MenuItem_android_id = 2;
			public const int MenuItem_android_menuCategory = 5;
			public const int MenuItem_android_numericShortcut = 10;
			public const int MenuItem_android_onClick = 12;
			public const int MenuItem_android_orderInCategory = 6;
			public const int MenuItem_android_title = 7;
			public const int MenuItem_android_titleCondensed = 8;
			public const int MenuItem_android_visible = 4;
			public const int MenuItem_showAsAction = 13;
			
			public static int[] MenuView = new int[] {
					16842926,
					16843052,
					16843053,
					16843054,
					16843055,
					16843056,
					16843057,
					18219093};
			
			public const int MenuView_android_headerBackground = 4;
			public const int MenuView_android_horizontalDivider = 2;
			public const int MenuView_android_itemBackground = 5;
			public const int MenuView_android_itemIconDisabledAlpha = 6;
			public const int MenuView_android_itemTextAppearance = 1;
			public const int MenuView_android_preserveIconSpacing = 7;
			public const int MenuView_android_verticalDivider = 3;
			public const int MenuView_android_windowAnimationStyle = 0;
			
			public static int[] ProgressWheel = new int[] {
					2130772078,
					2130772079,
					2130772080,
					2130772081,
					2130772082,
					2130772083,
					2130772084,
					2130772085,
					2130772086,
					2130772087,
					2130772088,
					2130772089};
			
			public const int ProgressWheel_ahBarColor = 3;
			public const int ProgressWheel_ahBarLength = 11;
			public const int ProgressWheel_ahBarWidth = 10;
			public const int ProgressWheel_ahCircleColor = 8;
			public const int ProgressWheel_ahDelayMillis = 7;
			public const int ProgressWheel_ahRadius = 9;
			public const int ProgressWheel_ahRimColor = 4;
			public const int ProgressWheel_ahRimWidth = 5;
			public const int ProgressWheel_ahSpinSpeed = 6;
			public const int ProgressWheel_ahText = 0;
			public const int ProgressWheel_ahTextColor = 1;
			public const int ProgressWheel_ahTextSize = 2;
			
			public static int[] SearchView = new int[] {
					16843039,
					16843296,
					16843364,
					2130772058,
					2130772059};
			
			public const int SearchView_android_imeOptions = 2;
			public const int SearchView_android_inputType = 1;
			public const int SearchView_android_maxWidth = 0;
			public const int SearchView_iconifiedByDefault = 3;
			public const int SearchView_queryHint = 4;
			
			public static int[] Spinner = new int[] {
					16842927,
					16843125,
					16843126,
					16843362,
					16843436,
					16843437,
					2130772049,
					2130772050,
					2130772051,
					2130772052};
			
			public const int Spinner_android_dropDownHorizontalOffset = 4;
			public const int Spinner_android_dropDownSelector = 1;
			public const int Spinner_android_dropDownVerticalOffset = 5;
			public const int Spinner_android_dropDownWidth = 3;
			public const int Spinner_android_gravity = 0;
			public const int Spinner_android_popupBackground = 2;
			public const int Spinner_disableChildrenWhenDisabled = 9;
			public const int Spinner_popupPromptView = 8;
			public const int Spinner_prompt = 6;
			public const int Spinner_spinnerMode = 7;
			
			public static int[] Theme = new int[] {
					2130772039,
					2130772040,
					2130772041,
					2130772042,
					2130772043,
					2130772044};
			
			public const int Theme_actionDropDownStyle = 0;
			public const int Theme_dropdownListPreferredItemHeight = 1;
			public const int Theme_listChoiceBackgroundIndicator = 5;
			public const int Theme_panelMenuListTheme = 4;
			public const int Theme_panelMenuListWidth = 3;
			public const int Theme_popupMenuStyle = 2;
			
			public static int[] View = new int[] {
					16842970,
					2130772024,
					2130772025};
			
			public const int View_android_focusable = 0;
			public const int View_paddingEnd = 2;
			public const int View_paddingStart = 1;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
