/*
 * Stores four code fonts in user settings, each as a family name, a style and a size under its own
 * keys. On read, each font is rebuilt with the default family, regular style and size 10.2 passed
 * as fallbacks. Each getter builds a new Font on every read and returns null when the stored
 * values cannot be made into a font. Each Save method writes back the three parts of a font.
 * ChooseFont shows the standard font dialog limited to the same three parts.
 */
using System.Drawing;
using System.Windows.Forms;

static class FontSettings
{

	//Code Font
	private const string DefaultFontFamilyName = "Consolas";
	private const System.Drawing.FontStyle DefaultFontStyle = System.Drawing.FontStyle.Regular;
	private const float DefaultFontSize = 10.2f;
	private const string SnippetSourceFontFamilyNameKey = "snippet_source_font_family_name";
	private const string SnippetSourceFontStyleKey = "snippet_source_font_style";
	private const string SnippetSourceFontSizeKey = "snippet_source_font_size";
	private const string SnippetTargetFontFamilyNameKey = "snippet_target_font_family_name";
	private const string SnippetTargetFontStyleKey = "snippet_target_font_style";
	private const string SnippetTargetFontSizeKey = "snippet_target_font_size";
	private const string OriginalCodeFontFamilyNameKey = "original_code_font_family_name";
	private const string OriginalCodeFontStyleKey = "original_code_font_style";
	private const string OriginalCodeFontSizeKey = "original_code_font_size";
	private const string ConvertedCodeFontFamilyNameKey = "converted_code_font_family_name";
	private const string ConvertedCodeFontStyleKey = "converted_code_font_style";
	private const string ConvertedCodeFontSizeKey = "converted_code_font_size";
	/// <summary>
	/// Built from the constants alone, ignoring saved settings; a new Font is created on each read.
	/// </summary>
	public static System.Drawing.Font DefaultCodeFont
	{
		get
		{
			return new Font(new FontFamily(DefaultFontFamilyName), DefaultFontSize, System.Drawing.FontStyle.Regular);
		}
	}
	public static System.Drawing.Font SnippetSourceFont
	{
		get
		{
			var fontFamilyName = UserSettings.GetString(SnippetSourceFontFamilyNameKey, DefaultFontFamilyName);
			var fontStyle = UserSettings.GetEnum<System.Drawing.FontStyle>(SnippetSourceFontStyleKey, System.Drawing.FontStyle.Regular);
			var fontSize = UserSettings.GetFloat(SnippetSourceFontSizeKey, DefaultFontSize);
		   // Constructing the FontFamily throws for a family name that is not installed. That and
		   // any other construction failure are caught and returned as null, so callers must
		   // handle a null font.
		   try
		   {
			return new Font(new FontFamily(fontFamilyName), fontSize, fontStyle);
		   }
		   catch
		   {
		   }
		   return null;
		}
	}
	/// <summary>
	/// Same pattern as SnippetSourceFont, read from the target keys.
	/// </summary>
	public static System.Drawing.Font SnippetTargetFont
	{
		get
		{
			var fontFamilyName = UserSettings.GetString(SnippetTargetFontFamilyNameKey, DefaultFontFamilyName);
			var fontStyle = UserSettings.GetEnum<System.Drawing.FontStyle>(SnippetTargetFontStyleKey, System.Drawing.FontStyle.Regular);
			var fontSize = UserSettings.GetFloat(SnippetTargetFontSizeKey, DefaultFontSize);
		   try
		   {
			return new Font(new FontFamily(fontFamilyName), fontSize, fontStyle);
		   }
		   catch
		   {
		   }
		   return null;
		}
	}
	public static System.Drawing.Font OriginalCodeFont
	{
		get
		{
			var fontFamilyName = UserSettings.GetString(OriginalCodeFontFamilyNameKey, DefaultFontFamilyName);
			var fontStyle = UserSettings.GetEnum<System.Drawing.FontStyle>(OriginalCodeFontStyleKey, System.Drawing.FontStyle.Regular);
			var fontSize = UserSettings.GetFloat(OriginalCodeFontSizeKey, DefaultFontSize);
		   try
		   {
			return new Font(new FontFamily(fontFamilyName), fontSize, fontStyle);
		   }
		   catch
		   {
		   }
		   return null;
		}
	}
	public static System.Drawing.Font ConvertedCodeFont
	{
		get
		{
			var fontFamilyName = UserSettings.GetString(ConvertedCodeFontFamilyNameKey, DefaultFontFamilyName);
			var fontStyle = UserSettings.GetEnum<System.Drawing.FontStyle>(ConvertedCodeFontStyleKey, System.Drawing.FontStyle.Regular);
			var fontSize = UserSettings.GetFloat(ConvertedCodeFontSizeKey, DefaultFontSize);
		   try
		   {
			return new Font(new FontFamily(fontFamilyName), fontSize, fontStyle);
		   }
		   catch
		   {
		   }
		   return null;
		}
	}
	/// <summary>
	/// Writes the family name, style and size under the source keys, and the next read of
	/// SnippetSourceFont rebuilds a matching font from them. codeFont must not be null, because its
	/// members are read directly.
	/// </summary>
	public static void SaveSnippetSourceFont(System.Drawing.Font codeFont)
	{
		UserSettings.SetString(SnippetSourceFontFamilyNameKey, codeFont.FontFamily.Name);
		UserSettings.SetEnum<System.Drawing.FontStyle>(SnippetSourceFontStyleKey, codeFont.Style);
		UserSettings.SetFloat(SnippetSourceFontSizeKey, codeFont.Size);
	}
	public static void SaveSnippetTargetFont(System.Drawing.Font codeFont)
	{
		UserSettings.SetString(SnippetTargetFontFamilyNameKey, codeFont.FontFamily.Name);
		UserSettings.SetEnum<System.Drawing.FontStyle>(SnippetTargetFontStyleKey, codeFont.Style);
		UserSettings.SetFloat(SnippetTargetFontSizeKey, codeFont.Size);
	}
	public static void SaveOriginalCodeFont(System.Drawing.Font codeFont)
	{
		UserSettings.SetString(OriginalCodeFontFamilyNameKey, codeFont.FontFamily.Name);
		UserSettings.SetEnum<System.Drawing.FontStyle>(OriginalCodeFontStyleKey, codeFont.Style);
		UserSettings.SetFloat(OriginalCodeFontSizeKey, codeFont.Size);
	}
	public static void SaveConvertedCodeFont(System.Drawing.Font codeFont)
	{
		UserSettings.SetString(ConvertedCodeFontFamilyNameKey, codeFont.FontFamily.Name);
		UserSettings.SetEnum<System.Drawing.FontStyle>(ConvertedCodeFontStyleKey, codeFont.Style);
		UserSettings.SetFloat(ConvertedCodeFontSizeKey, codeFont.Size);
	}


	/// <summary>
	/// Returns the chosen font, or null on cancel. Effects, color, script change and vertical and
	/// vector fonts are turned off, and only existing fonts are accepted, so the result differs
	/// from the starting font only in the family, style and size that the Save methods keep.
	/// </summary>
	public static System.Drawing.Font ChooseFont(System.Drawing.Font defaultFontAndSizeToDefaultTo, System.Windows.Forms.Form frmThisForm)
	{
			using (FontDialog fd = new FontDialog())
			{
				fd.Font = defaultFontAndSizeToDefaultTo;
				fd.ShowEffects = false;
				fd.ShowColor = false;
				fd.AllowScriptChange = false;
				fd.AllowVerticalFonts = false;
				fd.AllowVectorFonts = false;
				fd.FontMustExist = true;
				if (fd.ShowDialog(frmThisForm) == DialogResult.OK)
				{
					return fd.Font;
				}
				else
				{
					return null;
				}
			}
	}
}
