using Xunit;

/// <summary>
/// Tests that set the program's settings (Settings.CurrSettings and XDG_DATA_HOME are process-wide) or
/// answer the program's modal dialogs (Mono's modal loop disables every open form, and other tests'
/// timers close forms they did not open): they run one at a time, after the tests that run in parallel.
/// </summary>
[CollectionDefinition("Program settings", DisableParallelization = true)]
public class ProgramSettingsCollection
{
}
