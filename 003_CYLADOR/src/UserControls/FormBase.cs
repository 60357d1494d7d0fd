using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYLADOR.Library;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.UserControls
{
    /// <summary>
    /// The base class for all Spirola forms in this app.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// A constructor that creates a base form.
        /// </summary>
        protected FormBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBase));
            this.SuspendLayout();
            // 
            // FormBase
            // 
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormBase";
            this.ResumeLayout(false);
        }

        #region Overridings

        /// <summary>
        /// Gets the background color of the form.
        /// </summary>
        public override Color BackColor
        {
            // Only the getter is overridden, so reads always return the settings colour while
            // assignments still go to the Form setter.
            get { return Settings.ControlStyles.DefaultBackroundColor; }
        }

        /// <summary>
        /// Gets the form that opened this form.
        /// </summary>
        protected virtual Form OpeningForm
        {
            // This compares the exact runtime type, so every form except SpirolaForm itself is
            // centred on the open SpirolaForm.
            get
            {
                // if this form should center on and depend on the Spirola Form, return it
                if (this.GetType() != typeof(SpirolaForm))
                    return OpenForms.GetOpenForm(typeof(SpirolaForm));

                // if this is the Spirola Form, there's no center and no owner form
                return null;
            }
        }

        /// <summary>
        /// In addition to the base functionality, saves the form on the OpenForms list, and
        /// positions "this" according to its OpeningForm.
        /// </summary>
        /// <param name="e">parameters</param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // add this form to the OpenForms list
            OpenForms.OnFormOpenedOrClosed(this, true);

           // This runs after registration. OpeningForm is virtual, so each derived form chooses
           // what it is positioned against.
           HelperFunctions.PositionForm(this, this.OpeningForm);
        }

        /// <summary>
        /// In addition to the base functionality, removes the form from the OpenForms list.
        /// </summary>
        /// <param name="e">parameters</param>
        protected override void OnClosed(System.EventArgs e)
        {
            // base.OnClosed raises the Closed event while the form is still on the list.
            base.OnClosed(e);

            // remove this form from the OpenForms list
            OpenForms.OnFormOpenedOrClosed(this, false);
        }
        #endregion
    }
}
