namespace SPIROLA_Lib.Settings
{
    /// <summary>
    /// What the program was started for; LoadDatabase is the usual start, which opens a data set.
    /// </summary>
    public enum SpirolaStartMode
    {
        LoadDatabase,
        SingleParticipant,
        SingleParticipantMode = SingleParticipant,
        StartSpirolaToShowIntervetionPlan,
        PlansQuestsOnly,
        DLL
    }

    /// <summary>
    /// The program's settings as the callers that name SPIROLA_Lib.Settings.Settings reach them.
    /// </summary>
    public class Settings : CYLADOR.SpirolaSettings.Settings
    {
    }
}
