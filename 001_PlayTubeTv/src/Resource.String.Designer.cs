#pragma warning disable 1591

namespace PlayTubeTv {
	
	
	/// <summary>Aapt-generated class containing resource identifiers.</summary>
	public partial class Resource {
		
		public partial class String {
			
			// aapt resource value: 0x7f1400a7
			public const int abc_action_bar_home_description = 2131820711;

			// aapt resource value: 0x7f1400a8
			public const int abc_action_bar_up_description = 2131820712;

			// aapt resource value: 0x7f1400a9
			public const int abc_action_menu_overflow_description = 2131820713;

			// aapt resource value: 0x7f1400aa
			public const int abc_action_mode_done = 2131820714;

			// aapt resource value: 0x7f1400ac
			public const int abc_activitychooserview_choose_application = 2131820716;

			// aapt resource value: 0x7f1400ab
			public const int abc_activity_chooser_view_see_all = 2131820715;

			// aapt resource value: 0x7f1400ad
			public const int abc_capital_off = 2131820717;

			// aapt resource value: 0x7f1400ae
			public const int abc_capital_on = 2131820718;

			// aapt resource value: 0x7f1400af
			public const int abc_menu_alt_shortcut_label = 2131820719;

			// aapt resource value: 0x7f1400b0
			public const int abc_menu_ctrl_shortcut_label = 2131820720;

			// aapt resource value: 0x7f1400b1
			public const int abc_menu_delete_shortcut_label = 2131820721;

			// aapt resource value: 0x7f1400b2
			public const int abc_menu_enter_shortcut_label = 2131820722;

			// aapt resource value: 0x7f1400b3
			public const int abc_menu_function_shortcut_label = 2131820723;

			// aapt resource value: 0x7f1400b4
			public const int abc_menu_meta_shortcut_label = 2131820724;

			// aapt resource value: 0x7f1400b5
			public const int abc_menu_shift_shortcut_label = 2131820725;

			// aapt resource value: 0x7f1400b6
			public const int abc_menu_space_shortcut_label = 2131820726;

			// aapt resource value: 0x7f1400b7
			public const int abc_menu_sym_shortcut_label = 2131820727;

			// aapt resource value: 0x7f1400b8
			public const int abc_prepend_shortcut_label = 2131820728;

			// aapt resource value: 0x7f1400ba
			public const int abc_searchview_description_clear = 2131820730;

			// aapt resource value: 0x7f1400bb
			public const int abc_searchview_description_query = 2131820731;

			// aapt resource value: 0x7f1400bc
			public const int abc_searchview_description_search = 2131820732;

			// aapt resource value: 0x7f1400bd
			public const int abc_searchview_description_submit = 2131820733;

			// aapt resource value: 0x7f1400be
			public const int abc_searchview_description_voice = 2131820734;

			// aapt resource value: 0x7f1400b9
			public const int abc_search_hint = 2131820729;

			// aapt resource value: 0x7f1400bf
			public const int abc_shareactionprovider_share_with = 2131820735;

			// aapt resource value: 0x7f1400c0
			public const int abc_shareactionprovider_share_with_application = 2131820736;

			// aapt resource value: 0x7f1400c1
			public const int abc_toolbar_collapse_description = 2131820737;

			// aapt resource value: 0x7f1400c3
			public const int admob_app_id = 2131820739;

			// aapt resource value: 0x7f1400c2
			public const int ad_attribution = 2131820738;

			// aapt resource value: 0x7f1400c4
			public const int androidx_startup = 2131820740;

			// aapt resource value: 0x7f1400c6
			public const int appbar_scrolling_view_behavior = 2131820742;

			// aapt resource value: 0x7f140000
			public const int ApplicationUrlWeb = 2131820544;

			// aapt resource value: 0x7f1400c5
			public const int app_name = 2131820741;

			// aapt resource value: 0x7f1400c7
			public const int banner_ad_unit_id = 2131820743;

			// aapt resource value: 0x7f1400c8
			public const int banner_multiple_ad_sizes_id = 2131820744;

			// aapt resource value: 0x7f1400ca
			public const int bottomsheet_action_expand_halfway = 2131820746;

			// aapt resource value: 0x7f1400c9
			public const int bottom_sheet_behavior = 2131820745;

			// aapt resource value: 0x7f1400cb
			public const int cast_ad_label = 2131820747;

			// aapt resource value: 0x7f1400cc
			public const int cast_casting_to_device = 2131820748;

			// aapt resource value: 0x7f1400cd
			public const int cast_closed_captions = 2131820749;

			// aapt resource value: 0x7f1400ce
			public const int cast_closed_captions_unavailable = 2131820750;

			// aapt resource value: 0x7f1400cf
			public const int cast_connecting_to_device = 2131820751;

			// aapt resource value: 0x7f1400d0
			public const int cast_disconnect = 2131820752;

			// aapt resource value: 0x7f1400d1
			public const int cast_expanded_controller_ad_image_description = 2131820753;

			// aapt resource value: 0x7f1400d2
			public const int cast_expanded_controller_ad_in_progress = 2131820754;

			// aapt resource value: 0x7f1400d3
			public const int cast_expanded_controller_background_image = 2131820755;

			// aapt resource value: 0x7f1400d4
			public const int cast_expanded_controller_live_head_description = 2131820756;

			// aapt resource value: 0x7f1400d5
			public const int cast_expanded_controller_live_stream_indicator = 2131820757;

			// aapt resource value: 0x7f1400d6
			public const int cast_expanded_controller_loading = 2131820758;

			// aapt resource value: 0x7f1400d7
			public const int cast_expanded_controller_skip_ad_label = 2131820759;

			// aapt resource value: 0x7f1400d8
			public const int cast_expanded_controller_skip_ad_text = 2131820760;

			// aapt resource value: 0x7f1400d9
			public const int cast_forward = 2131820761;

			// aapt resource value: 0x7f1400da
			public const int cast_forward_10 = 2131820762;

			// aapt resource value: 0x7f1400db
			public const int cast_forward_30 = 2131820763;

			// aapt resource value: 0x7f1400dc
			public const int cast_intro_overlay_button_text = 2131820764;

			// aapt resource value: 0x7f1400dd
			public const int cast_invalid_stream_duration_text = 2131820765;

			// aapt resource value: 0x7f1400de
			public const int cast_invalid_stream_position_text = 2131820766;

			// aapt resource value: 0x7f1400df
			public const int cast_live_label = 2131820767;

			// aapt resource value: 0x7f1400e0
			public const int cast_mute = 2131820768;

			// aapt resource value: 0x7f1400e1
			public const int cast_notification_connected_message = 2131820769;

			// aapt resource value: 0x7f1400e2
			public const int cast_notification_connecting_message = 2131820770;

			// aapt resource value: 0x7f1400e3
			public const int cast_notification_default_channel_name = 2131820771;

			// aapt resource value: 0x7f1400e4
			public const int cast_notification_disconnect = 2131820772;

			// aapt resource value: 0x7f1400e5
			public const int cast_pause = 2131820773;

			// aapt resource value: 0x7f1400e6
			public const int cast_play = 2131820774;

			// aapt resource value: 0x7f1400e7
			public const int cast_rewind = 2131820775;

			// aapt resource value: 0x7f1400e8
			public const int cast_rewind_10 = 2131820776;

			// aapt resource value: 0x7f1400e9
			public const int cast_rewind_30 = 2131820777;

			// aapt resource value: 0x7f1400ea
			public const int cast_seek_bar = 2131820778;

			// aapt resource value: 0x7f1400eb
			public const int cast_skip_next = 2131820779;

			// aapt resource value: 0x7f1400ec
			public const int cast_skip_prev = 2131820780;

			// aapt resource value: 0x7f1400ed
			public const int cast_stop = 2131820781;

			// aapt resource value: 0x7f1400ee
			public const int cast_stop_live_stream = 2131820782;

			// aapt resource value: 0x7f1400ef
			public const int cast_tracks_chooser_dialog_audio = 2131820783;

			// aapt resource value: 0x7f1400f0
			public const int cast_tracks_chooser_dialog_cancel = 2131820784;

			// aapt resource value: 0x7f1400f1
			public const int cast_tracks_chooser_dialog_closed_captions = 2131820785;

			// aapt resource value: 0x7f1400f2
			public const int cast_tracks_chooser_dialog_default_track_name = 2131820786;

			// aapt resource value: 0x7f1400f3
			public const int cast_tracks_chooser_dialog_none = 2131820787;

			// aapt resource value: 0x7f1400f4
			public const int cast_tracks_chooser_dialog_ok = 2131820788;

			// aapt resource value: 0x7f1400f5
			public const int cast_tracks_chooser_dialog_subtitles = 2131820789;

			// aapt resource value: 0x7f1400f6
			public const int cast_unmute = 2131820790;

			// aapt resource value: 0x7f1400f7
			public const int character_counter_content_description = 2131820791;

			// aapt resource value: 0x7f1400f8
			public const int character_counter_overflowed_content_description = 2131820792;

			// aapt resource value: 0x7f1400f9
			public const int character_counter_pattern = 2131820793;

			// aapt resource value: 0x7f1400fa
			public const int chip_text = 2131820794;

			// aapt resource value: 0x7f1400fb
			public const int clear_text_end_icon_content_description = 2131820795;

			// aapt resource value: 0x7f140113
			public const int common_google_play_services_enable_button = 2131820819;

			// aapt resource value: 0x7f140114
			public const int common_google_play_services_enable_text = 2131820820;

			// aapt resource value: 0x7f140115
			public const int common_google_play_services_enable_title = 2131820821;

			// aapt resource value: 0x7f140116
			public const int common_google_play_services_install_button = 2131820822;

			// aapt resource value: 0x7f140117
			public const int common_google_play_services_install_text = 2131820823;

			// aapt resource value: 0x7f140118
			public const int common_google_play_services_install_title = 2131820824;

			// aapt resource value: 0x7f140119
			public const int common_google_play_services_notification_channel_name = 2131820825;

			// aapt resource value: 0x7f14011a
			public const int common_google_play_services_notification_ticker = 2131820826;

			// aapt resource value: 0x7f14011b
			public const int common_google_play_services_unknown_issue = 2131820827;

			// aapt resource value: 0x7f14011c
			public const int common_google_play_services_unsupported_text = 2131820828;

			// aapt resource value: 0x7f14011d
			public const int common_google_play_services_update_button = 2131820829;

			// aapt resource value: 0x7f14011e
			public const int common_google_play_services_update_text = 2131820830;

			// aapt resource value: 0x7f14011f
			public const int common_google_play_services_update_title = 2131820831;

			// aapt resource value: 0x7f140120
			public const int common_google_play_services_updating_text = 2131820832;

			// aapt resource value: 0x7f140121
			public const int common_google_play_services_wear_update_text = 2131820833;

			// aapt resource value: 0x7f140122
			public const int common_open_on_phone = 2131820834;

			// aapt resource value: 0x7f140123
			public const int common_signin_button_text = 2131820835;

			// aapt resource value: 0x7f140124
			public const int common_signin_button_text_long = 2131820836;

			// aapt resource value: 0x7f1400fc
			public const int com_facebook_device_auth_instructions = 2131820796;

			// aapt resource value: 0x7f1400fd
			public const int com_facebook_image_download_unknown_error = 2131820797;

			// aapt resource value: 0x7f1400fe
			public const int com_facebook_internet_permission_error_message = 2131820798;

			// aapt resource value: 0x7f1400ff
			public const int com_facebook_internet_permission_error_title = 2131820799;

			// aapt resource value: 0x7f140100
			public const int com_facebook_like_button_liked = 2131820800;

			// aapt resource value: 0x7f140101
			public const int com_facebook_like_button_not_liked = 2131820801;

			// aapt resource value: 0x7f140102
			public const int com_facebook_loading = 2131820802;

			// aapt resource value: 0x7f140103
			public const int com_facebook_loginview_cancel_action = 2131820803;

			// aapt resource value: 0x7f140109
			public const int com_facebook_loginview_logged_in_as = 2131820809;

			// aapt resource value: 0x7f14010a
			public const int com_facebook_loginview_logged_in_using_facebook = 2131820810;

			// aapt resource value: 0x7f140104
			public const int com_facebook_loginview_log_in_button = 2131820804;

			// aapt resource value: 0x7f140105
			public const int com_facebook_loginview_log_in_button_continue = 2131820805;

			// aapt resource value: 0x7f140106
			public const int com_facebook_loginview_log_in_button_long = 2131820806;

			// aapt resource value: 0x7f140107
			public const int com_facebook_loginview_log_out_action = 2131820807;

			// aapt resource value: 0x7f140108
			public const int com_facebook_loginview_log_out_button = 2131820808;

			// aapt resource value: 0x7f14010b
			public const int com_facebook_send_button_text = 2131820811;

			// aapt resource value: 0x7f14010c
			public const int com_facebook_share_button_text = 2131820812;

			// aapt resource value: 0x7f14010d
			public const int com_facebook_smart_device_instructions = 2131820813;

			// aapt resource value: 0x7f14010e
			public const int com_facebook_smart_device_instructions_or = 2131820814;

			// aapt resource value: 0x7f14010f
			public const int com_facebook_smart_login_confirmation_cancel = 2131820815;

			// aapt resource value: 0x7f140110
			public const int com_facebook_smart_login_confirmation_continue_as = 2131820816;

			// aapt resource value: 0x7f140111
			public const int com_facebook_smart_login_confirmation_title = 2131820817;

			// aapt resource value: 0x7f140112
			public const int com_facebook_tooltip_default = 2131820818;

			// aapt resource value: 0x7f140125
			public const int copy = 2131820837;

			// aapt resource value: 0x7f140126
			public const int copy_toast_msg = 2131820838;

			// aapt resource value: 0x7f140127
			public const int default_web_client_id = 2131820839;

			// aapt resource value: 0x7f140128
			public const int error_icon_content_description = 2131820840;

			// aapt resource value: 0x7f140129
			public const int exo_controls_fastforward_description = 2131820841;

			// aapt resource value: 0x7f14012a
			public const int exo_controls_fullscreen_description = 2131820842;

			// aapt resource value: 0x7f14012b
			public const int exo_controls_hide = 2131820843;

			// aapt resource value: 0x7f14012c
			public const int exo_controls_next_description = 2131820844;

			// aapt resource value: 0x7f14012d
			public const int exo_controls_pause_description = 2131820845;

			// aapt resource value: 0x7f14012e
			public const int exo_controls_play_description = 2131820846;

			// aapt resource value: 0x7f14012f
			public const int exo_controls_previous_description = 2131820847;

			// aapt resource value: 0x7f140130
			public const int exo_controls_repeat_all_description = 2131820848;

			// aapt resource value: 0x7f140131
			public const int exo_controls_repeat_off_description = 2131820849;

			// aapt resource value: 0x7f140132
			public const int exo_controls_repeat_one_description = 2131820850;

			// aapt resource value: 0x7f140133
			public const int exo_controls_rewind_description = 2131820851;

			// aapt resource value: 0x7f140134
			public const int exo_controls_show = 2131820852;

			// aapt resource value: 0x7f140135
			public const int exo_controls_shuffle_off_description = 2131820853;

			// aapt resource value: 0x7f140136
			public const int exo_controls_shuffle_on_description = 2131820854;

			// aapt resource value: 0x7f140137
			public const int exo_controls_stop_description = 2131820855;

			// aapt resource value: 0x7f140138
			public const int exo_controls_vr_description = 2131820856;

			// aapt resource value: 0x7f140139
			public const int exo_download_completed = 2131820857;

			// aapt resource value: 0x7f14013a
			public const int exo_download_description = 2131820858;

			// aapt resource value: 0x7f14013b
			public const int exo_download_downloading = 2131820859;

			// aapt resource value: 0x7f14013c
			public const int exo_download_failed = 2131820860;

			// aapt resource value: 0x7f14013d
			public const int exo_download_notification_channel_name = 2131820861;

			// aapt resource value: 0x7f14013e
			public const int exo_download_removing = 2131820862;

			// aapt resource value: 0x7f14013f
			public const int exo_item_list = 2131820863;

			// aapt resource value: 0x7f140140
			public const int exo_media_action_repeat_all_description = 2131820864;

			// aapt resource value: 0x7f140141
			public const int exo_media_action_repeat_off_description = 2131820865;

			// aapt resource value: 0x7f140142
			public const int exo_media_action_repeat_one_description = 2131820866;

			// aapt resource value: 0x7f140143
			public const int exo_track_bitrate = 2131820867;

			// aapt resource value: 0x7f140144
			public const int exo_track_mono = 2131820868;

			// aapt resource value: 0x7f140145
			public const int exo_track_resolution = 2131820869;

			// aapt resource value: 0x7f140146
			public const int exo_track_role_alternate = 2131820870;

			// aapt resource value: 0x7f140147
			public const int exo_track_role_closed_captions = 2131820871;

			// aapt resource value: 0x7f140148
			public const int exo_track_role_commentary = 2131820872;

			// aapt resource value: 0x7f140149
			public const int exo_track_role_supplementary = 2131820873;

			// aapt resource value: 0x7f14014a
			public const int exo_track_selection_auto = 2131820874;

			// aapt resource value: 0x7f14014b
			public const int exo_track_selection_none = 2131820875;

			// aapt resource value: 0x7f14014c
			public const int exo_track_selection_title_audio = 2131820876;

			// aapt resource value: 0x7f14014d
			public const int exo_track_selection_title_text = 2131820877;

			// aapt resource value: 0x7f14014e
			public const int exo_track_selection_title_video = 2131820878;

			// aapt resource value: 0x7f14014f
			public const int exo_track_stereo = 2131820879;

			// aapt resource value: 0x7f140150
			public const int exo_track_surround = 2131820880;

			// aapt resource value: 0x7f140151
			public const int exo_track_surround_5_point_1 = 2131820881;

			// aapt resource value: 0x7f140152
			public const int exo_track_surround_7_point_1 = 2131820882;

			// aapt resource value: 0x7f140153
			public const int exo_track_unknown = 2131820883;

			// aapt resource value: 0x7f140154
			public const int expand_button_title = 2131820884;

			// aapt resource value: 0x7f140155
			public const int exposed_dropdown_menu_content_description = 2131820885;

			// aapt resource value: 0x7f140156
			public const int fab_transformation_scrim_behavior = 2131820886;

			// aapt resource value: 0x7f140157
			public const int fab_transformation_sheet_behavior = 2131820887;

			// aapt resource value: 0x7f140158
			public const int facebook_app_id = 2131820888;

			// aapt resource value: 0x7f140159
			public const int fallback_menu_item_copy_link = 2131820889;

			// aapt resource value: 0x7f14015a
			public const int fallback_menu_item_open_in_browser = 2131820890;

			// aapt resource value: 0x7f14015b
			public const int fallback_menu_item_share_link = 2131820891;

			// aapt resource value: 0x7f14015c
			public const int fb_login_protocol_scheme = 2131820892;

			// aapt resource value: 0x7f14015d
			public const int fcm_fallback_notification_channel_label = 2131820893;

			// aapt resource value: 0x7f14015e
			public const int gcm_defaultSenderId = 2131820894;

			// aapt resource value: 0x7f14015f
			public const int gcm_fallback_notification_channel_label = 2131820895;

			// aapt resource value: 0x7f140160
			public const int google_api_key = 2131820896;

			// aapt resource value: 0x7f140161
			public const int google_app_id = 2131820897;

			// aapt resource value: 0x7f140162
			public const int google_crash_reporting_api_key = 2131820898;

			// aapt resource value: 0x7f140163
			public const int google_key = 2131820899;

			// aapt resource value: 0x7f140164
			public const int google_storage_bucket = 2131820900;

			// aapt resource value: 0x7f140165
			public const int hello = 2131820901;

			// aapt resource value: 0x7f140166
			public const int hide_bottom_view_on_scroll_behavior = 2131820902;

			// aapt resource value: 0x7f140167
			public const int icon_content_description = 2131820903;

			// aapt resource value: 0x7f140168
			public const int icon_desc = 2131820904;

			// aapt resource value: 0x7f140169
			public const int image_desc = 2131820905;

			// aapt resource value: 0x7f14016a
			public const int item_view_role_description = 2131820906;

			// aapt resource value: 0x7f14016b
			public const int label = 2131820907;

			// aapt resource value: 0x7f140095
			public const int Lbl_about = 2131820693;

			// aapt resource value: 0x7f140001
			public const int Lbl_About_App = 2131820545;

			// aapt resource value: 0x7f140096
			public const int Lbl_about_hour = 2131820694;

			// aapt resource value: 0x7f140097
			public const int Lbl_about_minute = 2131820695;

			// aapt resource value: 0x7f140098
			public const int Lbl_about_month = 2131820696;

			// aapt resource value: 0x7f140099
			public const int Lbl_about_year = 2131820697;

			// aapt resource value: 0x7f140002
			public const int Lbl_ActivateYourDevice = 2131820546;

			// aapt resource value: 0x7f140003
			public const int Lbl_ActivateYourDevice_Des = 2131820547;

			// aapt resource value: 0x7f140004
			public const int Lbl_AddCode = 2131820548;

			// aapt resource value: 0x7f140006
			public const int Lbl_AddedToWatchLater = 2131820550;

			// aapt resource value: 0x7f140005
			public const int Lbl_AddTo = 2131820549;

			// aapt resource value: 0x7f140007
			public const int Lbl_Addto_playlist = 2131820551;

			// aapt resource value: 0x7f140008
			public const int Lbl_Addto_watchlater = 2131820552;

			// aapt resource value: 0x7f140009
			public const int Lbl_AgeRestricted = 2131820553;

			// aapt resource value: 0x7f14000a
			public const int Lbl_AgeRestriction = 2131820554;

			// aapt resource value: 0x7f14000b
			public const int Lbl_AgeRestrictionText0 = 2131820555;

			// aapt resource value: 0x7f14000c
			public const int Lbl_AgeRestrictionText1 = 2131820556;

			// aapt resource value: 0x7f14000d
			public const int Lbl_All = 2131820557;

			// aapt resource value: 0x7f14000e
			public const int Lbl_Apply = 2131820558;

			// aapt resource value: 0x7f14000f
			public const int Lbl_Ask_logout = 2131820559;

			// aapt resource value: 0x7f140010
			public const int Lbl_Cancel = 2131820560;

			// aapt resource value: 0x7f140011
			public const int Lbl_Categories = 2131820561;

			// aapt resource value: 0x7f140012
			public const int Lbl_Changed = 2131820562;

			// aapt resource value: 0x7f140013
			public const int Lbl_ChannelIsPaid = 2131820563;

			// aapt resource value: 0x7f140014
			public const int Lbl_Channel_Removed_successfully = 2131820564;

			// aapt resource value: 0x7f140015
			public const int Lbl_CheckYourInternetConnection = 2131820565;

			// aapt resource value: 0x7f140016
			public const int Lbl_Closed_App = 2131820566;

			// aapt resource value: 0x7f140017
			public const int Lbl_CodeNotCorrect = 2131820567;

			// aapt resource value: 0x7f140018
			public const int Lbl_Comment = 2131820568;

			// aapt resource value: 0x7f140019
			public const int Lbl_Comments = 2131820569;

			// aapt resource value: 0x7f14001a
			public const int Lbl_Continue = 2131820570;

			// aapt resource value: 0x7f14001b
			public const int Lbl_ContinueWithGoogle = 2131820571;

			// aapt resource value: 0x7f14001c
			public const int Lbl_Copy = 2131820572;

			// aapt resource value: 0x7f14001d
			public const int Lbl_Created_successfully_playlist = 2131820573;

			// aapt resource value: 0x7f14001e
			public const int Lbl_Crop = 2131820574;

			// aapt resource value: 0x7f14001f
			public const int Lbl_CutDays = 2131820575;

			// aapt resource value: 0x7f140020
			public const int Lbl_CutHours = 2131820576;

			// aapt resource value: 0x7f140021
			public const int Lbl_CutMinutes = 2131820577;

			// aapt resource value: 0x7f140022
			public const int Lbl_CutMonth = 2131820578;

			// aapt resource value: 0x7f140023
			public const int Lbl_CutSeconds = 2131820579;

			// aapt resource value: 0x7f140024
			public const int Lbl_CutYear = 2131820580;

			// aapt resource value: 0x7f14009a
			public const int Lbl_days = 2131820698;

			// aapt resource value: 0x7f140025
			public const int Lbl_Delete = 2131820581;

			// aapt resource value: 0x7f140026
			public const int Lbl_Deleted = 2131820582;

			// aapt resource value: 0x7f140027
			public const int Lbl_Done = 2131820583;

			// aapt resource value: 0x7f140028
			public const int Lbl_Edit = 2131820584;

			// aapt resource value: 0x7f140029
			public const int Lbl_Email = 2131820585;

			// aapt resource value: 0x7f14002a
			public const int Lbl_EmailNotFound = 2131820586;

			// aapt resource value: 0x7f14002b
			public const int Lbl_Empty = 2131820587;

			// aapt resource value: 0x7f14002c
			public const int Lbl_EnterCode = 2131820588;

			// aapt resource value: 0x7f14002d
			public const int Lbl_Error = 2131820589;

			// aapt resource value: 0x7f14002e
			public const int Lbl_ErrorBackward = 2131820590;

			// aapt resource value: 0x7f14002f
			public const int Lbl_ErrorForward = 2131820591;

			// aapt resource value: 0x7f140030
			public const int Lbl_Error_Login = 2131820592;

			// aapt resource value: 0x7f140031
			public const int Lbl_Error_Register_password = 2131820593;

			// aapt resource value: 0x7f140032
			public const int Lbl_Exit = 2131820594;

			// aapt resource value: 0x7f140033
			public const int Lbl_FavoriteVideo = 2131820595;

			// aapt resource value: 0x7f140034
			public const int Lbl_FeaturedVideo = 2131820596;

			// aapt resource value: 0x7f140035
			public const int Lbl_Forgot_your_password = 2131820597;

			// aapt resource value: 0x7f140036
			public const int Lbl_GEORestricted = 2131820598;

			// aapt resource value: 0x7f140037
			public const int Lbl_GetHelp = 2131820599;

			// aapt resource value: 0x7f140038
			public const int Lbl_HasNotAnyInfo = 2131820600;

			// aapt resource value: 0x7f140039
			public const int Lbl_Help = 2131820601;

			// aapt resource value: 0x7f14003a
			public const int Lbl_Home = 2131820602;

			// aapt resource value: 0x7f14009b
			public const int Lbl_hours = 2131820699;

			// aapt resource value: 0x7f14003b
			public const int Lbl_Image_changed_successfully = 2131820603;

			// aapt resource value: 0x7f14003c
			public const int Lbl_IsEmailValid = 2131820604;

			// aapt resource value: 0x7f14009c
			public const int Lbl_justNow = 2131820700;

			// aapt resource value: 0x7f14003d
			public const int Lbl_LatestVideo = 2131820605;

			// aapt resource value: 0x7f14003e
			public const int Lbl_Lets_get_started = 2131820606;

			// aapt resource value: 0x7f14003f
			public const int Lbl_Library = 2131820607;

			// aapt resource value: 0x7f140040
			public const int Lbl_Liked = 2131820608;

			// aapt resource value: 0x7f140041
			public const int Lbl_LikedVideos = 2131820609;

			// aapt resource value: 0x7f140042
			public const int Lbl_Loading = 2131820610;

			// aapt resource value: 0x7f140043
			public const int Lbl_Login = 2131820611;

			// aapt resource value: 0x7f140044
			public const int Lbl_Logout = 2131820612;

			// aapt resource value: 0x7f14009d
			public const int Lbl_minutes = 2131820701;

			// aapt resource value: 0x7f14009e
			public const int Lbl_month = 2131820702;

			// aapt resource value: 0x7f140045
			public const int Lbl_Movies = 2131820613;

			// aapt resource value: 0x7f140046
			public const int Lbl_NextVideo = 2131820614;

			// aapt resource value: 0x7f140047
			public const int Lbl_No = 2131820615;

			// aapt resource value: 0x7f140048
			public const int Lbl_Ok = 2131820616;

			// aapt resource value: 0x7f140049
			public const int Lbl_OrContinueWith = 2131820617;

			// aapt resource value: 0x7f14004a
			public const int Lbl_Paid = 2131820618;

			// aapt resource value: 0x7f14004b
			public const int Lbl_Paid_videos = 2131820619;

			// aapt resource value: 0x7f14004c
			public const int Lbl_Password = 2131820620;

			// aapt resource value: 0x7f14004d
			public const int Lbl_PasswordSent = 2131820621;

			// aapt resource value: 0x7f14004e
			public const int Lbl_Permission_is_denied = 2131820622;

			// aapt resource value: 0x7f14004f
			public const int Lbl_PlayLists = 2131820623;

			// aapt resource value: 0x7f140050
			public const int Lbl_PlayLists_Videos = 2131820624;

			// aapt resource value: 0x7f140051
			public const int Lbl_Please_confirm_your_password = 2131820625;

			// aapt resource value: 0x7f140052
			public const int Lbl_Please_enter_your_data = 2131820626;

			// aapt resource value: 0x7f140053
			public const int Lbl_Publish = 2131820627;

			// aapt resource value: 0x7f140054
			public const int Lbl_Purchase = 2131820628;

			// aapt resource value: 0x7f14009f
			public const int Lbl_purchaseVideo = 2131820703;

			// aapt resource value: 0x7f140055
			public const int Lbl_Quality = 2131820629;

			// aapt resource value: 0x7f140056
			public const int Lbl_ReadLess = 2131820630;

			// aapt resource value: 0x7f140057
			public const int Lbl_ReadMore = 2131820631;

			// aapt resource value: 0x7f1400a0
			public const int Lbl_received_your_report = 2131820704;

			// aapt resource value: 0x7f140058
			public const int Lbl_RecentlyWatched = 2131820632;

			// aapt resource value: 0x7f140059
			public const int Lbl_Register = 2131820633;

			// aapt resource value: 0x7f14005d
			public const int Lbl_RemovedFromWatchLater = 2131820637;

			// aapt resource value: 0x7f14005a
			public const int Lbl_RemoveFromWatchLater = 2131820634;

			// aapt resource value: 0x7f14005b
			public const int Lbl_Remove_Video_Liked = 2131820635;

			// aapt resource value: 0x7f14005c
			public const int Lbl_Remove_Video_UnLiked = 2131820636;

			// aapt resource value: 0x7f14005e
			public const int Lbl_Rent = 2131820638;

			// aapt resource value: 0x7f14005f
			public const int Lbl_Report = 2131820639;

			// aapt resource value: 0x7f140060
			public const int Lbl_Save = 2131820640;

			// aapt resource value: 0x7f140061
			public const int Lbl_Search = 2131820641;

			// aapt resource value: 0x7f140062
			public const int Lbl_SearchResults = 2131820642;

			// aapt resource value: 0x7f1400a1
			public const int Lbl_seconds = 2131820705;

			// aapt resource value: 0x7f140063
			public const int Lbl_Security = 2131820643;

			// aapt resource value: 0x7f140064
			public const int Lbl_Send = 2131820644;

			// aapt resource value: 0x7f140065
			public const int Lbl_Settings = 2131820645;

			// aapt resource value: 0x7f140066
			public const int Lbl_SignIn = 2131820646;

			// aapt resource value: 0x7f140067
			public const int Lbl_SkipAds = 2131820647;

			// aapt resource value: 0x7f1400a2
			public const int Lbl_something_went_wrong = 2131820706;

			// aapt resource value: 0x7f140068
			public const int Lbl_SomThingWentWrong_TitleText = 2131820648;

			// aapt resource value: 0x7f140069
			public const int Lbl_Speed = 2131820649;

			// aapt resource value: 0x7f14006a
			public const int Lbl_StockVideo = 2131820650;

			// aapt resource value: 0x7f14006b
			public const int Lbl_Submit = 2131820651;

			// aapt resource value: 0x7f14006c
			public const int Lbl_Subscribe = 2131820652;

			// aapt resource value: 0x7f14006d
			public const int Lbl_Subscribed = 2131820653;

			// aapt resource value: 0x7f14006e
			public const int Lbl_Subscribed_successfully = 2131820654;

			// aapt resource value: 0x7f14006f
			public const int Lbl_Subscribers = 2131820655;

			// aapt resource value: 0x7f140070
			public const int Lbl_Subscriptions = 2131820656;

			// aapt resource value: 0x7f140071
			public const int Lbl_Support = 2131820657;

			// aapt resource value: 0x7f140072
			public const int Lbl_TermsOfUse = 2131820658;

			// aapt resource value: 0x7f140073
			public const int Lbl_Terms_privacy1 = 2131820659;

			// aapt resource value: 0x7f140074
			public const int Lbl_Terms_privacy2 = 2131820660;

			// aapt resource value: 0x7f140075
			public const int Lbl_TextLogin = 2131820661;

			// aapt resource value: 0x7f140076
			public const int Lbl_TextRegister = 2131820662;

			// aapt resource value: 0x7f140077
			public const int Lbl_The_name_can_not_be_blank = 2131820663;

			// aapt resource value: 0x7f140078
			public const int Lbl_The_search_term = 2131820664;

			// aapt resource value: 0x7f140079
			public const int Lbl_TopVideo = 2131820665;

			// aapt resource value: 0x7f14007a
			public const int Lbl_Trending = 2131820666;

			// aapt resource value: 0x7f14007b
			public const int Lbl_Unknown = 2131820667;

			// aapt resource value: 0x7f14007c
			public const int Lbl_Uploads_Image = 2131820668;

			// aapt resource value: 0x7f14007d
			public const int Lbl_Username = 2131820669;

			// aapt resource value: 0x7f14007e
			public const int Lbl_Verification = 2131820670;

			// aapt resource value: 0x7f14007f
			public const int Lbl_VerificationCorrect = 2131820671;

			// aapt resource value: 0x7f140080
			public const int Lbl_VerificationFailed = 2131820672;

			// aapt resource value: 0x7f140081
			public const int Lbl_VerificationText1 = 2131820673;

			// aapt resource value: 0x7f140082
			public const int Lbl_VerificationText2 = 2131820674;

			// aapt resource value: 0x7f140089
			public const int Lbl_Videos = 2131820681;

			// aapt resource value: 0x7f140088
			public const int Lbl_Video_added = 2131820680;

			// aapt resource value: 0x7f140083
			public const int Lbl_Video_Liked = 2131820675;

			// aapt resource value: 0x7f140084
			public const int Lbl_Video_Removed = 2131820676;

			// aapt resource value: 0x7f140085
			public const int Lbl_Video_Success = 2131820677;

			// aapt resource value: 0x7f140086
			public const int Lbl_Video_UnLiked = 2131820678;

			// aapt resource value: 0x7f140087
			public const int Lbl_Video_Uploaded = 2131820679;

			// aapt resource value: 0x7f14008a
			public const int Lbl_ViewMore = 2131820682;

			// aapt resource value: 0x7f14008b
			public const int Lbl_Views = 2131820683;

			// aapt resource value: 0x7f14008c
			public const int Lbl_VisitAdvertiser = 2131820684;

			// aapt resource value: 0x7f14008d
			public const int Lbl_Warning = 2131820685;

			// aapt resource value: 0x7f14008e
			public const int Lbl_WatchLater = 2131820686;

			// aapt resource value: 0x7f14008f
			public const int Lbl_WatchNow = 2131820687;

			// aapt resource value: 0x7f1400a3
			public const int Lbl_year = 2131820707;

			// aapt resource value: 0x7f140090
			public const int Lbl_Yes = 2131820688;

			// aapt resource value: 0x7f1400a4
			public const int Lbl_yesterday = 2131820708;

			// aapt resource value: 0x7f140093
			public const int Lbl_YourVideo = 2131820691;

			// aapt resource value: 0x7f140094
			public const int Lbl_Your_account_was_successfully_deleted = 2131820692;

			// aapt resource value: 0x7f140092
			public const int Lbl_You_can_not_access_your_disapproval = 2131820690;

			// aapt resource value: 0x7f140091
			public const int Lbl_You_can_not_Download_video = 2131820689;

			// aapt resource value: 0x7f14016c
			public const int lb_control_display_fast_forward_multiplier = 2131820908;

			// aapt resource value: 0x7f14016d
			public const int lb_control_display_rewind_multiplier = 2131820909;

			// aapt resource value: 0x7f14016e
			public const int lb_guidedaction_continue_title = 2131820910;

			// aapt resource value: 0x7f14016f
			public const int lb_guidedaction_finish_title = 2131820911;

			// aapt resource value: 0x7f140170
			public const int lb_media_player_error = 2131820912;

			// aapt resource value: 0x7f140171
			public const int lb_navigation_menu_contentDescription = 2131820913;

			// aapt resource value: 0x7f140172
			public const int lb_onboarding_accessibility_next = 2131820914;

			// aapt resource value: 0x7f140173
			public const int lb_onboarding_get_started = 2131820915;

			// aapt resource value: 0x7f140174
			public const int lb_playback_controls_closed_captioning_disable = 2131820916;

			// aapt resource value: 0x7f140175
			public const int lb_playback_controls_closed_captioning_enable = 2131820917;

			// aapt resource value: 0x7f140176
			public const int lb_playback_controls_fast_forward = 2131820918;

			// aapt resource value: 0x7f140177
			public const int lb_playback_controls_fast_forward_multiplier = 2131820919;

			// aapt resource value: 0x7f140178
			public const int lb_playback_controls_hidden = 2131820920;

			// aapt resource value: 0x7f140179
			public const int lb_playback_controls_high_quality_disable = 2131820921;

			// aapt resource value: 0x7f14017a
			public const int lb_playback_controls_high_quality_enable = 2131820922;

			// aapt resource value: 0x7f14017b
			public const int lb_playback_controls_more_actions = 2131820923;

			// aapt resource value: 0x7f14017c
			public const int lb_playback_controls_pause = 2131820924;

			// aapt resource value: 0x7f14017d
			public const int lb_playback_controls_picture_in_picture = 2131820925;

			// aapt resource value: 0x7f14017e
			public const int lb_playback_controls_play = 2131820926;

			// aapt resource value: 0x7f14017f
			public const int lb_playback_controls_repeat_all = 2131820927;

			// aapt resource value: 0x7f140180
			public const int lb_playback_controls_repeat_none = 2131820928;

			// aapt resource value: 0x7f140181
			public const int lb_playback_controls_repeat_one = 2131820929;

			// aapt resource value: 0x7f140182
			public const int lb_playback_controls_rewind = 2131820930;

			// aapt resource value: 0x7f140183
			public const int lb_playback_controls_rewind_multiplier = 2131820931;

			// aapt resource value: 0x7f140184
			public const int lb_playback_controls_shown = 2131820932;

			// aapt resource value: 0x7f140185
			public const int lb_playback_controls_shuffle_disable = 2131820933;

			// aapt resource value: 0x7f140186
			public const int lb_playback_controls_shuffle_enable = 2131820934;

			// aapt resource value: 0x7f140187
			public const int lb_playback_controls_skip_next = 2131820935;

			// aapt resource value: 0x7f140188
			public const int lb_playback_controls_skip_previous = 2131820936;

			// aapt resource value: 0x7f140189
			public const int lb_playback_controls_thumb_down = 2131820937;

			// aapt resource value: 0x7f14018a
			public const int lb_playback_controls_thumb_down_outline = 2131820938;

			// aapt resource value: 0x7f14018b
			public const int lb_playback_controls_thumb_up = 2131820939;

			// aapt resource value: 0x7f14018c
			public const int lb_playback_controls_thumb_up_outline = 2131820940;

			// aapt resource value: 0x7f14018d
			public const int lb_playback_time_separator = 2131820941;

			// aapt resource value: 0x7f14018e
			public const int lb_search_bar_hint = 2131820942;

			// aapt resource value: 0x7f14018f
			public const int lb_search_bar_hint_speech = 2131820943;

			// aapt resource value: 0x7f140190
			public const int lb_search_bar_hint_with_title = 2131820944;

			// aapt resource value: 0x7f140191
			public const int lb_search_bar_hint_with_title_speech = 2131820945;

			// aapt resource value: 0x7f140192
			public const int library_name = 2131820946;

			// aapt resource value: 0x7f140193
			public const int location_not_available_message = 2131820947;

			// aapt resource value: 0x7f140194
			public const int location_not_available_open_settings_message = 2131820948;

			// aapt resource value: 0x7f140195
			public const int location_not_available_open_settings_option = 2131820949;

			// aapt resource value: 0x7f140196
			public const int location_not_available_title = 2131820950;

			// aapt resource value: 0x7f140197
			public const int m3_ref_typeface_brand_medium = 2131820951;

			// aapt resource value: 0x7f140198
			public const int m3_ref_typeface_brand_regular = 2131820952;

			// aapt resource value: 0x7f140199
			public const int m3_ref_typeface_plain_medium = 2131820953;

			// aapt resource value: 0x7f14019a
			public const int m3_ref_typeface_plain_regular = 2131820954;

			// aapt resource value: 0x7f14019b
			public const int m3_sys_motion_easing_emphasized = 2131820955;

			// aapt resource value: 0x7f14019c
			public const int m3_sys_motion_easing_emphasized_accelerate = 2131820956;

			// aapt resource value: 0x7f14019d
			public const int m3_sys_motion_easing_emphasized_decelerate = 2131820957;

			// aapt resource value: 0x7f14019e
			public const int m3_sys_motion_easing_emphasized_path_data = 2131820958;

			// aapt resource value: 0x7f14019f
			public const int m3_sys_motion_easing_legacy = 2131820959;

			// aapt resource value: 0x7f1401a0
			public const int m3_sys_motion_easing_legacy_accelerate = 2131820960;

			// aapt resource value: 0x7f1401a1
			public const int m3_sys_motion_easing_legacy_decelerate = 2131820961;

			// aapt resource value: 0x7f1401a2
			public const int m3_sys_motion_easing_linear = 2131820962;

			// aapt resource value: 0x7f1401a3
			public const int m3_sys_motion_easing_standard = 2131820963;

			// aapt resource value: 0x7f1401a4
			public const int m3_sys_motion_easing_standard_accelerate = 2131820964;

			// aapt resource value: 0x7f1401a5
			public const int m3_sys_motion_easing_standard_decelerate = 2131820965;

			// aapt resource value: 0x7f1401a6
			public const int material_clock_display_divider = 2131820966;

			// aapt resource value: 0x7f1401a7
			public const int material_clock_toggle_content_description = 2131820967;

			// aapt resource value: 0x7f1401a8
			public const int material_hour_selection = 2131820968;

			// aapt resource value: 0x7f1401a9
			public const int material_hour_suffix = 2131820969;

			// aapt resource value: 0x7f1401aa
			public const int material_minute_selection = 2131820970;

			// aapt resource value: 0x7f1401ab
			public const int material_minute_suffix = 2131820971;

			// aapt resource value: 0x7f1401ac
			public const int material_motion_easing_accelerated = 2131820972;

			// aapt resource value: 0x7f1401ad
			public const int material_motion_easing_decelerated = 2131820973;

			// aapt resource value: 0x7f1401ae
			public const int material_motion_easing_emphasized = 2131820974;

			// aapt resource value: 0x7f1401af
			public const int material_motion_easing_linear = 2131820975;

			// aapt resource value: 0x7f1401b0
			public const int material_motion_easing_standard = 2131820976;

			// aapt resource value: 0x7f1401b1
			public const int material_slider_range_end = 2131820977;

			// aapt resource value: 0x7f1401b2
			public const int material_slider_range_start = 2131820978;

			// aapt resource value: 0x7f1401b3
			public const int material_timepicker_am = 2131820979;

			// aapt resource value: 0x7f1401b4
			public const int material_timepicker_clock_mode_description = 2131820980;

			// aapt resource value: 0x7f1401b5
			public const int material_timepicker_hour = 2131820981;

			// aapt resource value: 0x7f1401b6
			public const int material_timepicker_minute = 2131820982;

			// aapt resource value: 0x7f1401b7
			public const int material_timepicker_pm = 2131820983;

			// aapt resource value: 0x7f1401b8
			public const int material_timepicker_select_time = 2131820984;

			// aapt resource value: 0x7f1401b9
			public const int material_timepicker_text_input_mode_description = 2131820985;

			// aapt resource value: 0x7f1401ba
			public const int messenger_send_button_text = 2131820986;

			// aapt resource value: 0x7f1401bb
			public const int mr_button_content_description = 2131820987;

			// aapt resource value: 0x7f1401bc
			public const int mr_cast_button_connected = 2131820988;

			// aapt resource value: 0x7f1401bd
			public const int mr_cast_button_connecting = 2131820989;

			// aapt resource value: 0x7f1401be
			public const int mr_cast_button_disconnected = 2131820990;

			// aapt resource value: 0x7f1401bf
			public const int mr_cast_dialog_title_view_placeholder = 2131820991;

			// aapt resource value: 0x7f1401c0
			public const int mr_chooser_searching = 2131820992;

			// aapt resource value: 0x7f1401c1
			public const int mr_chooser_title = 2131820993;

			// aapt resource value: 0x7f1401c2
			public const int mr_controller_album_art = 2131820994;

			// aapt resource value: 0x7f1401c3
			public const int mr_controller_casting_screen = 2131820995;

			// aapt resource value: 0x7f1401c4
			public const int mr_controller_close_description = 2131820996;

			// aapt resource value: 0x7f1401c5
			public const int mr_controller_collapse_group = 2131820997;

			// aapt resource value: 0x7f1401c6
			public const int mr_controller_disconnect = 2131820998;

			// aapt resource value: 0x7f1401c7
			public const int mr_controller_expand_group = 2131820999;

			// aapt resource value: 0x7f1401c8
			public const int mr_controller_no_info_available = 2131821000;

			// aapt resource value: 0x7f1401c9
			public const int mr_controller_no_media_selected = 2131821001;

			// aapt resource value: 0x7f1401ca
			public const int mr_controller_pause = 2131821002;

			// aapt resource value: 0x7f1401cb
			public const int mr_controller_play = 2131821003;

			// aapt resource value: 0x7f1401cc
			public const int mr_controller_stop = 2131821004;

			// aapt resource value: 0x7f1401cd
			public const int mr_controller_stop_casting = 2131821005;

			// aapt resource value: 0x7f1401ce
			public const int mr_controller_volume_slider = 2131821006;

			// aapt resource value: 0x7f1401cf
			public const int mr_dialog_groupable_header = 2131821007;

			// aapt resource value: 0x7f1401d0
			public const int mr_dialog_transferable_header = 2131821008;

			// aapt resource value: 0x7f1401d1
			public const int mr_system_route_name = 2131821009;

			// aapt resource value: 0x7f1401d2
			public const int mr_user_route_category_name = 2131821010;

			// aapt resource value: 0x7f1401d3
			public const int mtrl_badge_numberless_content_description = 2131821011;

			// aapt resource value: 0x7f1401d4
			public const int mtrl_chip_close_icon_content_description = 2131821012;

			// aapt resource value: 0x7f1401d5
			public const int mtrl_exceed_max_badge_number_content_description = 2131821013;

			// aapt resource value: 0x7f1401d6
			public const int mtrl_exceed_max_badge_number_suffix = 2131821014;

			// aapt resource value: 0x7f1401d7
			public const int mtrl_picker_a11y_next_month = 2131821015;

			// aapt resource value: 0x7f1401d8
			public const int mtrl_picker_a11y_prev_month = 2131821016;

			// aapt resource value: 0x7f1401d9
			public const int mtrl_picker_announce_current_selection = 2131821017;

			// aapt resource value: 0x7f1401da
			public const int mtrl_picker_cancel = 2131821018;

			// aapt resource value: 0x7f1401db
			public const int mtrl_picker_confirm = 2131821019;

			// aapt resource value: 0x7f1401dc
			public const int mtrl_picker_date_header_selected = 2131821020;

			// aapt resource value: 0x7f1401dd
			public const int mtrl_picker_date_header_title = 2131821021;

			// aapt resource value: 0x7f1401de
			public const int mtrl_picker_date_header_unselected = 2131821022;

			// aapt resource value: 0x7f1401df
			public const int mtrl_picker_day_of_week_column_header = 2131821023;

			// aapt resource value: 0x7f1401e0
			public const int mtrl_picker_invalid_format = 2131821024;

			// aapt resource value: 0x7f1401e1
			public const int mtrl_picker_invalid_format_example = 2131821025;

			// aapt resource value: 0x7f1401e2
			public const int mtrl_picker_invalid_format_use = 2131821026;

			// aapt resource value: 0x7f1401e3
			public const int mtrl_picker_invalid_range = 2131821027;

			// aapt resource value: 0x7f1401e4
			public const int mtrl_picker_navigate_to_year_description = 2131821028;

			// aapt resource value: 0x7f1401e5
			public const int mtrl_picker_out_of_range = 2131821029;

			// aapt resource value: 0x7f1401e6
			public const int mtrl_picker_range_header_only_end_selected = 2131821030;

			// aapt resource value: 0x7f1401e7
			public const int mtrl_picker_range_header_only_start_selected = 2131821031;

			// aapt resource value: 0x7f1401e8
			public const int mtrl_picker_range_header_selected = 2131821032;

			// aapt resource value: 0x7f1401e9
			public const int mtrl_picker_range_header_title = 2131821033;

			// aapt resource value: 0x7f1401ea
			public const int mtrl_picker_range_header_unselected = 2131821034;

			// aapt resource value: 0x7f1401eb
			public const int mtrl_picker_save = 2131821035;

			// aapt resource value: 0x7f1401ec
			public const int mtrl_picker_text_input_date_hint = 2131821036;

			// aapt resource value: 0x7f1401ed
			public const int mtrl_picker_text_input_date_range_end_hint = 2131821037;

			// aapt resource value: 0x7f1401ee
			public const int mtrl_picker_text_input_date_range_start_hint = 2131821038;

			// aapt resource value: 0x7f1401ef
			public const int mtrl_picker_text_input_day_abbr = 2131821039;

			// aapt resource value: 0x7f1401f0
			public const int mtrl_picker_text_input_month_abbr = 2131821040;

			// aapt resource value: 0x7f1401f1
			public const int mtrl_picker_text_input_year_abbr = 2131821041;

			// aapt resource value: 0x7f1401f2
			public const int mtrl_picker_toggle_to_calendar_input_mode = 2131821042;

			// aapt resource value: 0x7f1401f3
			public const int mtrl_picker_toggle_to_day_selection = 2131821043;

			// aapt resource value: 0x7f1401f4
			public const int mtrl_picker_toggle_to_text_input_mode = 2131821044;

			// aapt resource value: 0x7f1401f5
			public const int mtrl_picker_toggle_to_year_selection = 2131821045;

			// aapt resource value: 0x7f1401f6
			public const int mtrl_timepicker_confirm = 2131821046;

			// aapt resource value: 0x7f1401f7
			public const int not_set = 2131821047;

			// aapt resource value: 0x7f1401f8
			public const int offline_notification_text = 2131821048;

			// aapt resource value: 0x7f1401f9
			public const int offline_notification_title = 2131821049;

			// aapt resource value: 0x7f1401fa
			public const int offline_opt_in_confirm = 2131821050;

			// aapt resource value: 0x7f1401fb
			public const int offline_opt_in_confirmation = 2131821051;

			// aapt resource value: 0x7f1401fc
			public const int offline_opt_in_decline = 2131821052;

			// aapt resource value: 0x7f1401fd
			public const int offline_opt_in_message = 2131821053;

			// aapt resource value: 0x7f1401fe
			public const int offline_opt_in_title = 2131821054;

			// aapt resource value: 0x7f1401ff
			public const int orb_search_action = 2131821055;

			// aapt resource value: 0x7f140200
			public const int password_toggle_content_description = 2131821056;

			// aapt resource value: 0x7f140201
			public const int path_password_eye = 2131821057;

			// aapt resource value: 0x7f140202
			public const int path_password_eye_mask_strike_through = 2131821058;

			// aapt resource value: 0x7f140203
			public const int path_password_eye_mask_visible = 2131821059;

			// aapt resource value: 0x7f140204
			public const int path_password_strike_through = 2131821060;

			// aapt resource value: 0x7f140207
			public const int places_autocomplete_clear_button = 2131821063;

			// aapt resource value: 0x7f140208
			public const int places_autocomplete_label = 2131821064;

			// aapt resource value: 0x7f140209
			public const int places_autocomplete_no_results_for_query = 2131821065;

			// aapt resource value: 0x7f14020a
			public const int places_autocomplete_search_hint = 2131821066;

			// aapt resource value: 0x7f14020b
			public const int places_cancel = 2131821067;

			// aapt resource value: 0x7f14020c
			public const int places_powered_by_google = 2131821068;

			// aapt resource value: 0x7f14020d
			public const int places_search_error = 2131821069;

			// aapt resource value: 0x7f14020e
			public const int places_try_again = 2131821070;

			// aapt resource value: 0x7f140205
			public const int place_autocomplete_clear_button = 2131821061;

			// aapt resource value: 0x7f140206
			public const int place_autocomplete_search_hint = 2131821062;

			// aapt resource value: 0x7f14020f
			public const int preference_copied = 2131821071;

			// aapt resource value: 0x7f140210
			public const int press_again_exit = 2131821072;

			// aapt resource value: 0x7f1400a5
			public const int Privacy_Policy = 2131820709;

			// aapt resource value: 0x7f140211
			public const int project_id = 2131821073;

			// aapt resource value: 0x7f140212
			public const int razorpay_api_Key = 2131821074;

			// aapt resource value: 0x7f140213
			public const int s1 = 2131821075;

			// aapt resource value: 0x7f140214
			public const int s2 = 2131821076;

			// aapt resource value: 0x7f140215
			public const int s3 = 2131821077;

			// aapt resource value: 0x7f140216
			public const int s4 = 2131821078;

			// aapt resource value: 0x7f140217
			public const int s5 = 2131821079;

			// aapt resource value: 0x7f140218
			public const int s6 = 2131821080;

			// aapt resource value: 0x7f140219
			public const int s7 = 2131821081;

			// aapt resource value: 0x7f14021a
			public const int search_menu_title = 2131821082;

			// aapt resource value: 0x7f14021b
			public const int sponsored = 2131821083;

			// aapt resource value: 0x7f14021c
			public const int status_bar_notification_info_overflow = 2131821084;

			// aapt resource value: 0x7f14021d
			public const int summary_collapsed_preference_list = 2131821085;

			// aapt resource value: 0x7f1400a6
			public const int Terms_of_service = 2131820710;

			// aapt resource value: 0x7f14021e
			public const int v7_preference_off = 2131821086;

			// aapt resource value: 0x7f14021f
			public const int v7_preference_on = 2131821087;

			// aapt resource value: 0x7f140220
			public const int wallet_buy_button_place_holder = 2131821088;

			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
