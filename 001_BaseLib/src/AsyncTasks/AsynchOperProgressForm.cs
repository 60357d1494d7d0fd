/*
 * Runs a task handler's delegate on a separate foreground thread while a modal, initially
 * transparent dialog reports its progress. Showing the dialog creates its handle, and that starts
 * the worker thread. The worker starts a background status thread, runs the task, waits until the
 * status thread has ended, and then marshals a DialogResult back to the UI thread to end the modal
 * loop. The status thread calls into the UI thread about every 300 ms. Those ticks make the form
 * opaque once a second has passed since the task began, and redo the layout at most every 500 ms.
 * Both threads share one monitor object for their timed waits and the final pulse.
 */
#define TRACE
#region using statements
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Base_Lib.UserControls;
using Base_Lib.ExceptionHandling;
using System.Threading;
using System.Drawing.Imaging;
#endregion

namespace Base_Lib.AsyncTasks
{
	/// <summary>
	/// Summary description for AsynchOperProgressForm.
	/// </summary>
	public class AsynchOperProgressForm : FormBase, IAsynchOperProgressForm
	{
		#region Data members
		private delegate void CloseForm();
		protected delegate void OnLayoutControlsDelegate(string currProgressStatusText, int percentCompleted);
		protected delegate void OnProgressStatusThreadTickedDelegate();

		/// <summary>
		/// Delay after the task starts before the form becomes visible; a task that finishes sooner
		/// leaves the form transparent for its whole life.
		/// </summary>
		protected const int TIME_IN_MILLISEC_TO_SHOW_FORM = 1000;

		/// <summary>
		/// Maximum width of the two status labels; longer text wraps onto more lines, because a
		/// MaximumSize height of 0 leaves the height unlimited.
		/// </summary>
		protected const int MAX_WIDTH_OF_LABELS = 600;

		/// <summary>
		/// Minimum interval between two layout refreshes made from status ticks; ticks arriving
		/// sooner are skipped.
		/// </summary>
		protected const int STATUS_UPDATE_FREQUENCY_MILLISECONDS = 500;

		protected AsyncTasksManager _asyncTasksManager;

		protected TaskHandler _currTaskHandler;

		/// <summary>
		/// Foreground thread that runs the task, so the process is kept alive until the task
		/// returns.
		/// </summary>
		protected Thread _mainThread;

		/// <summary>
		/// The status thread sets this field to null as its last step, and the main thread polls
		/// for that null to learn that it has finished.
		/// </summary>
		protected Thread _progressStatusThread;

		protected bool _taskIsStarted = false;
		/// <summary>
		/// Set by the main thread after the task delegate returns, and again in the finally block
		/// after a failure; the status thread leaves its loop when it sees it.
		/// </summary>
		protected bool _taskIsOver = false;

		protected bool _shouldBeVisible = false;

		// Time when the task processing thread was started and time of the last progress status update.
		protected object _startStopTaskSynchObj = new object();
		/// <summary>
		/// Must hold the real start before the first tick runs, since adding milliseconds to
		/// DateTime.MaxValue throws ArgumentOutOfRangeException.
		/// </summary>
		protected DateTime _startTime		= DateTime.MaxValue;
		/// <summary>
		/// MinValue lets the next throttle check pass; ProgressStatusThreadMethod resets it to
		/// MinValue to force a final refresh.
		/// </summary>
		protected DateTime _lastStatusUpdateTime	= DateTime.MinValue;

		/// <summary>
		/// Created once in the constructor and reused for every Invoke from the status thread.
		/// </summary>
		protected OnProgressStatusThreadTickedDelegate _onProgressStatusThreadTicked;

		// Controls
        protected PieProgressBar _progressBar_Continuous;
        protected NorvovikLabelValue_M _label_Message, _label_currProgressStatus;
        protected ProgressBar _progressBar_PercentCompleted;
        protected NorvovikButton _button_Cancel;

		/// <summary>
		/// Set once, on the UI thread, when the show delay has passed; until then status ticks
		/// neither show the form nor lay anything out.
		/// </summary>
		private bool _formWasMadeVisible = false;

		private System.ComponentModel.IContainer components;

		#endregion Data members

		#region Constructors, Initializations, Destructors

		public AsynchOperProgressForm(AsyncTasksManager asyncTasksManager, TaskHandler taskHandler)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Starts fully transparent; OnProgressStatusThreadTicked raises the opacity only after
			// the show delay.
			Opacity = 0;
			
			///////////////////
			// initialize data members
			_asyncTasksManager = asyncTasksManager;
			_currTaskHandler = taskHandler;

			_onProgressStatusThreadTicked = new OnProgressStatusThreadTickedDelegate(this.OnProgressStatusThreadTicked);
			
			// Lays out the controls once, right away on the constructing thread, with the
			// visibility and throttle checks bypassed.
			InintControlsAtRuntime();
		}

		private void AsynchOperProgressForm_Load(object sender, System.EventArgs e)
		{
		}

		protected override bool ShouldHideOpeningForm
		{
			get { return false; }
		}

		/// <summary>
		/// ShowDialog creates the handle, so the task thread starts only once the dialog is being
		/// shown; both worker threads use Invoke, which needs this handle.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			_mainThread = new Thread(new ThreadStart(this.MainThreadMethod));
			_mainThread.IsBackground = false;
			_mainThread.Start();
		}

		protected virtual void InintControlsAtRuntime()
		{
			GetProgressStatusAndLayoutControls(true);
		}

		#endregion Constructors, Initializations, Destructors

        #region Main thread method
        /// <summary>
        /// Runs on _mainThread in a fixed order: set the start time, start the status thread, run
        /// the task synchronously, wait until the status thread has cleared its field, and only
        /// then end the dialog.
        /// </summary>
        protected void MainThreadMethod()
        {
            try
            {
                try
                {
                    _taskIsStarted = true;
                    _startTime = DateTime.Now; // should be set before this form is shown after certain predefined time

                    // start the thread updating the progress status
                    _progressStatusThread = new Thread(new ThreadStart(this.ProgressStatusThreadMethod));
                    // Background, so this thread alone does not keep the process running.
                    _progressStatusThread.IsBackground = true;
                    _progressStatusThread.Start();

                    // invoke the current working task deleage
                    _currTaskHandler.CurrTask(_currTaskHandler.CurrTaskParameters);

                    // Reached only when the task returns normally; an exception skips to the
                    // catch, and the finally sets the flag in that case too.
                    _taskIsOver = true;

                    // wait until the task thread and progress status thread terminates
                    while (true)
                    {
                        // ProgressStatusThreadMethod nulls this field as its last step, inside the
                        // lock, right before PulseAll.
                        if (_progressStatusThread == null)
                            break;

                        lock (_startStopTaskSynchObj)
                        {
                            // Wakes on the pulse from the status thread or after 200 ms, whichever
                            // comes first, then rechecks the field.
                            Monitor.Wait(_startStopTaskSynchObj, 200);	// wait for a signal from the progress status thread
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Task failures go to the exception processor instead of escaping the thread,
                    // so execution still reaches the Invoke that ends the dialog.
                    ExceptionProcessor.ProcessException(ex, false);
                }
            }
            finally
            {
                _taskIsOver = true;
            }
            // close the form progress; the modal dialog is ended through DialogResult, which
            // also works where the window system has left the dialog disabled (Mono ignores
            // Close on a disabled form, and the dialog stayed open for good)
            this.Invoke(new CloseForm(delegate { this.DialogResult = DialogResult.Cancel; }));
        }

        /// <summary>
        /// Runs on the background status thread. Each pass ticks the UI through Invoke, which
        /// blocks until the UI thread has run the tick, then sleeps up to 300 ms on the shared
        /// monitor. It stops when the task is over or the manager reports any stop status other
        /// than TaskStopNotRequested.
        /// </summary>
        protected void ProgressStatusThreadMethod()
        {
            while (true)
            {
                if (_taskIsOver || _asyncTasksManager.CurrTaskStopRequestedStatus != AsyncTasksManager.TaskStopRequestedStatus.TaskStopNotRequested)
                    break;

                this.Invoke(_onProgressStatusThreadTicked);

                lock (_startStopTaskSynchObj)
                {
                    Monitor.Wait(_startStopTaskSynchObj, 300);
                }
            }

            // After the loop comes one forced refresh; then the field is cleared and the main
            // thread is pulsed so it stops waiting.
            lock (_startStopTaskSynchObj)
            {
                if (_currTaskHandler.GetProgressStatus != null)
                {
                    // MinValue passes the 500 ms throttle, but the refresh still does nothing if
                    // the form was never made visible.
                    _lastStatusUpdateTime = DateTime.MinValue;  // force update form controls
                    this.Invoke(_onProgressStatusThreadTicked);
                }

                _progressStatusThread = null;
                Monitor.PulseAll(_startStopTaskSynchObj);
            }
        }

        #endregion Main thread method

        #region Progress status thread methods

        /// <summary>
        /// Runs on the UI thread for each tick. Example: with the task started at t=0, ticks near
        /// 300, 600 and 900 ms do nothing. The tick near 1200 ms passes 0+1000 &lt;= now, makes the
        /// form visible, and the same call lays out the controls.
        /// </summary>
        protected void OnProgressStatusThreadTicked()
        {
            if (!_formWasMadeVisible && (_startTime.AddMilliseconds(TIME_IN_MILLISEC_TO_SHOW_FORM) <= DateTime.Now))
            {
                // Lifts the opacity of 0 set in the constructor; this happens once, as
                // _formWasMadeVisible records.
                this.Opacity = 100;
                _formWasMadeVisible = true;
            }

            GetProgressStatusAndLayoutControls(false);
        }

        /// <summary>
        /// Builds the layout top to bottom with a 5 px gap. Each control is created the first time
        /// it is needed and afterwards only moved or resized when its place changes. firstlineWidth
        /// collects the widest right edge and currHeight the lowest bottom, each padded by the gap,
        /// and together they become the client size.
        /// </summary>
        protected void GetProgressStatusAndLayoutControls(bool isOnFormInitialized)
        {
            DateTime currTime = DateTime.Now;
            

            if (!isOnFormInitialized)
            {
                // Example: after an update at 1000 ms, a tick at 1300 ms returns because 1500 >
                // 1300, and the next tick, near 1600 ms, refreshes.
                if (!_formWasMadeVisible || (_lastStatusUpdateTime.AddMilliseconds(STATUS_UPDATE_FREQUENCY_MILLISECONDS) > currTime))
                    return;	// in case the proper time hasn't come to show the form, or if the status needed to be update too footen (controls re-layout is necessary)
            }

            _lastStatusUpdateTime = currTime;

            // retrieve information
            string currProgressStatusText = null;
            int percentCompleted = 0;
            // Without a status delegate the text stays null and the percentage stays 0, so no
            // status label is made and the percent bar value is never set.
            if (_currTaskHandler.GetProgressStatus != null)
                _currTaskHandler.GetProgressStatus(out currProgressStatusText, out percentCompleted);

            const int NORMAL_INTERVAL_BETWEEN_CONTROLS = 5;
            int newControlPosX, newControlPosY;
            int firstlineWidth = 0;
            int currHeight = 0;

            // layout all controls one on top each other. If their width is not equal - make it equal for all
            int leftAlign		= NORMAL_INTERVAL_BETWEEN_CONTROLS;
            int currControlLeft = NORMAL_INTERVAL_BETWEEN_CONTROLS;
            int currControlTop = NORMAL_INTERVAL_BETWEEN_CONTROLS;
            const int cancelButtonWidth = 70;
            const int progressBarPercentCompletedHeight = 100;

            // progress bar
            if (_currTaskHandler.ProgressBarType == ProgressBarType.ContinuoslyRunningProgress)
            {
                // The 20x20 pie is placed at (5,5) only when it is created; the next control
                // starts at its right edge plus the gap, x = 30.
                if (_progressBar_Continuous == null)
                {
                    _progressBar_Continuous = new PieProgressBar();

                    // layout it only once
                    _progressBar_Continuous.Size = new Size(20, 20);
                    _progressBar_Continuous.Location = new Point(currControlLeft, currControlTop);

                    this.Controls.Add(_progressBar_Continuous);
                }

                currControlLeft = _progressBar_Continuous.Right + NORMAL_INTERVAL_BETWEEN_CONTROLS;
                if (currControlLeft > firstlineWidth)
                    firstlineWidth = currControlLeft;	// this is the total width of ths line

                // progress bar height affects only height
                if (_progressBar_Continuous.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS > currHeight)
                    currHeight = _progressBar_Continuous.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS;
            }

            // progress message
            if (_currTaskHandler.ProgressFormText != null && _currTaskHandler.ProgressFormText != "")
            {
                // The label takes ProgressFormText once, when it is created, and sits to the right
                // of the pie when there is one.
                if (_label_Message == null)
                {
                    _label_Message = new NorvovikLabelValue_M();
                    _label_Message.MaximumSize = new Size(MAX_WIDTH_OF_LABELS, 0);
                    _label_Message.AutoSize = true;
                    _label_Message.Text = _currTaskHandler.ProgressFormText;
                    _label_Message.Location = new Point(currControlLeft, currControlTop);

                    this.Controls.Add(_label_Message);
                }

                if (_label_Message.Right + NORMAL_INTERVAL_BETWEEN_CONTROLS > firstlineWidth)
                    firstlineWidth = _label_Message.Right + NORMAL_INTERVAL_BETWEEN_CONTROLS;

                // it is a label and the size won't be changed - move top anchor down by its height
                currControlTop = _label_Message.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS;
                if (currControlTop > currHeight)
                    currHeight = currControlTop;
            }

            // progress status
            if (currProgressStatusText != null && currProgressStatusText.Length > 0)
            {
                // Placed once, at the position current when it is created; later refreshes only
                // change its text.
                if (_label_currProgressStatus == null)
                {
                    _label_currProgressStatus = new NorvovikLabelValue_M();
                    _label_currProgressStatus.MaximumSize = new Size(MAX_WIDTH_OF_LABELS, 0);
                    
                    // layout it only once
                    _label_currProgressStatus.AutoSize = true;
                    _label_currProgressStatus.Location = new Point(currControlLeft, currControlTop);

                    this.Controls.Add(_label_currProgressStatus);
                }

                // Case-sensitive comparison; the text is assigned only when it differs.
                if (string.Compare(_label_currProgressStatus.Text, currProgressStatusText, false) != 0)
                    _label_currProgressStatus.Text = currProgressStatusText;

                if (_label_currProgressStatus.Right + NORMAL_INTERVAL_BETWEEN_CONTROLS > firstlineWidth)
                    firstlineWidth = _label_currProgressStatus.Right + NORMAL_INTERVAL_BETWEEN_CONTROLS;

                // it is a label and the size won't be changed - move top anchor down by its height
                currControlTop = _label_currProgressStatus.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS;
                if (currControlTop > currHeight)
                    currHeight = currControlTop;
            }
            
            // progress bar, current progress percentage
            if (_currTaskHandler.ProgressBarType == ProgressBarType.PercentCompletedProgress)
            {
                if (_progressBar_PercentCompleted == null)
                {
                    _progressBar_PercentCompleted = new ProgressBar();

                    this.Controls.Add(_progressBar_PercentCompleted);
                }

                // The constant 100 acts here as a minimum width: the line width is raised to at
                // least 110, which gives a bar at least 100 px wide, 20 px high, and stretched to
                // the widest line less both margins.
                if (firstlineWidth < progressBarPercentCompletedHeight + NORMAL_INTERVAL_BETWEEN_CONTROLS * 2)
                    firstlineWidth = progressBarPercentCompletedHeight + NORMAL_INTERVAL_BETWEEN_CONTROLS * 2;

                int progressBarWidth = firstlineWidth - NORMAL_INTERVAL_BETWEEN_CONTROLS * 2;

                // Moved or resized only when its x, y or width differs from the computed values.
                if (currControlLeft != _progressBar_PercentCompleted.Location.X
                    || currControlTop != _progressBar_PercentCompleted.Location.Y
                    || progressBarWidth != _progressBar_PercentCompleted.Width)
                {
                    _progressBar_PercentCompleted.Size = new Size(progressBarWidth, 20);
                    _progressBar_PercentCompleted.Location = new Point(currControlLeft, currControlTop);
                }

                currControlTop = _progressBar_PercentCompleted.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS;
                if (currControlTop > currHeight)
                    currHeight = currControlTop;
            }

            // cancel task button
            if (_currTaskHandler.ShowCancelButton)
            {
                if (_button_Cancel == null)
                {
                    _button_Cancel = new NorvovikButton();
                    _button_Cancel.Text = "Cancel";
                    _button_Cancel.Size = new Size(cancelButtonWidth, 25);
                    _button_Cancel.Click += new EventHandler(this.button_Cancel_Click);

                    this.Controls.Add(_button_Cancel);
                }

                // if the cancel button is larger than width of all controls - adjust the total size
                if (firstlineWidth < cancelButtonWidth + NORMAL_INTERVAL_BETWEEN_CONTROLS * 2)
                    firstlineWidth = cancelButtonWidth + NORMAL_INTERVAL_BETWEEN_CONTROLS * 2;

                // Centred: with a line width of 200, the 70 px button goes to x = (200 - 70) >> 1
                // = 65.
                newControlPosX = ((firstlineWidth - _button_Cancel.Width) >> 1);
                // currHeight already includes one gap, so the button sits 10 px below the lowest
                // control.
                newControlPosY = currHeight + NORMAL_INTERVAL_BETWEEN_CONTROLS;
                if (newControlPosX != _button_Cancel.Location.X
                    || newControlPosY != _button_Cancel.Location.Y)
                {
                    _button_Cancel.Location = new Point(newControlPosX, newControlPosY);
                }

                currHeight = _button_Cancel.Bottom + NORMAL_INTERVAL_BETWEEN_CONTROLS;
            }

            // set new size of the form
            Size currFormSize = this.ClientSize;
            // Assigned only when the computed size differs from the current one.
            if (currFormSize.Width != firstlineWidth || this.ClientSize.Height != currHeight)
                this.ClientSize = new Size(firstlineWidth, currHeight);

            // The pie advances through UpdateProgress on every refresh that is not skipped; the
            // percent bar keeps its previous value when the status reports 0 or less.
            if (_currTaskHandler.ProgressBarType == ProgressBarType.ContinuoslyRunningProgress)
                _progressBar_Continuous.UpdateProgress();
            else if (percentCompleted > 0)
                _progressBar_PercentCompleted.Value = percentCompleted;
        }

        /// <summary>
        /// Only asks the manager to stop; the dialog stays open until the task delegate returns on
        /// the main thread and that thread ends it.
        /// </summary>
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            _asyncTasksManager.StopCurrentTaskByUser();
        }

        protected void OnProgressStatusChanged(string currStatusText, int percentCompleted)
        {
        }
        #endregion Progress status thread methods

        #region IAsynchOperProgressForm members

        void IAsynchOperProgressForm.StartTask()
        {
            // ShowDialog blocks the caller. Creating the handle here starts the task thread, and
            // the dialog ends when that thread sets its DialogResult.
            this.ShowDialog();
        }
        #endregion IAsynchOperProgressForm members

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AsynchOperProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(244, 34);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AsynchOperProgressForm";
            this.ShowIcon = false;
            this.Text = "    ";
            this.Load += new System.EventHandler(this.AsynchOperProgressForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
