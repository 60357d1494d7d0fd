/*
 * Wraps a ParticipantInfoBasic record as one row object for the participants grid. Each property
 * named after a ParticipantsGridView.ColumnNames member feeds the column that binds to that name.
 * Values are computed on every read. DateOfBirth also reads the owning grid's current
 * ViewModifyParticipantOptions.
 */
using System;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib.Participant.BOL;

namespace CYLADOR.Participant.Forms
{
    public class ParticipantInfoDataSourceObj
    {
        /// <summary>
        /// Owning grid, used only by DateOfBirth to pick the date format.
        /// </summary>
        protected ParticipantsGridView _participantsGridView;

        protected ParticipantInfoBasic _participantInfo;
        public ParticipantInfoBasic ParticipantInfo
        {
            get { return _participantInfo; }
        }

        protected string _comments = string.Empty;

        /// <summary>
        /// Both references are stored as given, and every getter dereferences them on each read.
        /// </summary>
        public ParticipantInfoDataSourceObj(ParticipantInfoBasic participantInfo, ParticipantsGridView participantsGridView)
        {
            _participantInfo = participantInfo;
            _participantsGridView = participantsGridView;
        }

        public string Id_Company
        {
            get { return _participantInfo.Id_Company; }
        }

        public string FirstName
        {
            get { return _participantInfo.FirstName; }
        }

        public string LastName
        {
            get { return _participantInfo.LastName; }
        }

        public string MiddleName
        {
            get { return _participantInfo.MiddleName; }
        }

        public string YearOfBirth
        {
            get
            {
                // A null birth date yields an empty string rather than a year.
                if (_participantInfo.DateOfBirth == null)
                    return string.Empty;

                return _participantInfo.DateOfBirth.Value.Year.ToString();
            }
        }

        public string DateOfBirth
        {
            get
            {
                // A 1975 birth date shows "1975" when the grid is in ViewModify mode, and a short
                // date such as "3/14/1975" (culture-dependent) otherwise.
                if (_participantInfo.DateOfBirth == null)
                    return string.Empty;
                else if (_participantsGridView.ViewModifyParticipantOptions == ViewModifyParticipantOptions.ViewModify)
                    return _participantInfo.DateOfBirth.Value.Year.ToString();
                else
                    return _participantInfo.DateOfBirth.Value.ToShortDateString();
            }
        }

        public string Sex
        {
            get { return _participantInfo.ParticipantSex.ToString(); }
        }

        public string Race
        {
            get { return _participantInfo.ParticipantRaceToStr; }
        }

        public string DeleteButton
        {
            get 
            {
                // Supplies the button text for the delete column: "-" for a participant already
                // found in the spirometry database, "Delete" otherwise.
                if (_participantInfo.ExistsInSpirometryDB == true)
                    return "-";
                else
                    return "Delete";
            }
        }

        public string Comments
        {
            get { return _comments; }
            set 
            {
                // Null is stored as an empty string, and other values are trimmed, so "  note "
                // becomes "note".
                if (value == null)
                    _comments = string.Empty;
                else
                    _comments = value.Trim(); 
            }
        }


        
    }
}
