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
}
