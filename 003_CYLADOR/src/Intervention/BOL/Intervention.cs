/*
 * Holds one intervention record: a numeric ID, basic participant info, comment text, nullable
 * creation and last-change dates and a tag type. Each value sits behind a plain get/set property;
 * the tag type's backing field is private and the others are protected, so subclasses can assign
 * those directly.
 */
using System;

using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Intervention.BOL;

namespace CYLADOR.Intervention.BOL
{
	public class Intervention
	{
		protected long _interventionId;
		public long InterventionId { get { return _interventionId; } set { _interventionId = value; } }


		protected ParticipantInfoBasic _participantInfo;
		public ParticipantInfoBasic ParticipantInfo { get { return _participantInfo; } set { _participantInfo = value; } }



		protected string _comments;
		public string Comments { get { return _comments; } set { _comments = value; } }

		protected Nullable<DateTime> _dateCreated;
		public Nullable<DateTime> DateCreated { get { return _dateCreated; } set { _dateCreated = value; } }

		protected Nullable<DateTime> _dateLastModified;
		public Nullable<DateTime> DateLastModified { get { return _dateLastModified; } set { _dateLastModified = value; } }


		private TagType _tagType;
		public TagType TagType
		{
			get { return _tagType; }
			set { _tagType = value; }
		}
	}
}
