/*
 * Describes one task for AsyncTasksManager: the delegate to run and its arguments, the progress
 * form's text, bar style and cancel button, and optional callbacks for completion, cancel clicks
 * and progress queries. The constructor is protected, so instances come from the three factory
 * methods or from subclasses. Every property has a protected setter, so outside code cannot
 * reassign any of them once the handler is built. When no form text is given and the type is not
 * Other, the text is taken from the task type.
 */
using System;
using Base_Lib.ExceptionHandling;
using Base_Lib.Extensions;

namespace Base_Lib.AsyncTasks
{
   public class TaskHandler
   {
        #region Constructors
        /// <summary>
        /// The setters run after the field initialisers, so a null taskName or progressFormText
        /// keeps the string.Empty default, and the fallback check below then sees empty text.
        /// </summary>
        protected TaskHandler (TaskType taskType, string taskName, ProgressBarType progressBarType, string progressFormText, bool showCancelButton, TaskExecutionIsOverDelegate onTaskExecutionIsOver, CancelTaskClickedDelegate onCancelTaskClicked, GetProgressStatusDelegate getProgressStatus, TaskDelegate currTask, params object[] currTaskParameters)
        {
            CurrTaskType = taskType;
            TaskName = taskName;
            ProgressBarType = progressBarType;
            ProgressFormText = progressFormText;
            ShowCancelButton = showCancelButton;
            CurrTask = currTask;
            CurrTaskParameters = currTaskParameters;
            OnTaskExecutionIsOver = onTaskExecutionIsOver;
            OnCancelTaskClicked = onCancelTaskClicked;
            GetProgressStatus = getProgressStatus;
            // Example: CreateSimpleTaskHandler with a type other than Other passes null text, so
            // the form text becomes that type's EnumToString value; with TaskType.Other the text
            // stays empty.
            if ((string.IsNullOrEmpty(ProgressFormText)) && (CurrTaskType != TaskType.Other))
                ProgressFormText = CurrTaskType.EnumToString();
        }
        #endregion

        #region Static Factory Methods
        /// <summary>
        /// Uses a continuous progress bar, no form text and no callbacks; with
        /// OnTaskExecutionIsOver null, AsyncTasksManager.StartTask skips the completion
        /// notification.
        /// </summary>
        public static TaskHandler CreateSimpleTaskHandler (TaskType taskType, string taskName, bool showCancelButton, TaskDelegate currTask, params object[] currTaskParameters)
        {
            return new TaskHandler(taskType, taskName, ProgressBarType.ContinuoslyRunningProgress, null, showCancelButton, null, null, null, currTask, currTaskParameters);
        }
        public static TaskHandler CreateTaskHandlerWithSimpleProgressBar (string taskName, string progressFormText, bool showCancelButton, TaskExecutionIsOverDelegate onTaskExecutionIsOver, CancelTaskClickedDelegate onCancelTaskClicked, GetProgressStatusDelegate getProgressStatus, TaskDelegate currTask, params object[] currTaskParameters)
        {
            return new TaskHandler(TaskType.Other, taskName, ProgressBarType.ContinuoslyRunningProgress, progressFormText, showCancelButton, onTaskExecutionIsOver, onCancelTaskClicked, getProgressStatus, currTask, currTaskParameters);
        }
        /// <summary>
        /// Same as the simple-progress-bar factory except that the bar type is
        /// PercentCompletedProgress; both fix the task type to Other, so the form text is used as
        /// given.
        /// </summary>
        public static TaskHandler CreateTaskHandlerWithPercCompletedStatus (string taskName, string progressFormText, bool showCancelButton, TaskExecutionIsOverDelegate onTaskExecutionIsOver, CancelTaskClickedDelegate onCancelTaskClicked, GetProgressStatusDelegate getProgressStatus, TaskDelegate currTask, params object[] currTaskParameters)
        {
            return new TaskHandler(TaskType.Other, taskName, ProgressBarType.PercentCompletedProgress, progressFormText, showCancelButton, onTaskExecutionIsOver, onCancelTaskClicked, getProgressStatus, currTask, currTaskParameters);
        } 
        #endregion

        #region Data members
        /// <summary>
        /// Assigned once per instance when the object is created, before the constructor body runs;
        /// no setter replaces it.
        /// </summary>
        protected long _taskId = HelperFunctions.GenerateID();
        protected TaskType _currTaskType = TaskType.Other;
        protected string _taskName = string.Empty;
        protected string _progressFormText = string.Empty;
        protected ProgressBarType _progressBarType = ProgressBarType.ContinuoslyRunningProgress;
        protected bool _showCancelButton;
        protected TaskDelegate _currTask;
        protected object[] _currTaskParameters;
        protected TaskExecutionIsOverDelegate _onTaskExecutionIsOver;
        protected CancelTaskClickedDelegate _onCancelTaskClicked;
        protected GetProgressStatusDelegate _getProgressStatus;
        #endregion

        #region Properties
        public long TaskId { get { return _taskId; } }
        public TaskType CurrTaskType { 
            get { return _currTaskType; } 
            protected set { _currTaskType = value; } 
        }
        public string TaskName {
            get { return _taskName; }
            // TrimEnd with an empty character array trims trailing white space, so "Export  "
            // becomes "Export"; a null value is ignored rather than stored.
            protected set { if (value == null) return; _taskName = value.TrimEnd(new char[] { }); } 
        }
        public string ProgressFormText { 
            get { return _progressFormText; } 
            protected set { if (value == null) return; _progressFormText = value.TrimEnd(new char[] { }); } 
        }
        public ProgressBarType ProgressBarType { 
            get { return _progressBarType; } 
            protected set { _progressBarType = value; } 
        }
        public bool ShowCancelButton { 
            get { return _showCancelButton; } 
            protected set { _showCancelButton = value; } 
        }
        public TaskDelegate CurrTask { get { return _currTask; } protected set { _currTask = value; } }
        /// <summary>
        /// The params array is stored as received; a factory call with no extra arguments yields an
        /// empty array, not null.
        /// </summary>
        public object[] CurrTaskParameters { 
            get { return _currTaskParameters; } 
            protected set { _currTaskParameters = value; } 
        }
        public TaskExecutionIsOverDelegate OnTaskExecutionIsOver { 
            get { return _onTaskExecutionIsOver; } 
            protected set { _onTaskExecutionIsOver = value; } 
        }
        public CancelTaskClickedDelegate OnCancelTaskClicked { 
            get { return _onCancelTaskClicked; } 
            protected set { _onCancelTaskClicked = value; } 
        }
        public GetProgressStatusDelegate GetProgressStatus { 
            get { return _getProgressStatus; } 
            protected set{ _getProgressStatus = value; } 
        }
        #endregion

    }
}
