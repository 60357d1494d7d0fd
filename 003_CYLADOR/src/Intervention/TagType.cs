namespace CYLADOR.Intervention
{
    /// <summary>
    /// Class to hold the tag types associated with the tags table in the database.
    /// </summary>
    public class TagType
    {
        private int _tagTypeId;
        private string _tagTypeDesc;

        public TagType() { }

        /// <summary>
        /// The id of the database record.
        /// </summary>
        public int TagTypeId
        {
            get { return _tagTypeId; }
            set { _tagTypeId = value; }
        }

        /// <summary>
        /// The descriptions of the different tag types.
        /// </summary>
        public string TagTypeDesc
        {
            get { return _tagTypeDesc; }
            set { _tagTypeDesc = value; }
        }
    }
}
