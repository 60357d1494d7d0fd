namespace Base_Lib.AsyncTasks
{
    /// <summary>
    /// The window that AsyncTasksManager opens for a task; StartTask runs the task and returns when
    /// it is over.
    /// </summary>
    public interface IAsynchOperProgressForm
    {
        void StartTask();
    }
}
