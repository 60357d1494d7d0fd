/*
 * A combo box whose Font and ForeColor always come from the shared medium control style in
 * Settings, whatever value is assigned.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYLADOR;
using CYLADOR.NorvovikSettings;

namespace CYLADOR.UserControls
{
    public class NorvovikComboBox : ComboBox
    {
        public NorvovikComboBox()
        {
            this.Font = null; // so that the font will not be set explicitly when Font property is referenced during initialization
            // (designer) code
            this.ForeColor = base.ForeColor;
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so designer code never
        /// writes a font for this control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font { get=> Settings.ControlStyles.ControlsStyleMedium.Font;
            // The assigned value is discarded; base receives the style font, so base members that
            // read it see the same font the getter returns.
            set => base.Font = Settings.ControlStyles.ControlsStyleMedium.Font; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor { 
            get => Settings.ControlStyles.ControlsStyleMedium.ForegroundColor;
            set => base.ForeColor = Settings.ControlStyles.ControlsStyleMedium.ForegroundColor; }

    }
}
