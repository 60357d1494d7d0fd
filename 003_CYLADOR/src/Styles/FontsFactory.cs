/*
 * Caches fonts of one family by size and style, so repeated requests for the same pair share a
 * single Font object. The family is fixed when the factory is built; the parameterless constructor
 * reads the static default name at that moment.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CYLADOR.Styles
{
public class FontsFactory
{
	protected string _fontName;
	protected Dictionary<string, Font> _fonts = new Dictionary<string, Font>(30);

	/// <summary>
	/// Constructor
	/// </summary>
	public FontsFactory(string fontName)
	{
		_fontName = fontName;
	}

	/// <summary>
	/// Constructor
	/// </summary>
	public FontsFactory() : this(DefaultFontName)
	{
	}

	public Font GetFont(int fontSize, FontStyle fontStyle)
	{
		Font currentFont;
		System.Text.StringBuilder name = new System.Text.StringBuilder(200);
		name.Append(fontSize);
		name.Append("_");
		name.Append((int)fontStyle);
		// Size 12 with Bold (value 1) gives the key "12_1".
		string fontName = name.ToString();

		// Cached fonts are shared between callers, so disposing one affects every later request
		// for that key.
		if (!_fonts.TryGetValue(fontName, out currentFont))
		{
			currentFont = new Font(_fontName, fontSize, fontStyle, GraphicsUnit.Point, ((byte)(0)));
			_fonts.Add(fontName, currentFont);
		}
		return currentFont;
	}

	#region "Static properties"


	private static string _defaultFontName = "Arial";
	/// <summary>
	/// default font name
	/// </summary>
	public static string DefaultFontName
	{
		get
		{
			return _defaultFontName;
		}
		set
		{
			_defaultFontName = value;
		}
	}


	#endregion
}
}
