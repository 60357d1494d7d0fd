using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Base_Lib.UserControls
{
  /// <summary>
  /// Tab control whose tab headers can be hidden so that the pages fill the whole control.
  /// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
  public class TabControl : System.Windows.Forms.TabControl
  {
    #region Fields
    private bool _hideTabs;
    #endregion

    #region Constructors
    public TabControl()
    {
    }
    #endregion

    #region Properties
    /// <summary>
    /// Returns or sets whether the tab headers are hidden.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    [DefaultValue(false)]
    public bool HideTabs
    {
      get { return _hideTabs; }
      set
      {
        // Setting the same value again returns early, so UpdateStyles is not called for a change
        // that does nothing.
        if (_hideTabs == value) return;

        _hideTabs = value;
        if (value)
        {
          // Hiding tabs forces multiline on, and the Multiline override keeps it on until HideTabs
          // is cleared again.
          Multiline = true;
        }
        this.UpdateStyles();
      }
    }

    /// <summary>
    /// Returns or sets whether more than one row of tabs can be displayed.
    /// Always true while the tabs are hidden.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    public new bool Multiline
    {
      get
      {
        // While tabs are hidden this always reports true, even if base.Multiline was set false
        // before they were hidden.
        if (HideTabs) return true;
        return base.Multiline;
      }
      set
      {
        if (HideTabs)
        {
          base.Multiline = true;
        }
        else
        {
          base.Multiline = value;
        }
      }
    }

    /// <summary>
    /// Gets the area available for the tab pages.
    /// </summary>
    public override Rectangle DisplayRectangle
    {
      get
      {
        if (HideTabs)
        {
          // With hidden tabs the pages fill the whole control, with no border inset and no tab
          // strip.
          return new Rectangle(0, 0, this.Width, this.Height);
        }

        int tabStripHeight;
        int itemHeight;
        if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
        {
          itemHeight = ItemSize.Height;
        }
        else
        {
          // For Left and Right alignment the tabs are turned sideways, so the width of ItemSize is
          // the thickness of the strip.
          itemHeight = ItemSize.Width;
        }

        if (Appearance == TabAppearance.Normal)
        {
          // For example, Normal appearance with ItemSize height 20 and two rows reserves 5 + 20 *
          // 2 = 45 pixels; button styles reserve (3 + 20) * 2 = 46.
          tabStripHeight = 5 + itemHeight * RowCount;
        }
        else
        {
          tabStripHeight = (3 + itemHeight) * RowCount;
        }

        switch (Alignment)
        {
          case TabAlignment.Bottom:
            return new Rectangle(4, 4, this.Width - 8, this.Height - tabStripHeight - 4);
          case TabAlignment.Left:
            return new Rectangle(tabStripHeight, 4, this.Width - tabStripHeight - 4, this.Height - 8);
          case TabAlignment.Right:
            // The strip is on the right, so the page area starts at the normal 4-pixel inset and
            // loses the strip width on the right side.
            return new Rectangle(4, 4, this.Width - tabStripHeight - 4, this.Height - 8);
          default:
            return new Rectangle(4, tabStripHeight, this.Width - 8, this.Height - tabStripHeight - 4);
        }
      }
    }
    #endregion
  }
}
