using System;
using System.Windows.Forms;
using System.Drawing;
using Base_Lib.Drawing;
using Base_Lib.ExceptionHandling;
using Base_Lib.Styles;


namespace Base_Lib.UserControls
{
  /// <summary>
  /// A text box that allows entering only numeric values. Used instead of the
  /// .Net Framework 1.1 MaskedTextBox because it has a bug: the NumericMaskedTextBox does 
  /// not validates entries when mask is a number and it is null.
  /// </summary>
  public class NorvovikMaskedNumericTextBox : NorvovikMaskedTextBox
  {
    #region Delegates / Nested classes, Events

    /// <summary>
    /// Delegates declarations - used for event creation.
    /// </summary>
    public delegate void PerformAdditionalValidationDelegate(
      object sender, AdditionalValidationEventArgs e);

    public delegate String InvalidValueEnteredTextNeededDelegate(object sender, EventArgs e);

    /// <summary>
    /// Enums declaration.
    /// </summary>
    public enum NumericValueType : int { Long, Double };

    /// <summary>
    /// Event argumets class that is used in AdditionalValidata event argumets.
    /// </summary>
    public class AdditionalValidationEventArgs : EventArgs
    {
      protected bool _cancel;
      protected String _errorMessage;

      #region Constructors

      public AdditionalValidationEventArgs()
      {
      }

      #endregion
      #region Properties

      public bool Cancel
      {
        get { return _cancel;  }
        set { _cancel = value; }
      }

      public String ErrorMessage
      {
        get { return _errorMessage; }
        set { _errorMessage = value;  }
      }

      #endregion
    }


  #region Events

    /// <summary>
    /// Events exposed by the class.
    /// </summary>
    [field: NonSerialized]
   public event InvalidValueEnteredTextNeededDelegate InvalidValueEnteredTextNeeded;

    /// <summary>
    /// Event that occurs when the vlaue from the text box needs to be validated.
    /// The text of the cancellaiton message is returned.
    /// </summary>
    [field: NonSerialized]
    public event PerformAdditionalValidationDelegate PerformAdditionalValidation;

  #endregion
    #endregion

    #region Fields
    protected bool _displayErrorMessageIfNonNumericValue;
    protected bool _displayErrorMessageIfOutMinMaxRange;
    protected NumericValueType _numericValuesType;
    protected double _minValue = Double.MinValue;
    protected double _maxValue = Double.MaxValue;
    protected bool _allowsEmptyValues = true;
    #endregion

    #region Constructors
    /// <summary>
    /// Constructors
    /// </summary>
    public NorvovikMaskedNumericTextBox()
    {
      this.NumericValuesType = NumericValueType.Long;

      // Validation runs through the TypeValidationCompleted event of the base masked text box, so
      // every check below happens only when the base class raises it, usually when focus is about
      // to leave.
      this.TypeValidationCompleted += new TypeValidationEventHandler(this.TypeValidationCompletedHandler);
    }

    protected void TypeValidationCompletedHandler(object sender, TypeValidationEventArgs e)
    {
      String invalidIpuitMessge = null;

      // Get correct error message
      if (InvalidValueEnteredTextNeeded != null)
      {
        // Only the last subscriber's return value is kept when several handlers are attached,
        // because a multicast delegate returns the result of its final call.
        invalidIpuitMessge = InvalidValueEnteredTextNeeded(this, new EventArgs());
      }

      // Trim any whitespaces from the end
      if (invalidIpuitMessge != null)
      {
        // TrimEnd with an empty character array removes trailing white space, so a message of only
        // spaces becomes empty and the default text is used below.
        invalidIpuitMessge = invalidIpuitMessge.TrimEnd(new char[] { });
      }

      // If null or empty string given use default
      if (String.IsNullOrEmpty(invalidIpuitMessge))
      {
        // With the field defaults the range reads from Double.MinValue to Double.MaxValue, so
        // callers who want a readable message should set MinValue and MaxValue or supply their own
        // text.
        invalidIpuitMessge = String.Format(
          "This field can contain only numeric values between {0} and {1}!",
          this.MinValue, this.MaxValue);
      }
 
      String inputError = null;
      bool cancelEdit = false;

      // Blank text is checked before e.IsValidInput, so an empty box is accepted or rejected only
      // by AllowsEmptyValues, whatever the base parser says about it.
      if (this.Text.Trim() == String.Empty)
      {
        // Returning here skips the additional validation event, so its handlers never see an empty
        // value.
        if (this.AllowsEmptyValues == true)
        {
          // Empty values are right
          return;
        }
        else
        {
          cancelEdit = true;
          inputError = "This field cannot be empty!";
        }
      }
      else if (e.IsValidInput == false)
      {
        cancelEdit = true;
        // When the flag is false the edit is still cancelled and focus kept, but no message is
        // shown and the back colour does not change.
        if (DisplayErrorMessageIfNonNumericValue)
        {
          inputError = invalidIpuitMessge;
        }
      }
      else
      {
        // NumericValue parses the text again and returns null when it lies outside MinValue and
        // MaxValue, which is how the range check is done here.
        object tmpValidatedNumericValue = this.NumericValue;

        // If value is null it is out of range, because we have already checked that e.IsValidInput is true.
        if (tmpValidatedNumericValue == null)
        {
          cancelEdit = true;
          if (DisplayErrorMessageIfOutMinMaxRange)
          {
             inputError = invalidIpuitMessge;
          }
        }
        else if (this.PerformAdditionalValidation != null)
        {
          AdditionalValidationEventArgs addValidationArgs = new AdditionalValidationEventArgs();
          // Handlers set Cancel and ErrorMessage on the shared arguments; with several subscribers
          // the last value written to each wins.
          this.PerformAdditionalValidation(this, addValidationArgs);
          if (addValidationArgs.Cancel)
          {
            // A cancelling handler that leaves ErrorMessage null blocks the edit without any
            // pop-up.
            cancelEdit = addValidationArgs.Cancel;
            inputError = addValidationArgs.ErrorMessage;
          }
        }
      }

      if (cancelEdit)
      {

        // Cancel is set before the message box is shown, so focus stays in this box and the
        // messages appear in the expected order.
        e.Cancel = true; //else focus will be changed first and the order of the displayed messages will change
        this.Focus();//required to have focus on the control when incorrect value is entered.
                     //This does not happen automatically if MaskedTextBox is in Overtype mode.

        if (inputError != null)
        {
          // The highlight colour is shown only while the modal message box is open and is restored
          // right after it closes.
          Color origBackColor = this.BackColor;
          this.BackColor = Styles.ControlStyles.InvalidInputControlBackColor;

          // Display custom message box bellow the text box
          NorvovikPoint globalLocationOfControlDownLeft = null;
          Form form = null;
          Control currControl = this.Parent;
          // Control.Location is relative to the parent, so the offsets of every container are
          // summed up to the top-level control and then converted to screen coordinates.
          NorvovikPoint currGlobalLocaionOfControlUpLeft = new NorvovikPoint(this.Location.X, this.Location.Y);
          while (currControl != null)
          {
            if (currControl.Parent != null)
            {
              // Add allocation of parent and move to parent's parent
              currGlobalLocaionOfControlUpLeft.X += currControl.Location.X;
              currGlobalLocaionOfControlUpLeft.Y += currControl.Location.Y;
            }
            else
            {
              // If this is the form, add the relative location of the control to the form and the form's location
              form = currControl as Form;
              Point globalFormLocation = currControl.PointToScreen(new Point(0, 0));
              currGlobalLocaionOfControlUpLeft.X += globalFormLocation.X;
              currGlobalLocaionOfControlUpLeft.Y += globalFormLocation.Y;
              break;
            }
            currControl = currControl.Parent;
          }

          if (form != null)
          {
            // Calclulate location of message box

            int messagBoxHeight = 150; // Estimated height of message box.

            // For example, a box at screen Y 900 that is 20 high needs 900 + 20 + 150 = 1070 to be
            // below the working area bottom; otherwise the pop-up is placed 150 pixels above it.
            // Only the primary screen is used, whichever monitor holds the form.
            if (currGlobalLocaionOfControlUpLeft.Y + this.Height + messagBoxHeight
              < Screen.PrimaryScreen.WorkingArea.Bottom)
            { // Display bellow the text box in the upper parts
              globalLocationOfControlDownLeft = new NorvovikPoint(currGlobalLocaionOfControlUpLeft.X,
                currGlobalLocaionOfControlUpLeft.Y + this.Height + 10);
            }
            else // Display above the control if in the lower parts
            {
              globalLocationOfControlDownLeft = new NorvovikPoint(currGlobalLocaionOfControlUpLeft.X,
                currGlobalLocaionOfControlUpLeft.Y - messagBoxHeight);
            }
          }
          // else Display in the center - no need to calculate anythig.
          CustomMessageBox.Show(inputError, "Invalid inpit...", globalLocationOfControlDownLeft);

          this.BackColor = origBackColor;
        }
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Used in TypeValidationHandler to determine whether the error message about the value has to be displayed to the user.
    /// </summary>
    public bool DisplayErrorMessageIfNonNumericValue
    {
      get { return this._displayErrorMessageIfNonNumericValue; }
      set { _displayErrorMessageIfNonNumericValue = value; }
    }

    /// <summary>
    /// Used in TypeValidationHandler to determine whether the error message about the value has to be displayed to the user.
    /// </summary>
    public bool DisplayErrorMessageIfOutMinMaxRange
    {
      get { return this._displayErrorMessageIfOutMinMaxRange; }
      set { _displayErrorMessageIfOutMinMaxRange = value; }
    }

    /// <summary>
    /// Sets the minimal value of the numeric text box.
    /// </summary>
    public double MinValue
    {
      get { return this._minValue; }
      // A new minimum above the current maximum is ignored without any error, so when widening a
      // range set MaxValue before MinValue.
      set {if (value <=this.MaxValue) this._minValue = value; }
    }

    // Returns or sets the maximal value for the numeric text box.
    public double MaxValue
    {
      get { return this._maxValue; }
      // A new maximum below the current minimum is ignored in the same way, so when narrowing a
      // range set MinValue first.
      set { if (value >= this.MinValue) this._maxValue = value; }
    }


    /// Returns or sets whether the text box can contain empty values. Used in TypeValidationHandler
    public bool AllowsEmptyValues
    {
      get { return this._allowsEmptyValues; }
      set { _allowsEmptyValues = value;  }
    }

    /// <summary>
    /// Returns or sets the type of the numeric value that is expected in the text box (double or long).
    /// </summary>
    public NumericValueType NumericValuesType
    {
      get { return _numericValuesType; }
      set { _numericValuesType = value;
            // With this line the ValidatingType propertyis also reevaluated. 
            // If it is not done no value will be validated.
            ValidatingType = null; 
      }
    }

    #region Hidden Properties from base control
    /// <summary>
    /// Gets or sets the input mask for the TextBox. 
    /// The mask specifies the types of characters that are accepted for each position in the text.
    /// </summary>
    [System.ComponentModel.Browsable(false),
    System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public new string Mask
    {
      get
      {
        return base.Mask;
      }
      set
      {
        base.Mask = value;
      }
    }

    /// <summary>
    /// Gets or sets the data type that is used for validation.
    /// To get or set the numeric type that is expected in the text box use the 
    /// NumericValuesTyep property.
    /// </summary>
  [System.ComponentModel.Browsable(false),
      System.ComponentModel.DesignerSerializationVisibility(
          System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public new System.Type ValidatingType
    {
      get
      {
        return base.ValidatingType;
      }
      set
      {
        // Any value written to ValidatingType is replaced by double or long, so callers cannot
        // choose another validating type.
        if (this.NumericValuesType == NumericValueType.Double)
        {
          base.ValidatingType = typeof(double);
        }
        else
        {
          base.ValidatingType =typeof(long);
        }
      }
    }

    /// <summary>
    /// Gets the value from the text box. The value is returned as object to pernmit returning null if 
    /// the vlaue is empty.
    /// </summary>
    [System.ComponentModel.Browsable(false),
    System.ComponentModel.DesignerSerializationVisibility(
        System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public object NumericValue
    {
      get
      {
        String value = this.Text.Trim();
        // Null stands both for empty text and for text that fails to parse or falls out of range,
        // so callers cannot tell these cases apart from the result alone.
        if (value == String.Empty) return null;

        if (this.NumericValuesType == NumericValueType.Double)
        {
          double maskNumeric;

          if (Double.TryParse(value, out maskNumeric))
          {
            if (maskNumeric >= this.MinValue && maskNumeric <= this.MaxValue)
              return maskNumeric;
          }
        }
        else
        {
          long maskNumeric;

          // Int64.TryParse rejects a decimal point, so a value such as 1.5 gives null in Long mode
          // even if it is within range.
          if (Int64.TryParse(value, out maskNumeric))
          {
            // The long is widened to double for the comparison, so bounds with fractions work, for
            // example 3 fails when MinValue is 3.5.
            if (maskNumeric >= this.MinValue && maskNumeric <= this.MaxValue)
             return maskNumeric;
          }
        }

        return null;
      }
    }

    #endregion
    #endregion


  }
}
