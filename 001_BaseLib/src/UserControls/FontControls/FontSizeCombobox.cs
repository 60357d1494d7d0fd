/*
 * Drop-down-only combo box that lists font sizes in half-point steps from MinFontSize to
 * MaxFontSize; SelectedFontSize converts between a size and its position in the list.
 */
using System.Windows.Forms;
using Base_Lib.ExceptionHandling;
using System.ComponentModel;

namespace Base_Lib.UserControls.FontControls
{
   public class FontSizeCombobox: NorvovikComboBox
    {
        #region Constructors

        public FontSizeCombobox()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion

        #region Public methods

        public void InitFontSizeCombobox(float selectedFontSize)
        {
            if (selectedFontSize < MinFontSize || selectedFontSize > MaxFontSize)
                ExceptionProcessor.ThrowSpirolsException("Error: Invalid font size specified");
            Items.Clear();
            // Adding 0.5 to a float is exact, so the loop reaches MaxFontSize without drift; 8 to
            // 10 gives 8, 8.5, 9, 9.5 and 10.
            for (float fontSize = MinFontSize; fontSize <= MaxFontSize; fontSize += .5f)
                this.Items.Add(fontSize);
            // Set value shown in the combobox
            this.SelectedFontSize = selectedFontSize;
        }
        #endregion

        #region Properties
        public virtual int MinFontSize { get { return Settings.Settings.MIN_FONT_SIZE; } }   
        public virtual int MaxFontSize { get { return Settings.Settings.MAX_FONT_SIZE; } }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public float SelectedFontSize
        {
            get
            {
                // With no items it reports MinFontSize; otherwise it parses the selected item's
                // text back to a float.
                return (Items.Count == 0) ? MinFontSize : float.Parse(Items[SelectedIndex].ToString());  
            }
            set
            {
                int fontSizeInt;
                int fontSizePointOne;
                // Out-of-range sizes, and sizes GetFontSizeParts rejects, leave the selection
                // unchanged without an error.
                if (value < MinFontSize || value > MaxFontSize ||  !HelperFunctions.GetFontSizeParts(value, out  fontSizeInt, out fontSizePointOne))
                    return;

                // Calculate new selected index
                int selectedIndex = (fontSizeInt - MinFontSize) * 2;
                if (fontSizePointOne > 0) selectedIndex++; // Combobox always starts with integer values, followed by half steps

                SelectedIndex = selectedIndex;
            }
        }
        // Do not allow to modify this property.
        public new ComboBoxStyle DropDownStyle { get { return ComboBoxStyle.DropDownList; } set { } }  
        #endregion
    }
}
