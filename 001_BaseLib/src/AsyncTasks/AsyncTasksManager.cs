/*
 * Serialises task runs on one shared lock and reports how each run ended. StartTask holds that
 * lock for the whole run. It asks the CreateAsynchOperProgressForm factory for a progress form and
 * starts it, then maps the stop-request flag to a TaskCompletedStatus for the handler's callback.
 * The Stop methods only set that flag. StopCurrentTaskProgrammatically also waits on the same lock
 * until StartTask clears the current form and pulses. Enabled is read and written under the lock,
 * so disabling affects the next StartTask.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Base_Lib.ExceptionHandling;

namespace Base_Lib.AsyncTasks
{
    public class AsyncTasksManager
    {
        /// <summary>
        /// A shared instance for callers; the constructor is public, so other managers with their
        /// own lock and flags can still be created.
        /// </summary>
        protected static AsyncTasksManager _asyncTasksManagerInstance = new AsyncTasksManager();
        public static AsyncTasksManager AsyncTasksManagerInstance { get { return _asyncTasksManagerInstance; } }
        protected IAsynchOperProgressForm _currAsynchOperProgressForm;

        public TaskStopRequestedStatus CurrTaskStopRequestedStatus { get { return _currTaskStopRequestedStatus; } }
        /// <summary>
        /// The Stop methods write this without taking the lock; StartTask resets it to
        /// TaskStopNotRequested before each run and reads it afterwards to choose the completion
        /// status.
        /// </summary>
        protected TaskStopRequestedStatus _currTaskStopRequestedStatus;
        public enum TaskStopRequestedStatus { TaskStopNotRequested, TaskStopRequestedByUser, TaskStopRequestedProgrammatically }
        /// <summary>
        /// Guards Enabled, the run inside StartTask and the wait in
        /// StopCurrentTaskProgrammatically; Monitor locks are reentrant, so StartTask can read
        /// Enabled while already holding this lock.
        /// </summary>
        protected object _startStopTaskSynchObj = new object();
        protected bool _enabled = true;
        /// <summary>
        /// Set at the top of StartTask before the lock is taken, and cleared in its finally,
        /// including when the manager is disabled.
        /// </summary>
        protected bool _isBusy;
        public bool IsBusy { get { return _isBusy; } }
        public AsyncTasksManager()
        {
            // The default factory builds an AsynchOperProgressForm; assign
            // CreateAsynchOperProgressForm before calling StartTask to supply another
            // IAsynchOperProgressForm.
            CreateAsynchOperProgressForm = CreateAsynchOperProgressFormDefault;
        }
        protected IAsynchOperProgressForm CreateAsynchOperProgressFormDefault(AsyncTasksManager asyncTasksManager, TaskHandler taskHandler)
        {
            return new AsynchOperProgressForm(asyncTasksManager, taskHandler);
        }
        public delegate IAsynchOperProgressForm CreateAsynchOperProgressFormDelegate(AsyncTasksManager asyncTasksManager, TaskHandler taskHandler);
        protected CreateAsynchOperProgressFormDelegate _createAsynchOperProgressForm;

        public bool Enabled
        {
            get
            {
                bool enabled;
                object temp;
                System.Threading.Monitor.Enter(temp = _startStopTaskSynchObj);
                try
                {
                    enabled = _enabled;
                }
                finally
                {
                    System.Threading.Monitor.Exit(temp);
                }
                return enabled;
            }
            set
            {
                object temp;
                System.Threading.Monitor.Enter(temp = _startStopTaskSynchObj);
                try
                {
                    _enabled = value;
                }
                finally
                {
                    System.Threading.Monitor.Exit(temp);
                }
            }
        }

        public CreateAsynchOperProgressFormDelegate CreateAsynchOperProgressForm
        {
            get { return _createAsynchOperProgressForm; }
            set { _createAsynchOperProgressForm = value; }
        }

        /// <summary>
        /// Holds the lock from the start to the end of a run. When the manager is disabled, it
        /// shows a warning and returns without calling OnTaskExecutionIsOver. Otherwise the
        /// callback, if set, gets CanceledByUser, StoppedProgrammatically or Completed. An
        /// exception while creating or starting the form counts as a programmatic stop, and
        /// exceptions thrown by the callback are swallowed.
        /// </summary>
        public void StartTask(TaskHandler taskHandler)
        {
            bool taskStart = false;
            this._isBusy = true;
            TaskCompletedStatus tcs;
            object temp;
            System.Threading.Monitor.Enter(temp = _startStopTaskSynchObj);
            try
            {
                try
                {
                    try
                    {
                        Thread.BeginCriticalRegion();
                        if (!Enabled)
                        {
                            taskStart = false;
                            MessageBox.Show("The operations manager is disabled!", "Operations manager is disabled...",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The finally blocks still run: taskStart is false, so there is no
                            // callback or pulse, but the critical region is closed and IsBusy is
                            // cleared.
                            return;
                        }
                        taskStart = true;
                        _currTaskStopRequestedStatus = TaskStopRequestedStatus.TaskStopNotRequested;
                        _currAsynchOperProgressForm = CreateAsynchOperProgressForm(this, taskHandler);
                        _currAsynchOperProgressForm.StartTask();
                    }
                    catch (Exception ex)
                    {
                        // A task that could not run is reported as stopped, not as completed.
                        _currTaskStopRequestedStatus = TaskStopRequestedStatus.TaskStopRequestedProgrammatically;
                        ExceptionProcessor.ProcessException(ex, false);
                    }
                }
                finally
                {
                    if (taskStart)
                    {
                        if (taskHandler.OnTaskExecutionIsOver != null)
                        {
                            if (CurrTaskStopRequestedStatus == TaskStopRequestedStatus.TaskStopRequestedByUser)
                                tcs = TaskCompletedStatus.CanceledByUser;
                            else if (CurrTaskStopRequestedStatus == TaskStopRequestedStatus.TaskStopRequestedProgrammatically)
                                tcs = TaskCompletedStatus.StoppedProgrammatically;
                            else
                                tcs = TaskCompletedStatus.Completed;
                            try
                            {
                                taskHandler.OnTaskExecutionIsOver(new TaskExecIsOverEventArgs(tcs));
                            }
                            catch (Exception)  {}
                        }
                        // Clearing the form before PulseAll is what ends the wait loop in
                        // StopCurrentTaskProgrammatically.
                        _currAsynchOperProgressForm = null;
                        System.Threading.Monitor.PulseAll(_startStopTaskSynchObj);
                    }    
                    Thread.EndCriticalRegion();
                    this._isBusy = false;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(temp);
            }
        }
        /// <summary>
        /// Only sets the flag; it neither waits nor interrupts the run, and StartTask reads the
        /// flag when the run finishes.
        /// </summary>
        public void StopCurrentTaskByUser()
        {
            _currTaskStopRequestedStatus = TaskStopRequestedStatus.TaskStopRequestedByUser;
        }
        /// <summary>
        /// Sets the programmatic flag, then, unless the calling thread already holds the lock,
        /// polls until no form is current, waiting up to 400 ms per round so a missed pulse only
        /// delays the next check.
        /// </summary>
        public void StopCurrentTaskProgrammatically()
        {
            _currTaskStopRequestedStatus = TaskStopRequestedStatus.TaskStopRequestedProgrammatically;
            // When called on the thread running the task, waiting could never end; the flag is set.
            if (System.Threading.Monitor.IsEntered(_startStopTaskSynchObj))
                return;
            for (; ; )
            {
                object temp;
                System.Threading.Monitor.Enter(temp = _startStopTaskSynchObj);
                try
                {
                    if (_currAsynchOperProgressForm == null)
                        break;
                    try
                    {
                        // Wait gives up the lock for up to 400 ms and returns on a pulse or on
                        // timeout, after which the form is checked again.
                        System.Threading.Monitor.Wait(_startStopTaskSynchObj, 400);
                    }
                    catch (Exception) { }
                }
                finally
                {
                    System.Threading.Monitor.Exit(temp);
                }
            }
        }
        /// <summary>
        /// True for either kind of stop request; it is reset only when the next StartTask begins.
        /// </summary>
        public bool CurrTaskStopRequested { get { return (_currTaskStopRequestedStatus != TaskStopRequestedStatus.TaskStopNotRequested); } }
    }
}
