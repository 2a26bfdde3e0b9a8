/*
 * Plain field holders for parsed markup. HTML_FONT_STYLE is the one public type: a styled text
 * segment that UICommonTools.SetHTMLLanguage renders, reading its content, its font as a size, its
 * color, its style flags and its hypelink_index.
 */
using System;

namespace MessageCenterUI.Common
{
    internal class TAG_ITEM
    {
        public String content = "";
        public int pos = 0;
        public bool is_start = false;
        public bool is_matched = false;
    }

    internal class ANALYSE_ITEM
    {
        public String content = "";
        public int begin = 0;
        public int end = 0;
        public FONT_STYLE style;
        public int para;
    }

    internal class PARAGRAPH_ITEM
    {
        public String content = "";
        public int begin;
        public int end;
    }

    public class HTML_FONT_STYLE
    {
        public String content = "";
        public int font;
        public int font_begin;
        public int font_end;
        /// <summary>
        /// Packed as 0xRRGGBB. When it is rendered, bits above the low 24 are dropped and alpha is
        /// always opaque.
        /// </summary>
        public int color;
        public int color_begin;
        public int color_end;
        public bool bold = false;
        public bool italic = false;
        public bool underline = false;
        public bool hypelink = false;
        public int hypelink_index;
    }
}
