using System;

namespace CYLADOR.Intervention
{
	/// <summary>
	/// An intervention object.
	/// </summary>
	public class Intervention
	{
        #region properties	
        /// <summary>
        /// Intervention ID
        /// </summary>
        private int _interventionId;
        /// <summary>
        /// Intervention ID
        /// </summary>
        public int InterventionId
        {
            // Holds the intervention data with no checks; every field can be set freely.
            set { _interventionId = value; }
            get { return _interventionId; }
        }

        /// <summary>
        /// ParticipantId
        /// </summary>
        private string _participantId;
        /// <summary>
        /// ParticipantId
        /// </summary>
        public string ParticipantId
        {
            // Participant IDs are kept as text, not as numbers.
            set { _participantId = value; }
            get { return _participantId; }
        }        

        /// <summary>
        /// TagTypeId
        /// </summary>
        private int _tagTypeId;
        /// <summary>
        /// TagTypeId
        /// </summary>
        public int TagTypeId
        {
            set { _tagTypeId = value; }
            get { return _tagTypeId; }
        }        

        /// <summary>
        /// Comments
        /// </summary>
        private string _comments;
        /// <summary>
        /// Comments
        /// </summary>
        public string Comments
        {
            set { _comments = value; }
            get { return _comments; }
        }        
		
        /// <summary>
        /// Date Created
        /// </summary>
        private System.DateTime _dateCreated;
        /// <summary>
        /// Date created
        /// </summary>
        public System.DateTime DateCreated
        {
            // Plain DateTime, unlike the nullable dates of the plan structure, so an unset value
            // reads as DateTime.MinValue.
            set { _dateCreated = value; }
            get { return _dateCreated;}
        }

        /// <summary>
        /// Date last modified
        /// </summary>
        private System.DateTime _dateLastModified;
        /// <summary>
        /// Date last modified
        /// </summary>
        public System.DateTime DateLastModified
        {
            set { _dateLastModified = value; }
            get { return _dateLastModified; }
        }

        /// <summary>
        /// DatabaseName
        /// </summary>
        private string _databaseName;
        /// <summary>
        /// DatabaseName
        /// </summary>
        public string DatabaseName
        {
            // Records which database and table the intervention was read from or is to be written
            // to.
            set { _databaseName = value; }
            get { return _databaseName; }
        }        

        /// <summary>
        /// Table Name
        /// </summary>
        private string _tableName;
        /// <summary>
        /// Table Name
        /// </summary>
        public string TableName
        {
            set { _tableName = value; }
            get { return _tableName; }
        }
        #endregion // properties
    }
}
