namespace CYLADOR.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLADOR.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        private static global::System.Drawing.Icon GetIcon(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }

        internal static global::System.Drawing.Bitmap accessories_calculator { get { return GetBitmap("accessories_calculator"); } }
        internal static global::System.Drawing.Bitmap accessories_text_editor { get { return GetBitmap("accessories_text_editor"); } }
        internal static global::System.Drawing.Bitmap add_comment_blue { get { return GetBitmap("add_comment_blue"); } }
        internal static global::System.Drawing.Bitmap add_comment_green { get { return GetBitmap("add_comment_green"); } }
        internal static global::System.Drawing.Bitmap add_comment_orange { get { return GetBitmap("add_comment_orange"); } }
        internal static global::System.Drawing.Bitmap add_comment_purple { get { return GetBitmap("add_comment_purple"); } }
        internal static global::System.Drawing.Bitmap add_comment_red { get { return GetBitmap("add_comment_red"); } }
        internal static global::System.Drawing.Bitmap add_comment_yellow { get { return GetBitmap("add_comment_yellow"); } }
        internal static global::System.Drawing.Bitmap add_favorite_blue { get { return GetBitmap("add_favorite_blue"); } }
        internal static global::System.Drawing.Bitmap add_favorite_green { get { return GetBitmap("add_favorite_green"); } }
        internal static global::System.Drawing.Bitmap add_favorite_orange { get { return GetBitmap("add_favorite_orange"); } }
        internal static global::System.Drawing.Bitmap add_favorite_purple { get { return GetBitmap("add_favorite_purple"); } }
        internal static global::System.Drawing.Bitmap add_favorite_yellow { get { return GetBitmap("add_favorite_yellow"); } }
        internal static global::System.Drawing.Bitmap add_folder_blue { get { return GetBitmap("add_folder_blue"); } }
        internal static global::System.Drawing.Bitmap add_folder_green { get { return GetBitmap("add_folder_green"); } }
        internal static global::System.Drawing.Bitmap add_folder_orange { get { return GetBitmap("add_folder_orange"); } }
        internal static global::System.Drawing.Bitmap add_folder_purple { get { return GetBitmap("add_folder_purple"); } }
        internal static global::System.Drawing.Bitmap add_folder_red { get { return GetBitmap("add_folder_red"); } }
        internal static global::System.Drawing.Bitmap add_folder_yellow { get { return GetBitmap("add_folder_yellow"); } }
        internal static global::System.Drawing.Bitmap add_item_blue { get { return GetBitmap("add_item_blue"); } }
        internal static global::System.Drawing.Bitmap add_item_green { get { return GetBitmap("add_item_green"); } }
        internal static global::System.Drawing.Bitmap add_item_orange { get { return GetBitmap("add_item_orange"); } }
        internal static global::System.Drawing.Bitmap add_item_purple { get { return GetBitmap("add_item_purple"); } }
        internal static global::System.Drawing.Bitmap add_item_red { get { return GetBitmap("add_item_red"); } }
        internal static global::System.Drawing.Bitmap add_item_yellow { get { return GetBitmap("add_item_yellow"); } }
        internal static global::System.Drawing.Bitmap add_page_blue { get { return GetBitmap("add_page_blue"); } }
        internal static global::System.Drawing.Bitmap add_page_green { get { return GetBitmap("add_page_green"); } }
        internal static global::System.Drawing.Bitmap add_page_orange { get { return GetBitmap("add_page_orange"); } }
        internal static global::System.Drawing.Bitmap add_page_purple { get { return GetBitmap("add_page_purple"); } }
        internal static global::System.Drawing.Bitmap add_page_red { get { return GetBitmap("add_page_red"); } }
        internal static global::System.Drawing.Bitmap add_page_yellow { get { return GetBitmap("add_page_yellow"); } }
        internal static global::System.Drawing.Bitmap add_popular_blue { get { return GetBitmap("add_popular_blue"); } }
        internal static global::System.Drawing.Bitmap add_popular_green { get { return GetBitmap("add_popular_green"); } }
        internal static global::System.Drawing.Bitmap add_popular_orange { get { return GetBitmap("add_popular_orange"); } }
        internal static global::System.Drawing.Bitmap add_popular_purple { get { return GetBitmap("add_popular_purple"); } }
        internal static global::System.Drawing.Bitmap add_popular_yellow { get { return GetBitmap("add_popular_yellow"); } }
        internal static global::System.Drawing.Bitmap add_user_blue { get { return GetBitmap("add_user_blue"); } }
        internal static global::System.Drawing.Bitmap add_user_green { get { return GetBitmap("add_user_green"); } }
        internal static global::System.Drawing.Bitmap add_user_orange { get { return GetBitmap("add_user_orange"); } }
        internal static global::System.Drawing.Bitmap add_user_purple { get { return GetBitmap("add_user_purple"); } }
        internal static global::System.Drawing.Bitmap add_user_red { get { return GetBitmap("add_user_red"); } }
        internal static global::System.Drawing.Bitmap add_user_yellow { get { return GetBitmap("add_user_yellow"); } }
        internal static global::System.Drawing.Bitmap american_express { get { return GetBitmap("american_express"); } }
        internal static global::System.Drawing.Bitmap appointment_new { get { return GetBitmap("appointment_new"); } }
        internal static global::System.Drawing.Bitmap bookmark_new { get { return GetBitmap("bookmark_new"); } }
        internal static global::System.Drawing.Bitmap DALRIVIK_Icon { get { return GetBitmap("DALRIVIK_Icon"); } }
        internal static global::System.Drawing.Bitmap check_blue { get { return GetBitmap("check_blue"); } }
        internal static global::System.Drawing.Bitmap check_green { get { return GetBitmap("check_green"); } }
        internal static global::System.Drawing.Bitmap check_grey { get { return GetBitmap("check_grey"); } }
        internal static global::System.Drawing.Bitmap check_orange { get { return GetBitmap("check_orange"); } }
        internal static global::System.Drawing.Bitmap check_purple { get { return GetBitmap("check_purple"); } }
        internal static global::System.Drawing.Bitmap checkbox_checked { get { return GetBitmap("checkbox_checked"); } }
        internal static global::System.Drawing.Bitmap checkbox_unchecked { get { return GetBitmap("checkbox_unchecked"); } }
        internal static global::System.Drawing.Bitmap checkout_blue { get { return GetBitmap("checkout_blue"); } }
        internal static global::System.Drawing.Bitmap checkout_green { get { return GetBitmap("checkout_green"); } }
        internal static global::System.Drawing.Bitmap checkout_grey { get { return GetBitmap("checkout_grey"); } }
        internal static global::System.Drawing.Bitmap checkout_orange { get { return GetBitmap("checkout_orange"); } }
        internal static global::System.Drawing.Bitmap checkout_purple { get { return GetBitmap("checkout_purple"); } }
        internal static global::System.Drawing.Bitmap checkout_yellow { get { return GetBitmap("checkout_yellow"); } }
        internal static global::System.Drawing.Bitmap checkout2_blue { get { return GetBitmap("checkout2_blue"); } }
        internal static global::System.Drawing.Bitmap checkout2_green { get { return GetBitmap("checkout2_green"); } }
        internal static global::System.Drawing.Bitmap checkout2_grey { get { return GetBitmap("checkout2_grey"); } }
        internal static global::System.Drawing.Bitmap checkout2_orange { get { return GetBitmap("checkout2_orange"); } }
        internal static global::System.Drawing.Bitmap checkout2_purple { get { return GetBitmap("checkout2_purple"); } }
        internal static global::System.Drawing.Bitmap checkout2_red { get { return GetBitmap("checkout2_red"); } }
        internal static global::System.Drawing.Bitmap checkout2_yellow { get { return GetBitmap("checkout2_yellow"); } }
        internal static global::System.Drawing.Bitmap checkout3_blue { get { return GetBitmap("checkout3_blue"); } }
        internal static global::System.Drawing.Bitmap checkout3_green { get { return GetBitmap("checkout3_green"); } }
        internal static global::System.Drawing.Bitmap checkout3_grey { get { return GetBitmap("checkout3_grey"); } }
        internal static global::System.Drawing.Bitmap checkout3_orange { get { return GetBitmap("checkout3_orange"); } }
        internal static global::System.Drawing.Bitmap checkout3_purple { get { return GetBitmap("checkout3_purple"); } }
        internal static global::System.Drawing.Bitmap checkout3_red { get { return GetBitmap("checkout3_red"); } }
        internal static global::System.Drawing.Bitmap checkout3_yellow { get { return GetBitmap("checkout3_yellow"); } }
        internal static global::System.Drawing.Bitmap contact_new { get { return GetBitmap("contact_new"); } }
        internal static global::System.Drawing.Bitmap DB { get { return GetBitmap("DB"); } }
        internal static global::System.Drawing.Bitmap delete_comment_blue { get { return GetBitmap("delete_comment_blue"); } }
        internal static global::System.Drawing.Bitmap delete_comment_green { get { return GetBitmap("delete_comment_green"); } }
        internal static global::System.Drawing.Bitmap delete_comment_orange { get { return GetBitmap("delete_comment_orange"); } }
        internal static global::System.Drawing.Bitmap delete_comment_purple { get { return GetBitmap("delete_comment_purple"); } }
        internal static global::System.Drawing.Bitmap delete_comment_red { get { return GetBitmap("delete_comment_red"); } }
        internal static global::System.Drawing.Bitmap delete_comment_yellow { get { return GetBitmap("delete_comment_yellow"); } }
        internal static global::System.Drawing.Bitmap delete_folder_blue { get { return GetBitmap("delete_folder_blue"); } }
        internal static global::System.Drawing.Bitmap delete_folder_green { get { return GetBitmap("delete_folder_green"); } }
        internal static global::System.Drawing.Bitmap delete_folder_orange { get { return GetBitmap("delete_folder_orange"); } }
        internal static global::System.Drawing.Bitmap delete_folder_purple { get { return GetBitmap("delete_folder_purple"); } }
        internal static global::System.Drawing.Bitmap delete_folder_red { get { return GetBitmap("delete_folder_red"); } }
        internal static global::System.Drawing.Bitmap delete_folder_yellow { get { return GetBitmap("delete_folder_yellow"); } }
        internal static global::System.Drawing.Bitmap delete_page_blue { get { return GetBitmap("delete_page_blue"); } }
        internal static global::System.Drawing.Bitmap delete_page_green { get { return GetBitmap("delete_page_green"); } }
        internal static global::System.Drawing.Bitmap delete_page_orange { get { return GetBitmap("delete_page_orange"); } }
        internal static global::System.Drawing.Bitmap delete_page_purple { get { return GetBitmap("delete_page_purple"); } }
        internal static global::System.Drawing.Bitmap delete_page_red { get { return GetBitmap("delete_page_red"); } }
        internal static global::System.Drawing.Bitmap delete_page_yellow { get { return GetBitmap("delete_page_yellow"); } }
        internal static global::System.Drawing.Bitmap dialog_error { get { return GetBitmap("dialog_error"); } }
        internal static global::System.Drawing.Bitmap dialog_information { get { return GetBitmap("dialog_information"); } }
        internal static global::System.Drawing.Bitmap dialog_warning { get { return GetBitmap("dialog_warning"); } }
        internal static global::System.Drawing.Bitmap document_new { get { return GetBitmap("document_new"); } }
        internal static global::System.Drawing.Bitmap document_open { get { return GetBitmap("document_open"); } }
        internal static global::System.Drawing.Bitmap document_print { get { return GetBitmap("document_print"); } }
        internal static global::System.Drawing.Bitmap document_print_preview { get { return GetBitmap("document_print_preview"); } }
        internal static global::System.Drawing.Bitmap document_properties { get { return GetBitmap("document_properties"); } }
        internal static global::System.Drawing.Bitmap document_save { get { return GetBitmap("document_save"); } }
        internal static global::System.Drawing.Bitmap document_save_as { get { return GetBitmap("document_save_as"); } }
        internal static global::System.Drawing.Bitmap down_blue { get { return GetBitmap("down_blue"); } }
        internal static global::System.Drawing.Bitmap down_green { get { return GetBitmap("down_green"); } }
        internal static global::System.Drawing.Bitmap down_orange { get { return GetBitmap("down_orange"); } }
        internal static global::System.Drawing.Bitmap down_purple { get { return GetBitmap("down_purple"); } }
        internal static global::System.Drawing.Bitmap down_red { get { return GetBitmap("down_red"); } }
        internal static global::System.Drawing.Bitmap down_yellow { get { return GetBitmap("down_yellow"); } }
        internal static global::System.Drawing.Bitmap download_music_blue { get { return GetBitmap("download_music_blue"); } }
        internal static global::System.Drawing.Bitmap download_music_green { get { return GetBitmap("download_music_green"); } }
        internal static global::System.Drawing.Bitmap download_music_grey { get { return GetBitmap("download_music_grey"); } }
        internal static global::System.Drawing.Bitmap download_music_orange { get { return GetBitmap("download_music_orange"); } }
        internal static global::System.Drawing.Bitmap download_music_purple { get { return GetBitmap("download_music_purple"); } }
        internal static global::System.Drawing.Bitmap download_music_yellow { get { return GetBitmap("download_music_yellow"); } }
        internal static global::System.Drawing.Bitmap download_page_blue { get { return GetBitmap("download_page_blue"); } }
        internal static global::System.Drawing.Bitmap download_page_green { get { return GetBitmap("download_page_green"); } }
        internal static global::System.Drawing.Bitmap download_page_grey { get { return GetBitmap("download_page_grey"); } }
        internal static global::System.Drawing.Bitmap download_page_orange { get { return GetBitmap("download_page_orange"); } }
        internal static global::System.Drawing.Bitmap download_page_purple { get { return GetBitmap("download_page_purple"); } }
        internal static global::System.Drawing.Bitmap download_page_red { get { return GetBitmap("download_page_red"); } }
        internal static global::System.Drawing.Bitmap download_page_yellow { get { return GetBitmap("download_page_yellow"); } }
        internal static global::System.Drawing.Bitmap dreamweaver_file { get { return GetBitmap("dreamweaver_file"); } }
        internal static global::System.Drawing.Bitmap edit_blue { get { return GetBitmap("edit_blue"); } }
        internal static global::System.Drawing.Bitmap edit_clear { get { return GetBitmap("edit_clear"); } }
        internal static global::System.Drawing.Bitmap edit_comment_blue { get { return GetBitmap("edit_comment_blue"); } }
        internal static global::System.Drawing.Bitmap edit_comment_green { get { return GetBitmap("edit_comment_green"); } }
        internal static global::System.Drawing.Bitmap edit_comment_grey { get { return GetBitmap("edit_comment_grey"); } }
        internal static global::System.Drawing.Bitmap edit_comment_orange { get { return GetBitmap("edit_comment_orange"); } }
        internal static global::System.Drawing.Bitmap edit_comment_purple { get { return GetBitmap("edit_comment_purple"); } }
        internal static global::System.Drawing.Bitmap edit_copy { get { return GetBitmap("edit_copy"); } }
        internal static global::System.Drawing.Bitmap edit_cut { get { return GetBitmap("edit_cut"); } }
        internal static global::System.Drawing.Bitmap edit_find { get { return GetBitmap("edit_find"); } }
        internal static global::System.Drawing.Bitmap edit_green { get { return GetBitmap("edit_green"); } }
        internal static global::System.Drawing.Bitmap edit_grey { get { return GetBitmap("edit_grey"); } }
        internal static global::System.Drawing.Bitmap edit_page_blue { get { return GetBitmap("edit_page_blue"); } }
        internal static global::System.Drawing.Bitmap edit_page_green { get { return GetBitmap("edit_page_green"); } }
        internal static global::System.Drawing.Bitmap edit_page_grey { get { return GetBitmap("edit_page_grey"); } }
        internal static global::System.Drawing.Bitmap edit_page_purple { get { return GetBitmap("edit_page_purple"); } }
        internal static global::System.Drawing.Bitmap edit_page_yellow { get { return GetBitmap("edit_page_yellow"); } }
        internal static global::System.Drawing.Bitmap edit_paste { get { return GetBitmap("edit_paste"); } }
        internal static global::System.Drawing.Bitmap edit_purple { get { return GetBitmap("edit_purple"); } }
        internal static global::System.Drawing.Bitmap edit_redo { get { return GetBitmap("edit_redo"); } }
        internal static global::System.Drawing.Bitmap edit_undo { get { return GetBitmap("edit_undo"); } }
        internal static global::System.Drawing.Bitmap edit_yellow { get { return GetBitmap("edit_yellow"); } }
        internal static global::System.Drawing.Bitmap email_blue { get { return GetBitmap("email_blue"); } }
        internal static global::System.Drawing.Bitmap email_contact_blue { get { return GetBitmap("email_contact_blue"); } }
        internal static global::System.Drawing.Bitmap email_contact_green { get { return GetBitmap("email_contact_green"); } }
        internal static global::System.Drawing.Bitmap email_contact_grey { get { return GetBitmap("email_contact_grey"); } }
        internal static global::System.Drawing.Bitmap email_contact_orange { get { return GetBitmap("email_contact_orange"); } }
        internal static global::System.Drawing.Bitmap email_contact_purple { get { return GetBitmap("email_contact_purple"); } }
        internal static global::System.Drawing.Bitmap email_contact_red { get { return GetBitmap("email_contact_red"); } }
        internal static global::System.Drawing.Bitmap email_green { get { return GetBitmap("email_green"); } }
        internal static global::System.Drawing.Bitmap email_grey { get { return GetBitmap("email_grey"); } }
        internal static global::System.Drawing.Bitmap email_open_blue { get { return GetBitmap("email_open_blue"); } }
        internal static global::System.Drawing.Bitmap email_open_green { get { return GetBitmap("email_open_green"); } }
        internal static global::System.Drawing.Bitmap email_open_grey { get { return GetBitmap("email_open_grey"); } }
        internal static global::System.Drawing.Bitmap email_open_orange { get { return GetBitmap("email_open_orange"); } }
        internal static global::System.Drawing.Bitmap email_open_purple { get { return GetBitmap("email_open_purple"); } }
        internal static global::System.Drawing.Bitmap email_open_red { get { return GetBitmap("email_open_red"); } }
        internal static global::System.Drawing.Bitmap email_open_regular { get { return GetBitmap("email_open_regular"); } }
        internal static global::System.Drawing.Bitmap email_open_yellow { get { return GetBitmap("email_open_yellow"); } }
        internal static global::System.Drawing.Bitmap email_orange { get { return GetBitmap("email_orange"); } }
        internal static global::System.Drawing.Bitmap email_purple { get { return GetBitmap("email_purple"); } }
        internal static global::System.Drawing.Bitmap email_red { get { return GetBitmap("email_red"); } }
        internal static global::System.Drawing.Bitmap email_regular { get { return GetBitmap("email_regular"); } }
        internal static global::System.Drawing.Bitmap email_yellow { get { return GetBitmap("email_yellow"); } }
        internal static global::System.Drawing.Bitmap emblem_important { get { return GetBitmap("emblem_important"); } }
        internal static global::System.Drawing.Bitmap emblem_readonly { get { return GetBitmap("emblem_readonly"); } }
        internal static global::System.Drawing.Bitmap emblem_system { get { return GetBitmap("emblem_system"); } }
        internal static global::System.Drawing.Bitmap emblem_unreadable { get { return GetBitmap("emblem_unreadable"); } }
        internal static global::System.Drawing.Bitmap excel_file { get { return GetBitmap("excel_file"); } }
        internal static global::System.Drawing.Bitmap exe_file { get { return GetBitmap("exe_file"); } }
        internal static global::System.Drawing.Bitmap favorite { get { return GetBitmap("favorite"); } }
        internal static global::System.Drawing.Bitmap @file { get { return GetBitmap("file"); } }
        internal static global::System.Drawing.Bitmap flash_file { get { return GetBitmap("flash_file"); } }
        internal static global::System.Drawing.Bitmap folder_blue { get { return GetBitmap("folder_blue"); } }
        internal static global::System.Drawing.Bitmap folder_green { get { return GetBitmap("folder_green"); } }
        internal static global::System.Drawing.Bitmap folder_new { get { return GetBitmap("folder_new"); } }
        internal static global::System.Drawing.Bitmap folder_orange { get { return GetBitmap("folder_orange"); } }
        internal static global::System.Drawing.Bitmap folder_purple { get { return GetBitmap("folder_purple"); } }
        internal static global::System.Drawing.Bitmap folder_red { get { return GetBitmap("folder_red"); } }
        internal static global::System.Drawing.Bitmap folder_yellow { get { return GetBitmap("folder_yellow"); } }
        internal static global::System.Drawing.Bitmap format_indent_less { get { return GetBitmap("format_indent_less"); } }
        internal static global::System.Drawing.Bitmap format_indent_more { get { return GetBitmap("format_indent_more"); } }
        internal static global::System.Drawing.Bitmap go_bottom { get { return GetBitmap("go_bottom"); } }
        internal static global::System.Drawing.Bitmap go_down { get { return GetBitmap("go_down"); } }
        internal static global::System.Drawing.Bitmap go_first { get { return GetBitmap("go_first"); } }
        internal static global::System.Drawing.Bitmap go_home { get { return GetBitmap("go_home"); } }
        internal static global::System.Drawing.Bitmap go_jump { get { return GetBitmap("go_jump"); } }
        internal static global::System.Drawing.Bitmap go_last { get { return GetBitmap("go_last"); } }
        internal static global::System.Drawing.Bitmap go_next { get { return GetBitmap("go_next"); } }
        internal static global::System.Drawing.Bitmap go_previous { get { return GetBitmap("go_previous"); } }
        internal static global::System.Drawing.Bitmap go_top { get { return GetBitmap("go_top"); } }
        internal static global::System.Drawing.Bitmap go_up { get { return GetBitmap("go_up"); } }
        internal static global::System.Drawing.Bitmap graph_dual { get { return GetBitmap("graph_dual"); } }
        internal static global::System.Drawing.Bitmap graph_dual_options { get { return GetBitmap("graph_dual_options"); } }
        internal static global::System.Drawing.Icon graph_linear { get { return GetIcon("graph_linear"); } }
        internal static global::System.Drawing.Bitmap graph_linear_fev1 { get { return GetBitmap("graph_linear_fev1"); } }
        internal static global::System.Drawing.Bitmap graph_linear_fvc { get { return GetBitmap("graph_linear_fvc"); } }
        internal static global::System.Drawing.Bitmap graph_linear_percent { get { return GetBitmap("graph_linear_percent"); } }
        internal static global::System.Drawing.Bitmap graph_linear1 { get { return GetBitmap("graph_linear1"); } }
        internal static global::System.Drawing.Bitmap graph_mean { get { return GetBitmap("graph_mean"); } }
        internal static global::System.Drawing.Bitmap graph_mean_dual { get { return GetBitmap("graph_mean_dual"); } }
        internal static global::System.Drawing.Bitmap graph_mean_fev1 { get { return GetBitmap("graph_mean_fev1"); } }
        internal static global::System.Drawing.Bitmap graph_mean_fvc { get { return GetBitmap("graph_mean_fvc"); } }
        internal static global::System.Drawing.Icon graph_multi { get { return GetIcon("graph_multi"); } }
        internal static global::System.Drawing.Bitmap graph_multi1 { get { return GetBitmap("graph_multi1"); } }
        internal static global::System.Drawing.Bitmap help_browser { get { return GetBitmap("help_browser"); } }
        internal static global::System.Drawing.Bitmap help_contents { get { return GetBitmap("help_contents"); } }
        internal static global::System.Drawing.Bitmap home_icon { get { return GetBitmap("home_icon"); } }
        internal static global::System.Drawing.Bitmap home_icon2 { get { return GetBitmap("home_icon2"); } }
        internal static global::System.Drawing.Bitmap home_icon3 { get { return GetBitmap("home_icon3"); } }
        internal static global::System.Drawing.Bitmap home_icon4 { get { return GetBitmap("home_icon4"); } }
        internal static global::System.Drawing.Bitmap home_icon5 { get { return GetBitmap("home_icon5"); } }
        internal static global::System.Drawing.Bitmap home_icon6 { get { return GetBitmap("home_icon6"); } }
        internal static global::System.Drawing.Bitmap home_page_blue { get { return GetBitmap("home_page_blue"); } }
        internal static global::System.Drawing.Bitmap home_page_green { get { return GetBitmap("home_page_green"); } }
        internal static global::System.Drawing.Bitmap home_page_grey { get { return GetBitmap("home_page_grey"); } }
        internal static global::System.Drawing.Bitmap home_page_orange { get { return GetBitmap("home_page_orange"); } }
        internal static global::System.Drawing.Bitmap home_page_purple { get { return GetBitmap("home_page_purple"); } }
        internal static global::System.Drawing.Bitmap home_page_red { get { return GetBitmap("home_page_red"); } }
        internal static global::System.Drawing.Bitmap home_page_yellow { get { return GetBitmap("home_page_yellow"); } }
        internal static global::System.Drawing.Bitmap illustrator_file { get { return GetBitmap("illustrator_file"); } }
        internal static global::System.Drawing.Bitmap image_loading { get { return GetBitmap("image_loading"); } }
        internal static global::System.Drawing.Bitmap image_missing { get { return GetBitmap("image_missing"); } }
        internal static global::System.Drawing.Bitmap indesign_file { get { return GetBitmap("indesign_file"); } }
        internal static global::System.Drawing.Bitmap input_keyboard { get { return GetBitmap("input_keyboard"); } }
        internal static global::System.Drawing.Bitmap internet_web_browser { get { return GetBitmap("internet_web_browser"); } }
        internal static global::System.Drawing.Bitmap intervention_design { get { return GetBitmap("intervention_design"); } }
        internal static global::System.Drawing.Bitmap intervention_save { get { return GetBitmap("intervention_save"); } }
        internal static global::System.Drawing.Bitmap left_blue { get { return GetBitmap("left_blue"); } }
        internal static global::System.Drawing.Bitmap left_green { get { return GetBitmap("left_green"); } }
        internal static global::System.Drawing.Bitmap left_orange { get { return GetBitmap("left_orange"); } }
        internal static global::System.Drawing.Bitmap left_purple { get { return GetBitmap("left_purple"); } }
        internal static global::System.Drawing.Bitmap left_red { get { return GetBitmap("left_red"); } }
        internal static global::System.Drawing.Bitmap left_yellow { get { return GetBitmap("left_yellow"); } }
        internal static global::System.Drawing.Bitmap lock_page_blue { get { return GetBitmap("lock_page_blue"); } }
        internal static global::System.Drawing.Bitmap lock_page_green { get { return GetBitmap("lock_page_green"); } }
        internal static global::System.Drawing.Bitmap lock_page_grey { get { return GetBitmap("lock_page_grey"); } }
        internal static global::System.Drawing.Bitmap lock_page_purple { get { return GetBitmap("lock_page_purple"); } }
        internal static global::System.Drawing.Bitmap lock_page_red { get { return GetBitmap("lock_page_red"); } }
        internal static global::System.Drawing.Bitmap lock_page_yellow { get { return GetBitmap("lock_page_yellow"); } }
        internal static global::System.Drawing.Bitmap locked { get { return GetBitmap("locked"); } }
        internal static global::System.Drawing.Bitmap loding { get { return GetBitmap("loding"); } }
        internal static global::System.Drawing.Bitmap logo { get { return GetBitmap("logo"); } }
        internal static global::System.Drawing.Bitmap LUNGS_Img { get { return GetBitmap("LUNGS_Img"); } }
        internal static global::System.Drawing.Bitmap mail_attachment { get { return GetBitmap("mail_attachment"); } }
        internal static global::System.Drawing.Bitmap master_card { get { return GetBitmap("master_card"); } }
        internal static global::System.Drawing.Bitmap monitor { get { return GetBitmap("monitor"); } }
        internal static global::System.Drawing.Bitmap mp3_music_file { get { return GetBitmap("mp3_music_file"); } }
        internal static global::System.Drawing.Bitmap ms_word { get { return GetBitmap("ms_word"); } }
        internal static global::System.Drawing.Bitmap music_blue { get { return GetBitmap("music_blue"); } }
        internal static global::System.Drawing.Bitmap music_green { get { return GetBitmap("music_green"); } }
        internal static global::System.Drawing.Bitmap music_grey { get { return GetBitmap("music_grey"); } }
        internal static global::System.Drawing.Bitmap music_orange { get { return GetBitmap("music_orange"); } }
        internal static global::System.Drawing.Bitmap music_purple { get { return GetBitmap("music_purple"); } }
        internal static global::System.Drawing.Bitmap music_yellow { get { return GetBitmap("music_yellow"); } }
        internal static global::System.Drawing.Bitmap NORBETOR_Icon { get { return GetBitmap("NORBETOR_Icon"); } }
        internal static global::System.Drawing.Bitmap office_calendar { get { return GetBitmap("office_calendar"); } }
        internal static global::System.Drawing.Bitmap omit_page_blue { get { return GetBitmap("omit_page_blue"); } }
        internal static global::System.Drawing.Bitmap omit_page_green { get { return GetBitmap("omit_page_green"); } }
        internal static global::System.Drawing.Bitmap omit_page_orange { get { return GetBitmap("omit_page_orange"); } }
        internal static global::System.Drawing.Bitmap omit_page_purple { get { return GetBitmap("omit_page_purple"); } }
        internal static global::System.Drawing.Bitmap omit_page_red { get { return GetBitmap("omit_page_red"); } }
        internal static global::System.Drawing.Bitmap omit_page_yellow { get { return GetBitmap("omit_page_yellow"); } }
        internal static global::System.Drawing.Bitmap open_db { get { return GetBitmap("open_db"); } }
        internal static global::System.Drawing.Bitmap open_db_2 { get { return GetBitmap("open_db_2"); } }
        internal static global::System.Drawing.Bitmap open_from { get { return GetBitmap("open_from"); } }
        internal static global::System.Drawing.Bitmap page_has_warnings { get { return GetBitmap("page_has_warnings"); } }
        internal static global::System.Drawing.Bitmap page_load_failed { get { return GetBitmap("page_load_failed"); } }
        internal static global::System.Drawing.Bitmap page_loaded { get { return GetBitmap("page_loaded"); } }
        internal static global::System.Drawing.Bitmap participants_invalid { get { return GetBitmap("participants_invalid"); } }
        internal static global::System.Drawing.Bitmap participants_risk { get { return GetBitmap("participants_risk"); } }
        internal static global::System.Drawing.Bitmap pdf { get { return GetBitmap("pdf"); } }
        internal static global::System.Drawing.Bitmap photoshop_file { get { return GetBitmap("photoshop_file"); } }
        internal static global::System.Drawing.Bitmap popular { get { return GetBitmap("popular"); } }
        internal static global::System.Drawing.Bitmap preferences_desktop { get { return GetBitmap("preferences_desktop"); } }
        internal static global::System.Drawing.Bitmap printer { get { return GetBitmap("printer"); } }
        internal static global::System.Drawing.Bitmap printer_blue { get { return GetBitmap("printer_blue"); } }
        internal static global::System.Drawing.Bitmap printer_green { get { return GetBitmap("printer_green"); } }
        internal static global::System.Drawing.Bitmap printer_grey { get { return GetBitmap("printer_grey"); } }
        internal static global::System.Drawing.Bitmap printer_orange { get { return GetBitmap("printer_orange"); } }
        internal static global::System.Drawing.Bitmap printer_pearl { get { return GetBitmap("printer_pearl"); } }
        internal static global::System.Drawing.Bitmap printer_purple { get { return GetBitmap("printer_purple"); } }
        internal static global::System.Drawing.Bitmap printer_red { get { return GetBitmap("printer_red"); } }
        internal static global::System.Drawing.Bitmap printer_yellow { get { return GetBitmap("printer_yellow"); } }
        internal static global::System.Drawing.Bitmap process_stop { get { return GetBitmap("process_stop"); } }
        internal static global::System.Drawing.Bitmap quest_load_failed { get { return GetBitmap("quest_load_failed"); } }
        internal static global::System.Drawing.Bitmap quest_loaded { get { return GetBitmap("quest_loaded"); } }
        internal static global::System.Drawing.Bitmap quest_loaded_with_warning { get { return GetBitmap("quest_loaded_with_warning"); } }
        internal static global::System.Drawing.Bitmap quest_similar_part_in_survey { get { return GetBitmap("quest_similar_part_in_survey"); } }
        internal static global::System.Drawing.Bitmap quest_transfer_failed { get { return GetBitmap("quest_transfer_failed"); } }
        internal static global::System.Drawing.Bitmap quest_transferred { get { return GetBitmap("quest_transferred"); } }
        internal static global::System.Drawing.Bitmap quest_transferred_no_status { get { return GetBitmap("quest_transferred_no_status"); } }
        internal static global::System.Drawing.Bitmap questionare_save { get { return GetBitmap("questionare_save"); } }
        internal static global::System.Drawing.Bitmap quicktime_movie_file { get { return GetBitmap("quicktime_movie_file"); } }
        internal static global::System.Drawing.Bitmap remove_item_blue { get { return GetBitmap("remove_item_blue"); } }
        internal static global::System.Drawing.Bitmap remove_item_green { get { return GetBitmap("remove_item_green"); } }
        internal static global::System.Drawing.Bitmap remove_item_orange { get { return GetBitmap("remove_item_orange"); } }
        internal static global::System.Drawing.Bitmap remove_item_purple { get { return GetBitmap("remove_item_purple"); } }
        internal static global::System.Drawing.Bitmap remove_item_red { get { return GetBitmap("remove_item_red"); } }
        internal static global::System.Drawing.Bitmap remove_item_yellow { get { return GetBitmap("remove_item_yellow"); } }
        internal static global::System.Drawing.Bitmap remove_user_blue { get { return GetBitmap("remove_user_blue"); } }
        internal static global::System.Drawing.Bitmap remove_user_green { get { return GetBitmap("remove_user_green"); } }
        internal static global::System.Drawing.Bitmap remove_user_orange { get { return GetBitmap("remove_user_orange"); } }
        internal static global::System.Drawing.Bitmap remove_user_purple { get { return GetBitmap("remove_user_purple"); } }
        internal static global::System.Drawing.Bitmap remove_user_red { get { return GetBitmap("remove_user_red"); } }
        internal static global::System.Drawing.Bitmap remove_user_yellow { get { return GetBitmap("remove_user_yellow"); } }
        internal static global::System.Drawing.Bitmap restrict_page_blue { get { return GetBitmap("restrict_page_blue"); } }
        internal static global::System.Drawing.Bitmap restrict_page_green { get { return GetBitmap("restrict_page_green"); } }
        internal static global::System.Drawing.Bitmap restrict_page_grey { get { return GetBitmap("restrict_page_grey"); } }
        internal static global::System.Drawing.Bitmap restrict_page_orange { get { return GetBitmap("restrict_page_orange"); } }
        internal static global::System.Drawing.Bitmap restrict_page_purple { get { return GetBitmap("restrict_page_purple"); } }
        internal static global::System.Drawing.Bitmap restrict_page_red { get { return GetBitmap("restrict_page_red"); } }
        internal static global::System.Drawing.Bitmap right_blue { get { return GetBitmap("right_blue"); } }
        internal static global::System.Drawing.Bitmap right_green { get { return GetBitmap("right_green"); } }
        internal static global::System.Drawing.Bitmap right_orange { get { return GetBitmap("right_orange"); } }
        internal static global::System.Drawing.Bitmap right_purple { get { return GetBitmap("right_purple"); } }
        internal static global::System.Drawing.Bitmap right_red { get { return GetBitmap("right_red"); } }
        internal static global::System.Drawing.Bitmap right_yellow { get { return GetBitmap("right_yellow"); } }
        internal static global::System.Drawing.Bitmap risk_list { get { return GetBitmap("risk_list"); } }
        internal static global::System.Drawing.Bitmap risk_list_3 { get { return GetBitmap("risk_list_3"); } }
        internal static global::System.Drawing.Bitmap risk_list2 { get { return GetBitmap("risk_list2"); } }
        internal static global::System.Drawing.Bitmap save_16x16 { get { return GetBitmap("save_16x16"); } }
        internal static global::System.Drawing.Bitmap save_master { get { return GetBitmap("save_master"); } }
        internal static global::System.Drawing.Bitmap search_blue { get { return GetBitmap("search_blue"); } }
        internal static global::System.Drawing.Bitmap search_folder_blue { get { return GetBitmap("search_folder_blue"); } }
        internal static global::System.Drawing.Bitmap search_folder_green { get { return GetBitmap("search_folder_green"); } }
        internal static global::System.Drawing.Bitmap search_folder_grey { get { return GetBitmap("search_folder_grey"); } }
        internal static global::System.Drawing.Bitmap search_folder_orange { get { return GetBitmap("search_folder_orange"); } }
        internal static global::System.Drawing.Bitmap search_folder_purple { get { return GetBitmap("search_folder_purple"); } }
        internal static global::System.Drawing.Bitmap search_folder_red { get { return GetBitmap("search_folder_red"); } }
        internal static global::System.Drawing.Bitmap search_green { get { return GetBitmap("search_green"); } }
        internal static global::System.Drawing.Bitmap search_grey { get { return GetBitmap("search_grey"); } }
        internal static global::System.Drawing.Bitmap search_icon_blue { get { return GetBitmap("search_icon_blue"); } }
        internal static global::System.Drawing.Bitmap search_icon_green { get { return GetBitmap("search_icon_green"); } }
        internal static global::System.Drawing.Bitmap search_icon_grey { get { return GetBitmap("search_icon_grey"); } }
        internal static global::System.Drawing.Bitmap search_icon_orange { get { return GetBitmap("search_icon_orange"); } }
        internal static global::System.Drawing.Bitmap search_icon_purple { get { return GetBitmap("search_icon_purple"); } }
        internal static global::System.Drawing.Bitmap search_icon_red { get { return GetBitmap("search_icon_red"); } }
        internal static global::System.Drawing.Bitmap search_orange { get { return GetBitmap("search_orange"); } }
        internal static global::System.Drawing.Bitmap search_purple { get { return GetBitmap("search_purple"); } }
        internal static global::System.Drawing.Bitmap search_red { get { return GetBitmap("search_red"); } }
        internal static global::System.Drawing.Bitmap select_db { get { return GetBitmap("select_db"); } }
        internal static global::System.Drawing.Bitmap shopping_bag_blue { get { return GetBitmap("shopping_bag_blue"); } }
        internal static global::System.Drawing.Bitmap shopping_bag_green { get { return GetBitmap("shopping_bag_green"); } }
        internal static global::System.Drawing.Bitmap shopping_bag_orange { get { return GetBitmap("shopping_bag_orange"); } }
        internal static global::System.Drawing.Bitmap shopping_bag_purple { get { return GetBitmap("shopping_bag_purple"); } }
        internal static global::System.Drawing.Bitmap shopping_bg_grey { get { return GetBitmap("shopping_bg_grey"); } }
        internal static global::System.Drawing.Bitmap shopping_cart { get { return GetBitmap("shopping_cart"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_blue { get { return GetBitmap("shopping_cart_blue"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_green { get { return GetBitmap("shopping_cart_green"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_grey { get { return GetBitmap("shopping_cart_grey"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_orange { get { return GetBitmap("shopping_cart_orange"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_purple { get { return GetBitmap("shopping_cart_purple"); } }
        internal static global::System.Drawing.Bitmap shopping_cart_yellow { get { return GetBitmap("shopping_cart_yellow"); } }
        internal static global::System.Drawing.Bitmap sitemap_blue { get { return GetBitmap("sitemap_blue"); } }
        internal static global::System.Drawing.Bitmap sitemap_green { get { return GetBitmap("sitemap_green"); } }
        internal static global::System.Drawing.Bitmap sitemap_orange { get { return GetBitmap("sitemap_orange"); } }
        internal static global::System.Drawing.Bitmap sitemap_pink { get { return GetBitmap("sitemap_pink"); } }
        internal static global::System.Drawing.Bitmap sitemap_purple { get { return GetBitmap("sitemap_purple"); } }
        internal static global::System.Drawing.Bitmap sitemap_red { get { return GetBitmap("sitemap_red"); } }
        internal static global::System.Drawing.Bitmap sitemap_yellow { get { return GetBitmap("sitemap_yellow"); } }
        internal static global::System.Drawing.Bitmap speaker_blue { get { return GetBitmap("speaker_blue"); } }
        internal static global::System.Drawing.Bitmap speaker_green { get { return GetBitmap("speaker_green"); } }
        internal static global::System.Drawing.Bitmap speaker_grey { get { return GetBitmap("speaker_grey"); } }
        internal static global::System.Drawing.Bitmap speaker_orange { get { return GetBitmap("speaker_orange"); } }
        internal static global::System.Drawing.Bitmap speaker_purple { get { return GetBitmap("speaker_purple"); } }
        internal static global::System.Drawing.Bitmap speaker_yellow { get { return GetBitmap("speaker_yellow"); } }
        internal static global::System.Drawing.Icon spirola { get { return GetIcon("spirola"); } }
        internal static global::System.Drawing.Bitmap stats1 { get { return GetBitmap("stats1"); } }
        internal static global::System.Drawing.Bitmap stats2 { get { return GetBitmap("stats2"); } }
        internal static global::System.Drawing.Bitmap stats3 { get { return GetBitmap("stats3"); } }
        internal static global::System.Drawing.Bitmap stats4 { get { return GetBitmap("stats4"); } }
        internal static global::System.Drawing.Bitmap stats5 { get { return GetBitmap("stats5"); } }
        internal static global::System.Drawing.Bitmap system_lock_screen { get { return GetBitmap("system_lock_screen"); } }
        internal static global::System.Drawing.Bitmap system_log_out { get { return GetBitmap("system_log_out"); } }
        internal static global::System.Drawing.Bitmap system_search { get { return GetBitmap("system_search"); } }
        internal static global::System.Drawing.Bitmap system_users { get { return GetBitmap("system_users"); } }
        internal static global::System.Drawing.Bitmap text_file { get { return GetBitmap("text_file"); } }
        internal static global::System.Drawing.Bitmap unlocked { get { return GetBitmap("unlocked"); } }
        internal static global::System.Drawing.Bitmap up_blue { get { return GetBitmap("up_blue"); } }
        internal static global::System.Drawing.Bitmap up_green { get { return GetBitmap("up_green"); } }
        internal static global::System.Drawing.Bitmap up_orange { get { return GetBitmap("up_orange"); } }
        internal static global::System.Drawing.Bitmap up_purple { get { return GetBitmap("up_purple"); } }
        internal static global::System.Drawing.Bitmap up_red { get { return GetBitmap("up_red"); } }
        internal static global::System.Drawing.Bitmap up_yellow { get { return GetBitmap("up_yellow"); } }
        internal static global::System.Drawing.Bitmap upload_page_blue { get { return GetBitmap("upload_page_blue"); } }
        internal static global::System.Drawing.Bitmap upload_page_green { get { return GetBitmap("upload_page_green"); } }
        internal static global::System.Drawing.Bitmap upload_page_grey { get { return GetBitmap("upload_page_grey"); } }
        internal static global::System.Drawing.Bitmap upload_page_orange { get { return GetBitmap("upload_page_orange"); } }
        internal static global::System.Drawing.Bitmap upload_page_purple { get { return GetBitmap("upload_page_purple"); } }
        internal static global::System.Drawing.Bitmap upload_page_red { get { return GetBitmap("upload_page_red"); } }
        internal static global::System.Drawing.Bitmap upload_page_yellow { get { return GetBitmap("upload_page_yellow"); } }
        internal static global::System.Drawing.Bitmap user_comment_blue { get { return GetBitmap("user_comment_blue"); } }
        internal static global::System.Drawing.Bitmap user_comment_green { get { return GetBitmap("user_comment_green"); } }
        internal static global::System.Drawing.Bitmap user_comment_grey { get { return GetBitmap("user_comment_grey"); } }
        internal static global::System.Drawing.Bitmap user_comment_orange { get { return GetBitmap("user_comment_orange"); } }
        internal static global::System.Drawing.Bitmap user_comment_purple { get { return GetBitmap("user_comment_purple"); } }
        internal static global::System.Drawing.Bitmap user_comment_red { get { return GetBitmap("user_comment_red"); } }
        internal static global::System.Drawing.Bitmap user_group { get { return GetBitmap("user_group"); } }
        internal static global::System.Drawing.Bitmap user_group2 { get { return GetBitmap("user_group2"); } }
        internal static global::System.Drawing.Bitmap user_group3 { get { return GetBitmap("user_group3"); } }
        internal static global::System.Drawing.Bitmap user_group4 { get { return GetBitmap("user_group4"); } }
        internal static global::System.Drawing.Bitmap user_login_blue { get { return GetBitmap("user_login_blue"); } }
        internal static global::System.Drawing.Bitmap user_login_green { get { return GetBitmap("user_login_green"); } }
        internal static global::System.Drawing.Bitmap user_login_orange { get { return GetBitmap("user_login_orange"); } }
        internal static global::System.Drawing.Bitmap user_login_purple { get { return GetBitmap("user_login_purple"); } }
        internal static global::System.Drawing.Bitmap user_login_red { get { return GetBitmap("user_login_red"); } }
        internal static global::System.Drawing.Bitmap user_login_yellow { get { return GetBitmap("user_login_yellow"); } }
        internal static global::System.Drawing.Bitmap user_trash_full { get { return GetBitmap("user_trash_full"); } }
        internal static global::System.Drawing.Bitmap view_refresh { get { return GetBitmap("view_refresh"); } }
        internal static global::System.Drawing.Bitmap visa { get { return GetBitmap("visa"); } }
        internal static global::System.Drawing.Bitmap vote_user_blue { get { return GetBitmap("vote_user_blue"); } }
        internal static global::System.Drawing.Bitmap vote_user_green { get { return GetBitmap("vote_user_green"); } }
        internal static global::System.Drawing.Bitmap vote_user_orange { get { return GetBitmap("vote_user_orange"); } }
        internal static global::System.Drawing.Bitmap vote_user_purple { get { return GetBitmap("vote_user_purple"); } }
        internal static global::System.Drawing.Bitmap vote_user_red { get { return GetBitmap("vote_user_red"); } }
        internal static global::System.Drawing.Bitmap vote_user_yellow { get { return GetBitmap("vote_user_yellow"); } }
        internal static global::System.Drawing.Bitmap web_page_blue { get { return GetBitmap("web_page_blue"); } }
        internal static global::System.Drawing.Bitmap web_page_green { get { return GetBitmap("web_page_green"); } }
        internal static global::System.Drawing.Bitmap web_page_grey { get { return GetBitmap("web_page_grey"); } }
        internal static global::System.Drawing.Bitmap web_page_orange { get { return GetBitmap("web_page_orange"); } }
        internal static global::System.Drawing.Bitmap web_page_purple { get { return GetBitmap("web_page_purple"); } }
        internal static global::System.Drawing.Bitmap window_media_file { get { return GetBitmap("window_media_file"); } }
        internal static global::System.Drawing.Bitmap window_new { get { return GetBitmap("window_new"); } }
        internal static global::System.Drawing.Bitmap zip_file { get { return GetBitmap("zip_file"); } }
    }
}
