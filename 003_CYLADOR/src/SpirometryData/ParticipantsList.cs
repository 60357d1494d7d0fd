using SPIROLA_Lib.Participant.BOL;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// The participants of a loaded spirometry data set, with their test results.
    /// </summary>
    public class ParticipantsList : ParticipantInfosList<ParticipantInfo>
    {
        public ParticipantsList(bool onlyUniqueIds, int capacity, bool allIDsAreNumeric)
            : base(onlyUniqueIds, capacity, allIDsAreNumeric)
        {
        }
    }
}
