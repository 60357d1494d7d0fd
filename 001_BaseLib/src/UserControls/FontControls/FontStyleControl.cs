/*
 * A three-button toggle strip for bold, italic and underline that keeps a FontStyle limited to
 * those flags and colors each button to show whether its flag is set. All button clicks go through
 * one shared handler, which flips that button's flag, keeps the other two, assigns the result
 * through the FontStyle property and then raises FontStyleModified. The FontStyle setter and both
 * color setters call RefreshButtons only when the value actually changes, so button colors follow
 * the stored style. ButtonsSize lays the buttons out edge to edge and sizes the control to fit
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Base_Lib.UserControls.FontControls {
   public partial class FontStyleControl : UserControl {
      public delegate void FontStyleModifiedDelegate(object sender, EventArgs e);
      public event FontStyleModifiedDelegate FontStyleModified;

      /// <summary>
      /// Only Bold, Italic and Underline are ever stored here, because the FontStyle setter drops
      /// every other flag.
      /// </summary>
      protected FontStyle _fontStyle;

      protected Color _buttonBackColor_Selected = Color.SteelBlue;
      protected Color _buttonBackColor_Unselected = Color.WhiteSmoke;

      /// <summary>
      /// Lets the constructor's ButtonsSize call lay out the buttons unconditionally; after that,
      /// layout runs only when the size changes.
      /// </summary>
      bool _isInitialized;

      #region Constructors
      public FontStyleControl() {
         InitializeComponent();
         // Replaces the 28-wide designer buttons with 30x30 ones, so the control becomes 90x30.
         this.ButtonsSize = new Size(30,30);
         // _fontStyle starts as Regular, so all three buttons get the unselected color.
         this.RefreshButtons();
         this._isInitialized = true;
      }
      #endregion

      /// <summary>
      /// The empty setter ignores assignments, so the control's size follows ButtonsSize; code
      /// holding a plain Control reference still reaches the inherited Size.
      /// </summary>
      public new Size Size {
         get { return base.Size; }
         set { }
      }

      #region FontSzie
      public float FontSize {
         // Read from the bold button only, relying on all three buttons sharing one size.
         get { return this.button_BoldStyle.Font.Size; }
         set {
            if(value != this.button_BoldStyle.Font.Size) {
               // Both bounds are exclusive: a value equal to or outside MIN_FONT_SIZE or
               // MAX_FONT_SIZE is ignored without error.
               if(Settings.Settings.MIN_FONT_SIZE < value && value < Settings.Settings.MAX_FONT_SIZE) {
                  for(int i = 0; i < 3; i++) {
                     Button button;
                     if(i == 0) {
                        button = this.button_BoldStyle;
                     } else if(i == 1) {
                        button = this.button_ItalicStyle;
                     } else {
                        button = this.button_UnderlineStyle;
                     }                     
                     Font curFont = button.Font;
                     // A Font's size cannot be changed in place, so each button gets a new font
                     // with the same family, style, unit and charset.
                     Font newFont = new Font(curFont.Name, value, curFont.Style, curFont.Unit, curFont.GdiCharSet, curFont.GdiVerticalFont);
                     button.Font = newFont;
                  }
               }
            }
         }
      }
      #endregion

      #region Properties
      public Size ButtonsSize {
         get { return this.button_BoldStyle.Size; }
         set {
            // In design mode nothing is resized or moved.
            if(this.DesignMode)
               return;

            if(!this._isInitialized || this.button_BoldStyle.Size != value) {
               this.SuspendLayout();
               this.button_BoldStyle.Size = value;
               this.button_ItalicStyle.Size = value;
               this.button_UnderlineStyle.Size = value;

               int xpos = 0;
               int ypos = 0;
               // With span 0 the buttons touch: size 30x30 puts them at x = 0, 30 and 60, and the
               // control becomes 90x30.
               int span = 0;

               this.button_BoldStyle.Location = new Point(xpos,ypos);
               this.button_ItalicStyle.Location = new Point(this.button_BoldStyle.Right + span,ypos);
               this.button_UnderlineStyle.Location = new Point(this.button_ItalicStyle.Right + span,ypos);

               // Goes through base.Size because this class's Size setter discards values.
               base.Size = new Size(this.button_UnderlineStyle.Right + xpos,this.button_UnderlineStyle.Bottom + ypos);
               this.ResumeLayout();
            }
         }
      }
      #endregion

      #region FontStyle
      public FontStyle FontStyle {
         get {
            return this._fontStyle;
         }
         set {
            // Rebuilds the style from Regular, so for example Bold|Strikeout is stored as Bold.
            FontStyle fs = FontStyle.Regular;
            if((value & FontStyle.Bold) == FontStyle.Bold)
               fs |= FontStyle.Bold;
            if((value & FontStyle.Italic) == FontStyle.Italic)
               fs |= FontStyle.Italic;
            if((value & FontStyle.Underline) == FontStyle.Underline)
               fs |= FontStyle.Underline;

            // The setter raises no event; only button clicks raise FontStyleModified.
            if(fs != this._fontStyle) {
               this._fontStyle = fs;
               this.RefreshButtons();
            }
         }
      }
      #endregion

      public Color ButtonBackColor_Selected {
         get { return this._buttonBackColor_Selected; }
         set {
            if(this._buttonBackColor_Selected != value) {
               this._buttonBackColor_Selected = value;
               this.RefreshButtons();
            }
         }
      }

      public Color ButtonBackColor_Unselected {
         get { return this._buttonBackColor_Unselected; }
         set {
            if(this._buttonBackColor_Unselected != value) {
               this._buttonBackColor_Unselected = value;
               this.RefreshButtons();
            }
         }
      }

      #region Event Handlers
      void button_StyleButton_Click(object sender,EventArgs e) {
         // fsChange is the clicked flag or Regular (zero), and fsRest keeps the other two flags.
         // Example: from Bold|Underline, an italic click gives all three flags, and a bold click
         // gives Underline.
         FontStyle fsChange,fsRest;
         if(sender == this.button_BoldStyle) {
            if((this.FontStyle & FontStyle.Bold) == FontStyle.Bold) {
               fsChange = FontStyle.Regular;
            } else {
               fsChange = FontStyle.Bold;
            }
            fsRest = this.FontStyle & (FontStyle.Italic | FontStyle.Underline);
         } else if(sender == this.button_ItalicStyle) {
            if((this.FontStyle & FontStyle.Italic) == FontStyle.Italic) {
               fsChange = FontStyle.Regular;
            } else {
               fsChange = FontStyle.Italic;
            }
            fsRest = this.FontStyle & (FontStyle.Bold | FontStyle.Underline);
         } else if(sender == this.button_UnderlineStyle) {
            if((this.FontStyle & FontStyle.Underline) == FontStyle.Underline) {
               fsChange = FontStyle.Regular;
            } else {
               fsChange = FontStyle.Underline;
            }
            fsRest = this.FontStyle & (FontStyle.Bold | FontStyle.Italic);
         } else {
            // Senders other than the three buttons change nothing and raise no event.
            return;
         }
         this.FontStyle = fsChange | fsRest;
         if(this.FontStyleModified != null)
            this.FontStyleModified(this,new EventArgs());
      }
      #endregion

      #region RefreshButtons
      /// <summary>
      /// Reads _fontStyle directly and gives each button the selected color when its flag is set,
      /// otherwise the unselected color.
      /// </summary>
      protected void RefreshButtons() {
         //Bold Button
         if((this._fontStyle & FontStyle.Bold) == FontStyle.Bold) {
            this.button_BoldStyle.BackColor = this.ButtonBackColor_Selected;
         } else {
            this.button_BoldStyle.BackColor = this.ButtonBackColor_Unselected;
         }
         //Italic Button
         if((this._fontStyle & FontStyle.Italic) == FontStyle.Italic) {
            this.button_ItalicStyle.BackColor = this.ButtonBackColor_Selected;
         } else {
            this.button_ItalicStyle.BackColor = this.ButtonBackColor_Unselected;
         }
         //Underline Button
         if((this._fontStyle & FontStyle.Underline) == FontStyle.Underline) {
            this.button_UnderlineStyle.BackColor = this.ButtonBackColor_Selected;
         } else {
            this.button_UnderlineStyle.BackColor = this.ButtonBackColor_Unselected;
         }
      }
      #endregion
   }
}
