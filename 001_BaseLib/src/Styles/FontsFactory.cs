using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using Base_Lib.Settings;

namespace Base_Lib.Styles
{
  /// <summary>
  /// This class provides fonts with different size, style and name that form the user interface (UI) of the application. 
  /// The default ony that is of interest is the font name.
  /// </summary>
  public class FontsFactory
  {

    #region Fields
    /// <summary>
    /// Changing DefaultFontName affects only factories created later with the parameterless
    /// constructor; existing factories keep their name.
    /// </summary>
    protected static string _defaultFontName = "Arial";
    protected string _fontName;

    // Cached fonts
    protected Dictionary<string, Font>  _fonts = new Dictionary<string, Font>(30); 
    #endregion
    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="fontName">Name of the font to be used </param>
    public FontsFactory(string fontName)
    {
      _fontName = fontName;
    }

    public FontsFactory()
    {
      _fontName = FontsFactory.DefaultFontName;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Gets and sets teh default font name.
    /// </summary>
    public static string DefaultFontName
    {
      get { return _defaultFontName; }
      set { _defaultFontName = value; }
    }

    #endregion
    
    #region Public
    /// <summary>
    /// Gets the font with specified parameters.
    /// </summary>
    /// <param name="fontSize">The size of the font - can be float</param>
    /// <param name="fontStyle">Font style - must be one value of the FontStyle enumeration</param>
    /// <returns>Font with the specification. This font must not be disposed and 
    /// it can NOT be used as an owner of another member field because the creator of the font
    /// will have no control of it. This means it can not be passed as a paramenter of the constructor
    /// that expect a font and stored in a member field. To use its properties it can be passed 
    /// to methods.
    /// </returns>
    public Font GetFont(float fontSize, FontStyle fontStyle)
    {
      // Check - Font size must be in halves.
      int sizeInt, sizeDec;
      // The size must split into whole and fraction parts as checked by GetFontSizeParts; any
      // other size causes an exception before any lookup.
      if(!HelperFunctions.GetFontSizeParts(fontSize, out sizeInt, out sizeDec))
      {
        ExceptionProcessor.ThrowSpirolsException("Error: Invalid size for font:" + fontSize + ".");
      }

      Font retVal;

      // The key holds size parts and style only, not the font name, which is safe because each
      // factory has a single font name for its lifetime. For example, 11 Regular gives a key like
      // "11_<fraction part>_0".
      StringBuilder builder = new StringBuilder(200);
      builder.Append(sizeInt);
      builder.Append("_");
      builder.Append(sizeDec);
      builder.Append("_");
      builder.Append((int)fontStyle);
      string key = builder.ToString();

      // The Dictionary is not locked, so fonts should be requested from one thread only, normally
      // the user-interface thread.
      if(!_fonts.TryGetValue(key, out retVal))
      {
        // The font is stored under its key and the same instance is returned on every later call,
        // which is why callers must not dispose it.
        retVal = new Font(_fontName, fontSize, fontStyle, GraphicsUnit.Point, (byte)(0));
        _fonts.Add(key, retVal);
      }

      return retVal;
    }


    #endregion

  }
}
