/*
 * Pairs a font obtained from a FontsFactory with a solid brush of a given color, so drawing code
 * can pass both together.
 */
using System.Drawing;

namespace CYLADOR.Styles
{
	/// <summary>
	/// A helper class to store the font and its corresponding brush
	/// </summary>
	public class FontInfo
	{
		#region Data Members

		protected Font _fontOfFontInfo;
		protected SolidBrush _brushOfFontInfo;

		#endregion

		#region Constructors

		public FontInfo(FontsFactory fontsFactory, Color fontColor, 
						int fontSize, FontStyle fontStyle)
		{
			_fontOfFontInfo = fontsFactory.GetFont(fontSize, fontStyle);
			// Each instance creates its own brush.
			_brushOfFontInfo = new SolidBrush(fontColor);
		}

		#endregion

		#region Properties

		public Font FontOfFontInfo { get { return _fontOfFontInfo; } }
		public SolidBrush BrushOfFontInfo { get { return _brushOfFontInfo; } }
		#endregion
	}
}
