using Base_Lib;
using SPIROLA_Lib;

namespace CYLADOR.SpirometryData
{
    /// <summary>
    /// Decides which participants are kept while spirometry data loads.
    /// </summary>
    public interface ParticipantsSelectorOnDataLoad
    {
        /// <summary>
        /// Indicates if there is a selection filter.
        /// </summary>
        bool HasFilter { get; }

        /// <summary>
        /// Called for each participant loaded. Indicates if the participant info should be selected.
        /// </summary>
        bool ParticipantShouldBeSelected(ParticipantInfo participantInfo);
        
    }
}
