namespace Chuletas.Properties
{
    /// <summary>
    /// The program's images and texts, read from Resources.resx. Written by hand in the form the
    /// resource designer gives.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Chuletas.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap about_facebook
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("about_facebook", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap about_tuenti
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("about_tuenti", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap about_twitter
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("about_twitter", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap app_button
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("app_button", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap BackgroundGlossy
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BackgroundGlossy", resourceCulture))); }
        }

        internal static string Common
        {
            get { return ResourceManager.GetString("Common", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap doc_background
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_background", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap doc_preview
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_preview", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap doc_properties
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_properties", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap doc_size
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_size", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap doc_style
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_style", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap doc_template
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_template", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap document
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("document", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap document_new
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("document_new", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_copy
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_copy", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_cut
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_cut", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_delete
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_delete", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_find
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_find", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_find_small
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_find_small", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_html
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_html", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_paste
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_paste", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_paste_normal
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_paste_normal", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_paste_plain
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_paste_plain", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_redo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_redo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_replace
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_replace", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap edit_undo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_undo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap element_size
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("element_size", resourceCulture))); }
        }

        internal static string Equation_ConductorResistance
        {
            get { return ResourceManager.GetString("Equation_ConductorResistance", resourceCulture); }
        }

        internal static string Equation_CoulombLaw
        {
            get { return ResourceManager.GetString("Equation_CoulombLaw", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap equation_editor
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("equation_editor", resourceCulture))); }
        }

        internal static string Equation_ElectricField
        {
            get { return ResourceManager.GetString("Equation_ElectricField", resourceCulture); }
        }

        internal static string Equation_EquivalentsPiRadians
        {
            get { return ResourceManager.GetString("Equation_EquivalentsPiRadians", resourceCulture); }
        }

        internal static string Equation_FlowDensity
        {
            get { return ResourceManager.GetString("Equation_FlowDensity", resourceCulture); }
        }

        internal static string Equation_FourierTransform
        {
            get { return ResourceManager.GetString("Equation_FourierTransform", resourceCulture); }
        }

        internal static string Equation_JouleLaw
        {
            get { return ResourceManager.GetString("Equation_JouleLaw", resourceCulture); }
        }

        internal static string Equation_ParabolicMovementPosition
        {
            get { return ResourceManager.GetString("Equation_ParabolicMovementPosition", resourceCulture); }
        }

        internal static string Equation_Power
        {
            get { return ResourceManager.GetString("Equation_Power", resourceCulture); }
        }

        internal static string Equation_Relativity
        {
            get { return ResourceManager.GetString("Equation_Relativity", resourceCulture); }
        }

        internal static string Equation_RotationMatrix
        {
            get { return ResourceManager.GetString("Equation_RotationMatrix", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap file_clean_html
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_clean_html", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_format_cht
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_format_cht", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_format_html
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_format_html", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_format_images
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_format_images", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_format_pdf
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_format_pdf", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_format_word
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_format_word", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_load
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_load", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_new
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_new", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_new_web
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_new_web", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_page_settings
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_page_settings", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_print
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_print", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_print_preview
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_print_preview", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_print_quick
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_print_quick", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_save
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_save", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_save_as
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_save_as", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap file_upload
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_upload", resourceCulture))); }
        }

        internal static string Google
        {
            get { return ResourceManager.GetString("Google", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap help_about
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_about", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap help_help
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_help", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap help_small
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_small", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap help_tricks
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_tricks", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap help_update
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help_update", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_delete
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_delete", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_open
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_open", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_position
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_position", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_position_inline
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_position_inline", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_position_left
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_position_left", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_position_right
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_position_right", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_replace
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_replace", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_restore
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_restore", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_rotate
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_rotate", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_rotate_90left
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_rotate_90left", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_rotate_90right
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_rotate_90right", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_rotate_horizontal_flip
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_rotate_horizontal_flip", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_rotate_vertical_flip
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_rotate_vertical_flip", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap image_save
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("image_save", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_abbreviation
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_abbreviation", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_chart
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_chart", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_datetime
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_datetime", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_formula
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_formula", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_horizontal_line
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_horizontal_line", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_hyperlink
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_hyperlink", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_image
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_image", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_keyword
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_keyword", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_quote
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_quote", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap insert_table
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("insert_table", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap KryptonUrlLinkLabelDefaultIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("KryptonUrlLinkLabelDefaultIcon", resourceCulture))); }
        }

        internal static string Mystique
        {
            get { return ResourceManager.GetString("Mystique", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap navigation_icon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_icon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_image
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_image", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_quote
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_quote", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_table
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_table", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_1", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_2
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_2", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_3
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_3", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_4
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_4", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_5
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_5", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap navigation_title_6
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("navigation_title_6", resourceCulture))); }
        }

        internal static string Office2003
        {
            get { return ResourceManager.GetString("Office2003", resourceCulture); }
        }

        internal static string Office2007
        {
            get { return ResourceManager.GetString("Office2007", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap options_colors
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_colors", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_desktop_layout
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_desktop_layout", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_language
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_language", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_layout
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_layout", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_sections
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_sections", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_spacing
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_spacing", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap options_zoom
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("options_zoom", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap print_warning
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("print_warning", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap printer
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("printer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap program_logo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("program_logo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap progress_bar
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("progress_bar", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap progress_circle
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("progress_circle", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap qat_hide
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qat_hide", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap qat_print
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qat_print", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap qat_save
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qat_save", resourceCulture))); }
        }

        internal static string quality_test
        {
            get { return ResourceManager.GetString("quality_test", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap search_search
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search_search", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap settings_reset
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("settings_reset", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap size_automatic
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("size_automatic", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap size_height
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("size_height", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap size_width
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("size_width", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap synonym_next
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("synonym_next", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap table_border_color
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("table_border_color", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_align_center
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_align_center", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_align_justify
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_align_justify", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_align_left
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_align_left", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_align_right
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_align_right", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_backcolor
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_backcolor", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_bold
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_bold", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_case
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_case", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_color
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_color", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_enlarge
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_enlarge", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_erase_format
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_erase_format", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_font
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_font", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_heading_1
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_heading_1", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_heading_2
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_heading_2", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_heading_3
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_heading_3", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_heading_4
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_heading_4", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_indent
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_indent", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_indent_remove
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_indent_remove", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_italic
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_italic", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_list_auto
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_list_auto", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_list_bullets
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_list_bullets", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_list_numbers
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_list_numbers", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_shrink
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_shrink", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_subscript
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_subscript", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_superscript
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_superscript", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_title
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_title", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap text_underline
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("text_underline", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tool_detect_language
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tool_detect_language", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_compress
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_compress", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_settings
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_settings", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_spellcheck
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_spellcheck", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_summarizer
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_summarizer", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_summarizer_generate
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_summarizer_generate", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_synonym
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_synonym", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_translator
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_translator", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_web_search
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_web_search", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_wolfram
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_wolfram", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_wolfram_logo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_wolfram_logo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap tools_wolfram_query
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools_wolfram_query", resourceCulture))); }
        }

        internal static global::System.Drawing.Icon TrayIcon
        {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("TrayIcon", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap update_download
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("update_download", resourceCulture))); }
        }

        internal static string WelcomeDocument
        {
            get { return ResourceManager.GetString("WelcomeDocument", resourceCulture); }
        }

        internal static string Wikipedia
        {
            get { return ResourceManager.GetString("Wikipedia", resourceCulture); }
        }

        internal static string Xuletas
        {
            get { return ResourceManager.GetString("Xuletas", resourceCulture); }
        }
    }
}
