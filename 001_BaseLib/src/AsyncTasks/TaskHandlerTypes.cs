using System.ComponentModel;

namespace Base_Lib.AsyncTasks
{
    /// <summary>
    /// The work a TaskHandler runs; it receives the handler's CurrTaskParameters.
    /// </summary>
    public delegate void TaskDelegate(params object[] parameters);
    public delegate void TaskExecutionIsOverDelegate(TaskExecIsOverEventArgs e);
    public delegate void CancelTaskClickedDelegate();
    public delegate void GetProgressStatusDelegate(out string currProgressStatusText, out int percentCompleted);

    /// <summary>
    /// A task type other than Other gives the progress window its caption when none is given.
    /// </summary>
    public enum TaskType
    {
        Other,
        [Description("Computing...")]
        Computing,
        [Description("Loading database...")]
        DBLoad,
        [Description("Loading/saving...")]
        LoadSave
    }

    public enum ProgressBarType
    {
        ContinuoslyRunningProgress,
        PercentCompletedProgress
    }

    public enum TaskCompletedStatus
    {
        Completed,
        CanceledByUser,
        StoppedProgrammatically
    }
}
