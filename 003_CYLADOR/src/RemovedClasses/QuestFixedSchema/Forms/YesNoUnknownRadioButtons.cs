/*
 * A three-way Yes/No/Unknown selector that keeps a YesNoValue in step with three radio buttons.
 * Code sets the value through SelectedValue or InitFromDBValue, which check the matching button
 * while a flag mutes the shared CheckedChanged handler. A user click goes through that handler,
 * which maps the checked button back to a value and raises ValueChangedEvent. The event therefore
 * fires for user changes but not for values set in code. OnLoad lays the buttons out in a row and
 * sizes the control to fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib.DB;

namespace CYLADOR.RemovedClasses.QuestFixedSchema.Forms
{
    /// <summary>
    /// Yes / No / Unknown selector
    /// </summary>
    [DefaultEvent( "ValueChangedEvent" )]
    public partial class YesNoUnknownRadioButtons : UserControl
    {
        public delegate void ValueChanged( YesNoUnknownRadioButtons yesNoUnknownRadioButtons ) ;

        public event ValueChanged ValueChangedEvent ;

        /// <summary>
        /// Static, so every instance shares one pooled font; the Font override always returns it.
        /// </summary>
        protected static Font _font = Base_Lib.ObjectPools.Fonts.GetFont( 12f , FontStyle.Regular ) ;

        protected bool _radioButtonEventsAreDisabled ;
        protected YesNoValue _selectedValue = YesNoValue.Unknown ;
        /// <summary>
        /// Filled in OnLoad in Yes, No, Unknown order; the entries are null until the control
        /// loads.
        /// </summary>
        protected RadioButton[] _radioButtons = new RadioButton[ 3 ] ;

        public YesNoUnknownRadioButtons()
        {
            InitializeComponent() ;
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e ) ;

            // Places the buttons left to right, with a 3-pixel margin around them and 3 pixels
            // between. With the designer widths 43, 39 and 48, Yes sits at x 3, No at 49 and
            // Unknown at 91; the control is 142 wide and 17 + 6 = 23 high.
            int margin = 3 ;
            int spacing = 3 ;
            int posX = margin ;
            for ( int i = 0 ; i < _radioButtons.Length ; i++ )
            {
                RadioButton radioButton ;
                if ( i == 0 )
                {
                    radioButton = radioButton_Yes ;
                }
                else if ( i == 1 )
                {
                    radioButton = radioButton_No ;
                }
                else
                {
                    radioButton = radioButton_Unknown ;
                }
                _radioButtons[ i ] = radioButton ;
                radioButton.Location = new Point( posX , margin ) ;
                posX += radioButton.Width ;
                if ( i < _radioButtons.Length - 1 )
                {
                    posX += spacing ;
                }
            } // End of for
            posX += margin ;
            this.Size = new Size( posX , radioButton_No.Height + 2 * margin ) ;
        } // End of OnLoad

        /// <summary>
        /// Sets the selected value from its database representation
        /// </summary>
        /// <param name="dbValueStr">"1" for yes, "0" for no, anything else for unknown</param>
        public void InitFromDBValue( string dbValueStr )
        {
            if ( dbValueStr == null )
            {
                SelectedValue = YesNoValue.Unknown ;
                return ;
            }
            // Whitespace is trimmed first, so " 1 " selects Yes.
            string trimmedValue = dbValueStr.Trim() ;
            if ( trimmedValue == "1" )
            {
                SelectedValue = YesNoValue.Yes ;
            }
            else if ( trimmedValue == "0" )
            {
                SelectedValue = YesNoValue.No ;
            }
            else
            {
                SelectedValue = YesNoValue.Unknown ;
            }
        } // End of InitFromDBValue

        /// <summary>
        /// Padding and Margin hide the base properties with get-only versions that always return
        /// zero.
        /// </summary>
        [ReadOnly( true )]
        public new Padding Padding
        {
            get
            {
                return new Padding( 0 ) ;
            }
        }

        [ReadOnly( true )]
        public new Padding Margin
        {
            get
            {
                return Padding ;
            }
        }

        [DesignOnly( true )]
        public YesNoValue SelectedValue
        {
            get
            {
                return _selectedValue ;
            }
            set
            {
                // Checking one button unchecks the previously checked one, which raises
                // CheckedChanged on both. The flag makes the handler return for each, so setting a
                // value in code never raises ValueChangedEvent.
                _radioButtonEventsAreDisabled = true ;
                _selectedValue = value ;
                if ( SelectedValue == YesNoValue.Yes )
                {
                    radioButton_Yes.Checked = true ;
                }
                else if ( SelectedValue == YesNoValue.No )
                {
                    radioButton_No.Checked = true ;
                }
                else
                {
                    radioButton_Unknown.Checked = true ;
                }
                _radioButtonEventsAreDisabled = false ;
            }
        }

        private void radioButton_CheckedChanged( object sender , EventArgs e )
        {
            // The handler also returns for the button being unchecked, so a click that moves the
            // check is handled once, on the newly checked button.
            if ( ( sender != radioButton_Yes && sender != radioButton_No && sender != radioButton_Unknown ) || _radioButtonEventsAreDisabled || !( (RadioButton) sender ).Checked )
            {
                return ;
            }

            if ( radioButton_Yes.Checked )
            {
                // Going through the setter re-checks the same button with events muted and keeps
                // _selectedValue in step with the buttons.
                SelectedValue = YesNoValue.Yes ;
            }
            else if ( radioButton_No.Checked )
            {
                SelectedValue = YesNoValue.No ;
            }
            else
            {
                SelectedValue = YesNoValue.Unknown ;
            }

            if ( ValueChangedEvent != null )
            {
                ValueChangedEvent( this ) ;
            }
        } // End of radioButton_CheckedChanged

        [ReadOnly( true )]
        public override Font Font
        {
            get
            {
                return _font ;
            }
        }

        /// <summary>
        /// Always reports false and ignores assignments, so the size comes from OnLoad rather than
        /// from autosizing.
        /// </summary>
        [DesignOnly( true )]
        public override bool AutoSize
        {
            get
            {
                return false ;
            }
            set
            {
            }
        }
    }
}
