/*
 * Presents a Yes/No/Unknown choice as three radio buttons, keeps the choice as a YesNoValue and
 * raises ValueChangedEvent when the user picks a different button. All three buttons share one
 * CheckedChanged handler. The SelectedValue setter checks the matching button while a flag makes
 * that handler return, so values set in code, including through InitFromDBValue, raise no event.
 * OnLoad lays the buttons out left to right and sizes the control to fit them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CYLADOR.Library;
using ObjectPools = Base_Lib.ObjectPools;

namespace CYLADOR.Intervention.Forms.Questionnaires.UserControls {
    [DefaultEvent("ValueChangedEvent")]
    public partial class YesNoUnknownRadioButtons : UserControl {



        /// <summary>
        /// Subscribers get the control itself and read SelectedValue from it.
        /// </summary>
        public delegate void ValueChanged( YesNoUnknownRadioButtons yesNoUnknownRadioButtons );
        public event ValueChanged ValueChangedEvent;

        /// <summary>
        /// Undefined matches the designer's initially checked Unknown button, because the setter
        /// maps Undefined to that button.
        /// </summary>
        protected YesNoValue _selectedValue = YesNoValue.Undefined;


        /// <summary>
        /// Static, so every instance shares this one pooled font of size 12, which the Font
        /// override returns.
        /// </summary>
        protected static Font _font = ObjectPools.Fonts.GetFont( 12, FontStyle.Regular );

        /// <summary>
        /// True only while the SelectedValue setter runs.
        /// </summary>
        protected bool _radioButtonEventsAreDisabled;

        /// <summary>
        /// Filled in OnLoad in the order Yes, No, Unknown.
        /// </summary>
        protected RadioButton[] _radioButtons = new RadioButton[ 3 ];


        public YesNoUnknownRadioButtons()
        {
            InitializeComponent();
        }



        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            int xPos;

            // With the designer widths 43, 39 and 48, the buttons land at x = 3, 49 and 91, and
            // the final width is 139 + 3 = 142.
            int space = 3;
            int minSpace = 3;

            xPos = space;

            for ( int i = 0; i < _radioButtons.Length; i++ )
            {
                RadioButton rb;

                // Determine what radio button to use.
                if ( i == 0 )
                {
                    rb = radioButton_Yes;
                }
                else if ( i == 1 )
                {
                    rb = radioButton_No;
                }
                else
                {
                    rb = radioButton_Unknown;
                }

                _radioButtons[ i ] = rb;

                // Set radio button's location.
                rb.Location = new Point( xPos, space );

                // Adjust xPos.
                xPos += rb.Width;

                // If need be - adjust xPos to take minSpace into account.
                if ( i < _radioButtons.Length - 1 )
                {
                    // The gap goes only between buttons, not after the last one.
                    xPos += minSpace;
                }
            }

            xPos += space;

            // Height is the No button's height plus a margin above and below, for example 17 + 6 =
            // 23.
            this.Size = new Size( xPos, radioButton_No.Height + ( 2 * space ) );

        } // OnLoad



        /// <summary>
        /// Trimmed "1" gives Yes and "0" gives No, while null or any other text gives Undefined and
        /// checks Unknown; no ValueChangedEvent is raised.
        /// </summary>
        public void InitFromDBValue( string dbValueStr )
        {
            if ( dbValueStr == null )
            {
                SelectedValue = YesNoValue.Undefined;
                return;
            }

            string trimmed = dbValueStr.Trim();
            
            if ( trimmed == "1" )
            {
                SelectedValue = YesNoValue.Yes;
            }
            else if ( trimmed == "0" )
            {
                SelectedValue = YesNoValue.No;
            }
            else
            {
                SelectedValue = YesNoValue.Undefined;
                
            }

        }



        /// <summary>
        /// The getter always returns zero, and `new` hides the base property only for references
        /// typed as this class.
        /// </summary>
        [ReadOnly( true )]
        public new Padding Padding
        {
            get
            {
                return new Padding( 0 );
            }
        }




        [ReadOnly( true )]
        public new Padding Margin
        {
            get
            {
                return Padding;
            }
        }



        [DesignOnly( true )]
        public YesNoValue SelectedValue
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                // Checking a button raises CheckedChanged at once, and this flag makes the handler
                // return.
                _radioButtonEventsAreDisabled = true;

                _selectedValue = value;

                // Check proper radio button.
                if ( SelectedValue == YesNoValue.Yes )
                {
                    radioButton_Yes.Checked = true;
                }
                else if ( SelectedValue == YesNoValue.No )
                {
                    radioButton_No.Checked = true;
                }
                else
                {
                    // Every value other than Yes and No shows as Unknown.
                    radioButton_Unknown.Checked = true;
                }

                _radioButtonEventsAreDisabled = false;

            }
        }


        /// <summary>
        /// Switching buttons raises CheckedChanged on both the old and the new button, so skipping
        /// the unchecked one sends a single notification per change.
        /// </summary>
        private void radioButton_CheckedChanged( object sender, EventArgs e )
        {
            // If this is not a radio button, or if radio button are disabled, return.
            if ( 
                ( sender != radioButton_Yes &&
                  sender != radioButton_No &&
                  sender != radioButton_Unknown ) ||
                _radioButtonEventsAreDisabled ||
                !( (RadioButton) sender ).Checked )
            {
                return;
            }

            if ( radioButton_Yes.Checked )
            {
                SelectedValue = YesNoValue.Yes;
            }
            else if ( radioButton_No.Checked )
            {
                SelectedValue = YesNoValue.No;
            }
            else
            {
                // The Unknown button is stored as Undefined.
                SelectedValue = YesNoValue.Undefined;
            }

            // Notify subscribers to value changed event.
            if ( this.ValueChangedEvent != null )
            {
                // Raised only for changes made by clicking, never for ones made through the
                // setter.
                this.ValueChangedEvent( this );
            }
        }



        [ReadOnly( true )]
        public override Font Font
        {
            get
            {
                return _font;
            }
        }


        // Override this property to stop designer from serializing autosize.
        [DesignOnly( true )]
        public override bool AutoSize
        {

            // Always false and assignments are ignored, so OnLoad alone decides the size.
            get
            {
                return false;
            }
            set
            {
            }
        }



    }
}
