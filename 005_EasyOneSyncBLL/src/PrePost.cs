using System;

namespace EasyOneSync.BLL
{
    /// <summary>
    /// A mutable data holder with no constructor and no validation: each property reads and writes
    /// its own private field, so a new instance has zero numbers, false flags and DateTime.MinValue
    /// until set.
    /// </summary>
    public class PrePost
    {
        private int _serNr;
        public int SerNr
        {
            get { return _serNr; }
            set { _serNr = value; }
        }
        private int _recNum;
        public int RecNum
        {
            get { return _recNum; }
            set { _recNum = value; }
        }
        private bool _prePost;
        /// <summary>
        /// Named PrePost1 because C# does not allow a member to share its enclosing type's name, so
        /// a property called PrePost would not compile.
        /// </summary>
        public bool PrePost1
        {
            get { return _prePost; }
            set { _prePost = value; }
        }
        private DateTime _date;
        public DateTime Date
        {
            // The value is stored as given, with its Kind kept and no time-zone conversion.
            get { return _date; }
            set { _date = value; }
        }
        private int _noOfTrials;
        public int NoOfTrials
        {
            // Any int is accepted, including zero and negatives; no range is enforced.
            get { return _noOfTrials; }
            set { _noOfTrials = value; }
        }
        private bool _boolean1;
        public bool Boolean1
        {
            get { return _boolean1; }
            set { _boolean1 = value; }
        }
        private bool _boolean2;
        public bool Boolean2
        {
            get { return _boolean2; }
            set { _boolean2 = value; }
        }
        private bool _boolean3;
        public bool Boolean3
        {
            get { return _boolean3; }
            set { _boolean3 = value; }
        }
        private bool _boolean4;
        public bool Boolean4
        {
            get { return _boolean4; }
            set { _boolean4 = value; }
        }
        private bool _boolean5;
        public bool Boolean5
        {
            get { return _boolean5; }
            set { _boolean5 = value; }
        }
        private int _qCGrade;
        /// <summary>
        /// Not range-checked; the setter keeps whatever int it receives.
        /// </summary>
        public int QCGrade
        {
            get { return _qCGrade; }
            set { _qCGrade = value; }
        }
        private int _word0;
        public int Word0
        {
            get { return _word0; }
            set { _word0 = value; }
        }
        private int _word1;
        public int Word1
        {
            get { return _word1; }
            set { _word1 = value; }
        }
        private int _word2;
        public int Word2
        {
            get { return _word2; }
            set { _word2 = value; }
        }
        private decimal _btpsExp;
        /// <summary>
        /// Held as decimal, so base-10 values stay exact: for example, 0.1 is stored as exactly 0.1
        /// rather than a binary approximation.
        /// </summary>
        public decimal BtpsExp
        {
            get { return _btpsExp; }
            set { _btpsExp = value; }
        }
        private decimal _btpsIn;
        public decimal BtpsIn
        {
            get { return _btpsIn; }
            set { _btpsIn = value; }
        }
    }
}
