using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Base_Lib.Drawing;
using Base_Lib.Settings;
using Base_Lib.Properties;
using Base_Lib.Styles;
using Base_Lib.ExceptionHandling;

namespace Base_Lib.UserControls
{
/// <summary>
/// Base window that remembers the most recently opened form, hides it while this one is shown and
/// shows it again on close. Load and close run through a single state machine, so each step runs
/// once.
/// </summary>
public class FormBase : Form
{
    #region Fields

    private FormBase _openingForm;

    // this field is to prevent from the same form to execute twice the actions to be performed when it is closing, and in the process to close twice... it was happening for instance with GraphDesignerForm because of the "OnClosing" and "OnClosed"...
    private bool _actionsToPerformOnClosingDone;
    protected FormLoadedState _formLoadedState;

    // the problem here is that ShowDialog calls "OnLoad", but we also need to call onLoad ourselves from the main thread of the application
    private bool _isModal;

    protected Exception _formException = null;
    protected NorvovikPoint _predefinedLocation = null;
    private bool _isMainForm;

    // it was made a nullable type, because it can happen that no value for it is passed at all, and I wanted to be able to tell whether a certain value was passed
    protected bool? _shouldHideOpeningForm = null;
    #endregion

    #region Constructors
    protected FormBase()
        : this(null)
    {
    }
    protected FormBase(bool? shouldHideOpeningForm)
    {
        InitializeComponent();

        _shouldHideOpeningForm = shouldHideOpeningForm;

        if (Icon == null)
        {
            Icon = Resources.forms_icon;
        }

        // this is needed, because there are dialogs being opened to allow selecting files, directories, etc...
        // note: the opening form is not the form that opens the current form, it is the form that is somehow most recently opened, and that may or may not open the current form
        //  Example: see FormGui_Application:PerformDataBaseAction
        if (Thread.CurrentThread == Settings.Settings.APPLICATION_MAIN_THREAD)
        {
            // Only read on the main thread; forms built on other threads have no opening form, so
            // they neither hide nor restore one.
            _openingForm = OpenForms.MostRecentlyOpenedForm;
        }

        // The first form created in the application counts as the main form. Only that form shows
        // in the taskbar and gets a minimize box.
        _isMainForm = (Application.OpenForms.Count == 0) || this == Application.OpenForms[0];

        ShowInTaskbar = _isMainForm;

        // this is needed to allow the user to press "Alt+tab" and still find the main form
        MinimizeBox = true; 
    }
    #endregion

    new public bool MinimizeBox
    {
        get
        {
            return _isMainForm;
        }
        set
        {
            // Whatever value is assigned, only main forms can minimize.
            base.MinimizeBox = _isMainForm;
        }
    }

    public void ShowDialog()
    {
        ShowDialog(null);
    }
    public void ShowDialog(IWin32Window owner)
    {
        if (Thread.CurrentThread != Settings.Settings.APPLICATION_MAIN_THREAD)
        {
            // Forms shown from a worker thread have no owner here, so TopMost keeps them from
            // opening behind the application.
            TopMost = true;
        }
        else
        {
            TopMost = false;
        }

        // The owner passed by the caller is always replaced by OpeningForm, so the argument has no
        // effect.
        owner = OpeningForm;

        _isModal = true;

        // Loading runs before the dialog opens so that an exception set during load skips showing
        // it. The dialog's own OnLoad call then only positions the form.
        OnLoad(new EventArgs());

        if (_formLoadedState == FormLoadedState.Loaded)
        {
            if (owner == null)
            {
                base.ShowDialog();
            }
            else
            {
                base.ShowDialog(owner);
            }
        }

        // now: the code will not go any further since the form is opened with "ShowDialog"
    }

    void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBase));
        this.SuspendLayout();

        // Form
        this.BackColor = Color.FromArgb(236, 233, 216);
        this.ClientSize = new Size(292, 266);
        
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        Name = "FormBase";
        ResumeLayout(false);
    }

    public override Color BackColor
    {
        get
        {
            return Styles.ControlStyles.DefaultBackroundColor;
        }
    }

    #region Opening and Positioning

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual FormBase OpeningForm
    {
        get
        {
            return _openingForm;
        }
    }
    public Exception FormException
    {
        get
        {
            return _formException;
        }
        set
        {
            _formException = value;
        }
    }

    bool ShouldHideOpeningFormLocal
    {
        get
        {
            // Hiding is considered only when the opening form has an opening form of its own, so
            // the first window is never hidden.
            if (OpeningForm != null && OpeningForm.OpeningForm != null)
            {
                // A value passed to the constructor overrides the subclass default.
                if (_shouldHideOpeningForm.HasValue)
                {
                    return (bool)_shouldHideOpeningForm;
                }
                else
                {
                    return ShouldHideOpeningForm;
                }
            }
            else
            {
                return false;
            }
        }
    }


    protected virtual bool ShouldHideOpeningForm 
    {
        get
        {
            return true;
        }
    }
    #endregion

    protected sealed override void OnLoad(EventArgs e)
    {
        if (!DesignMode)
        {
            lock (this)
            {
                // Later calls, such as the one made by ShowDialog, do no loading again. For modal
                // forms they position the form, because it only becomes visible at that point.
                if (_formLoadedState != FormLoadedState.Created)
                {
                    if (_isModal)
                    {
                        OnFormCanBePositioned();
                    }

                    return;
                }

                _formLoadedState = FormLoadedState.Loading;
            }
        }

        base.OnLoad(e);

        NorvovikForm_OnLoad(e);
        OpenForms.OnFormOpenedOrClosed(this, true);

        if (!DesignMode)
        {
            // A subclass that sets FormException during load closes at once: cleanup and error
            // reporting run and the form is never marked Loaded.
            if (FormException != null)
            {
                _formLoadedState = FormLoadedState.Closing;
                
                ActionsToPerformOnClosing();

                _formLoadedState = FormLoadedState.Closed;
            }
            else
            {
                _formLoadedState = FormLoadedState.Loaded;

                if (!_isModal)
                {
                    OnFormCanBePositioned();
                }
            }
        }
    }

    protected virtual void NorvovikForm_OnLoad(EventArgs e)
    { 
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        if (e.Cancel)
        {
            return;
        }
        _formLoadedState = FormLoadedState.Closing;

        ActionsToPerformOnClosing();
    }

    protected void Close(Exception formException)
    {
        _formException = formException;

        // Close is only called once the form is Loaded. Before that, the stored exception is
        // picked up at the end of OnLoad.
        if (_formLoadedState == FormLoadedState.Loaded)
        {
            Close();
        }
    }

    protected override void OnShown(EventArgs e)
    {
        // Mono counts a form as open once Form.OnLoad has run, and ShowDialog above runs it before the
        // dialog opens, so the dialog's modal loop disables the dialog with the other open forms.
        if (_isModal && !Enabled)
        {
            Enabled = true;
        }
        base.OnShown(e);
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed(e);
        _formLoadedState = FormLoadedState.Closed;
    }


    protected enum FormLoadedState
    {
        Created,
        Loading,
        Loaded,
        Closing,
        Closed
    }
    #region Private Helper Functions

    void OnFormCanBePositioned()
    {
        if (_formLoadedState == FormLoadedState.Loaded)
        {
            Form openingForm = OpeningForm;

            if (openingForm != null && ShouldHideOpeningFormLocal)
            {
                // Hidden here and made visible again in ActionsToPerformOnClosing.
                openingForm.Visible = false;
            }
            HelperFunctions.PositionForm(this, openingForm, _predefinedLocation);
        }
    }

    /// <summary>
    /// Can be reached from OnLoad and OnClosing and may run more than once; the flag under the lock
    /// lets the body run only the first time.
    /// </summary>
    void ActionsToPerformOnClosing()
    {
        if (!DesignMode)
        {
            lock (this)
            {
                if (_actionsToPerformOnClosingDone)
                {
                    return;
                }
                else
                {
                    _actionsToPerformOnClosingDone = true;
                }
            }

            // This form is hidden before the opening form is shown, so the two never appear
            // together.
            Visible = false;

            Form openingForm = OpeningForm;
            // Disposed forms are skipped, because touching Visible on them throws.
            if (openingForm != null && !openingForm.IsDisposed && openingForm.Visible == false)
            {
                openingForm.Visible = true;
            }

            if (FormException != null)
            {
                ExceptionProcessor.ProcessException(_formException, false);
            }
            OpenForms.OnFormOpenedOrClosed(this, false);
        }
    }
    #endregion
}
}
