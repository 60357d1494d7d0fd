/*
 * Carries a TaskCompletedStatus, fixed at construction, to handlers of an event raised when a
 * task's execution is over.
 */
using System;

namespace Base_Lib.AsyncTasks
{
    public class TaskExecIsOverEventArgs : System.EventArgs
    {
        protected TaskCompletedStatus _taskCompletedStatus;
        
        public TaskCompletedStatus CurrTaskCompletedStatus
        {
            get { return _taskCompletedStatus; }
        }

        public TaskExecIsOverEventArgs(TaskCompletedStatus taskCompletedStatus)
        {
            _taskCompletedStatus = taskCompletedStatus;
        }
    }
}
