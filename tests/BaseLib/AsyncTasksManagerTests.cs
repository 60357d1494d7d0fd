/*
 * Checks that when making a task's progress form throws, StartTask still calls the task's end
 * handler before it returns, and with a status other than Completed.
 */
using Base_Lib.AsyncTasks;
using Base_Lib.ExceptionHandling;
using Xunit;

public class AsyncTasksManagerTests
{
    [Fact]
    public void ATaskWhoseProgressFormCannotBeMadeIsNotReportedAsCompleted()
    {
        var manager = new AsyncTasksManager();
        manager.CreateAsynchOperProgressForm = delegate { throw new NorvovikException_NoErrorMessage(); };
        // Stays null unless the end handler runs, so the first assertion catches a handler never
        // called.
        TaskCompletedStatus? reported = null;
        manager.StartTask(TaskHandler.CreateTaskHandlerWithSimpleProgressBar("task", null, false,
            delegate(TaskExecIsOverEventArgs e) { reported = e.CurrTaskCompletedStatus; }, null, null, delegate { }));

        Assert.NotNull(reported);
        Assert.NotEqual(TaskCompletedStatus.Completed, reported.Value);
    }
}
