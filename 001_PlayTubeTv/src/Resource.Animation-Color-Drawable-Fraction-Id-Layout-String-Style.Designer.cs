#pragma warning disable 1591

namespace PlayTubeTv {
	
	
	public partial class Resource {
		
		public partial class Animation {
			
			// aapt resource value: 0x7f010000
			public const int abc_fade_in = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int abc_fade_out = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int anim_nav_enter = 2130771970;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f060000
			public const int cardview_dark = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int default_background = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int defaultcardimage_color = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int defaultcardimage_color2 = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int defaultFocusHighlightColor = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int defaultInfoRowsBackgroundColor = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int focus_color_card = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int gray_dark = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int grey_900 = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int ic_card_bg = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int liteGrayA = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int primary_card = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int secondary_video_card = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int white = 2131099661;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f0800ca
			public const int background_default = 2131230922;
			
			// aapt resource value: 0x7f0801e4
			public const int background_placeholder = 2131231204;
			
			// aapt resource value: 0x7f080000
			public const int icon = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int icon_dislike_line = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int icon_dislike_white_line = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int icon_like_line = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int icon_like_white_line = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int icon_logout = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int icon_mute = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int icon_speed = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int icon_verif_code = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int icon_voice = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int logo_banner = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int side_nav_bar = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int side_nav_opened = 2131230732;
		}
		
		public partial class Fraction {
			
			// aapt resource value: 0x7f0b0000
			public const int lb_browse_header_unselect_alpha = 2131427328;
			
			static Fraction() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Fraction() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a0000
			public const int adView = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int backgroundView = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int banner_container = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int btnAddto = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int btnChannel = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int btnDislike = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int btnLike = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int btnSkipVideoads = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int btnSpeed = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int btnVolume = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int button = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int channelImageview = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int channelname = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int CommentsRow = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int CommentsTitle = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int content_text = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int contentGridView = 2131361808;
			
			// aapt resource value: 0x7f0a0012
			public const int controlLayout = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int divider = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int eventLayout = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int exo_controller = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int exo_next = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int exo_pause = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int exo_play = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int exo_prev = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int exo_progress = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int exoplayerView = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int facebook_player = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int followersCount = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int gridView = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int Help_layout = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int Home_layout = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int image = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int imageAvatar = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int imageBackground = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int imageCover = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int infoCat = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int infoViews = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int iv_homeIcon = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int iv_libraryIcon = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int iv_moviesIcon = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int Iv_SearchIcon = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int iv_subscriptionsIcon = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int iv_trendingIcon = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int Library_layout = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int linear = 2131361838;
			
			// aapt resource value: 0x7f0a002f
			public const int loading = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int loadingProgressBar = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int Logout_layout = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int main_fragment_container = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int maindate = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int maindesc = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int mainicon = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int mainLayout = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int maintitle = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int Movies_layout = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int name = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int navigationFragment = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int navigationFragmentMain = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int right_fragment = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int SearchLayout = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int SkipAdLayout = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int Subscribe_button = 2131361855;
			
			// aapt resource value: 0x7f0a0040
			public const int Subscriptions_layout = 2131361856;
			
			// aapt resource value: 0x7f0a0041
			public const int tabLayout = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int text = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int textView3 = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int ThirdPartyFrameLayout = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int title = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int title_text = 2131361862;
			
			// aapt resource value: 0x7f0a0047
			public const int Titlefragment = 2131361863;
			
			// aapt resource value: 0x7f0a0049
			public const int titleTypeGrid = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int Trending_layout = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int tv_Help = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int tv_Home = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int tv_Library = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int tv_Logout = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int tv_Movies = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int tv_Search = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int tv_Subscriptions = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int tv_Trending = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int txt_name = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int videoListGrid = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int videoName = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int VideoRow = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int VideoTitle = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int videoTitle = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int viewtext = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int visitAdTextView = 2131361882;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0d0000
			public const int activity_playerAndroidX = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int cardview_options_layout = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int ChannelProfileLayout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int FragmentLibraryList = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int Layout_NavigationMenu = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int LibrarySampleView = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int Main_View = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int MainHome_Layout = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int Style1024_6 = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int Style_Channel_Cell = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int Style_IconSelector = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int TabbedMainLayout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int VideoDetailsLayout = 2131558412;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f110221
			public const int Lbl_ApiKeyNull = 2131821089;
			
			// aapt resource value: 0x7f110222
			public const int Lbl_Buy = 2131821090;
			
			// aapt resource value: 0x7f110223
			public const int Lbl_Channels = 2131821091;
			
			// aapt resource value: 0x7f110224
			public const int Lbl_Dialog_LogOut_Description = 2131821092;
			
			// aapt resource value: 0x7f110225
			public const int Lbl_Dialog_Verification_Code_Breadcrumb = 2131821093;
			
			// aapt resource value: 0x7f110226
			public const int Lbl_Dialog_Verification_Code_Description = 2131821094;
			
			// aapt resource value: 0x7f110227
			public const int Lbl_Dialog_Verification_Code_Title = 2131821095;
			
			// aapt resource value: 0x7f110228
			public const int Lbl_Disliked = 2131821096;
			
			// aapt resource value: 0x7f110229
			public const int Lbl_Invalid = 2131821097;
			
			// aapt resource value: 0x7f11022a
			public const int Lbl_Invalid_CityCode = 2131821098;
			
			// aapt resource value: 0x7f11022b
			public const int Lbl_InvalidToken = 2131821099;
			
			// aapt resource value: 0x7f11022c
			public const int Lbl_IsNotConnected = 2131821100;
			
			// aapt resource value: 0x7f11022d
			public const int Lbl_Must_be_member_to_display_cannel = 2131821101;
			
			// aapt resource value: 0x7f11022e
			public const int Lbl_New_Feature_Is_Under_Development = 2131821102;
			
			// aapt resource value: 0x7f11022f
			public const int Lbl_NotAvailable = 2131821103;
			
			// aapt resource value: 0x7f110230
			public const int Lbl_PlayerDuration = 2131821104;
			
			// aapt resource value: 0x7f110231
			public const int Lbl_PlayerDurationForward = 2131821105;
			
			// aapt resource value: 0x7f110232
			public const int Lbl_Please_select_a_payment_type = 2131821106;
			
			// aapt resource value: 0x7f110234
			public const int Lbl_Successfully_added = 2131821108;
			
			// aapt resource value: 0x7f110235
			public const int Lbl_UnLiked = 2131821109;
			
			// aapt resource value: 0x7f110236
			public const int Lbl_Verification_Code_error = 2131821110;
			
			// aapt resource value: 0x7f110237
			public const int Lbl_Watching = 2131821111;
			
			// aapt resource value: 0x7f110238
			public const int video_watch = 2131821112;
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f120000
			public const int MyTheme = 2131886080;
		}
	}
}
#pragma warning restore 1591
