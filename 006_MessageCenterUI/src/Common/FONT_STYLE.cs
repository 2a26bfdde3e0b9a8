namespace MessageCenterUI.Common
{
    /// <summary>
    /// The kind of a matched tag pair in HTMLLanguageConvert.
    /// </summary>
    internal enum FONT_STYLE
    {
        FONT_STYLE_SIZE,
        FONT_STYLE_COLOR,
        FONT_STYLE_BOLD,
        FONT_STYLE_ITALIC,
        FONT_STYLE_UNDERLINE,
        FONT_STYLE_HYPELINK
    }
}
