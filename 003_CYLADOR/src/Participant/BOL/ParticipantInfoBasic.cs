using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Base_Lib.DB;
using CYLADOR.SpirolaSettings;
using SpirolaDataProviderBase.DB;

namespace SPIROLA_Lib.Participant.BOL
{
    /// <summary>
    /// Who a participant is: the company ID (and its numeric value when IDs are numeric), the
    /// names, sex, race and birth date.
    /// </summary>
    public class ParticipantInfoBasic
    {
        protected string _id_Company;
        protected long _id_Company_Numeric = -1L;

        public ParticipantInfoBasic(string id)
            : this(id, null)
        {
        }

        /// <summary>
        /// A participant of the administrative database, known there by id_Spirola.
        /// </summary>
        public ParticipantInfoBasic(string id_Company, long id_Spirola)
            : this(id_Company, (long?)null)
        {
            Id_Spirola = id_Spirola;
        }

        public ParticipantInfoBasic(string id, long? id_Numeric)
        {
            _id_Company = id;
            if (id_Numeric != null)
                _id_Company_Numeric = (long)id_Numeric;
            FirstName = String.Empty;
            MiddleName = String.Empty;
            LastName = String.Empty;
            ParticipantSex = Sex.Unknown;
            ParticipantRace = Race.Unknown;
            Id_Spirola = -1L;
        }

        public string Id_Company
        {
            get { return _id_Company; }
            set { _id_Company = value; }
        }

        /// <summary>
        /// -1 when the participant was created without a numeric ID.
        /// </summary>
        public long Id_Company_Numeric
        {
            get { return _id_Company_Numeric; }
        }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public Sex ParticipantSex { get; set; }

        public Race ParticipantRace { get; set; }

        public string ParticipantRaceToStr
        {
            get { return Base_Lib.HelperFunctions.EnumToString(ParticipantRace); }
        }

        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// The participant's key in the administrative database (ParticipantId_Spirola); -1 while
        /// the participant is not stored there.
        /// </summary>
        public long Id_Spirola { get; set; }

        public bool IsSynchronizedWithAdminDB
        {
            get { return Id_Spirola >= 0; }
        }

        /// <summary>
        /// Set when the opened spirometry database holds the participant.
        /// </summary>
        public bool ExistsInSpirometryDB { get; set; }

        /// <summary>
        /// Copies who the participant is (IDs of the company and of the administrative database,
        /// names, sex, race, birth date), so a saved copy hands on the key it was stored under; the
        /// flag ExistsInSpirometryDB stays.
        /// </summary>
        public void CopyParticipantInfoFrom(ParticipantInfoBasic participantInfo)
        {
            _id_Company = participantInfo._id_Company;
            Id_Spirola = participantInfo.Id_Spirola;
            _id_Company_Numeric = participantInfo._id_Company_Numeric;
            FirstName = participantInfo.FirstName;
            MiddleName = participantInfo.MiddleName;
            LastName = participantInfo.LastName;
            ParticipantSex = participantInfo.ParticipantSex;
            ParticipantRace = participantInfo.ParticipantRace;
            DateOfBirth = participantInfo.DateOfBirth;
        }

        /// <summary>
        /// Two records relate to the same person when the first and last names are equal (case and
        /// surrounding blanks aside), the birth years are equal where both are known, and, unless
        /// ignoreCompanyIds, the company IDs are equal ignoring case. allDetailsEqual tells whether
        /// every detail (middle name, sex, race, whole birth date, company ID as written) is equal
        /// too; companyIdsDiffer whether the company IDs are written differently.
        /// </summary>
        public static bool ParticipantInfosRelateToSamePerson(ParticipantInfoBasic participantInfo1, ParticipantInfoBasic participantInfo2,
            bool ignoreCompanyIds, out bool allDetailsEqual, out bool companyIdsDiffer)
        {
            companyIdsDiffer = String.CompareOrdinal(participantInfo1.Id_Company, participantInfo2.Id_Company) != 0;
            bool sameCompanyId = String.Compare(participantInfo1.Id_Company, participantInfo2.Id_Company, StringComparison.OrdinalIgnoreCase) == 0;
            bool sameBirthYear = participantInfo1.DateOfBirth == null || participantInfo2.DateOfBirth == null
                || participantInfo1.DateOfBirth.Value.Year == participantInfo2.DateOfBirth.Value.Year;

            bool samePerson = (ignoreCompanyIds || sameCompanyId) && sameBirthYear
                && NamesAreEqual(participantInfo1.FirstName, participantInfo2.FirstName)
                && NamesAreEqual(participantInfo1.LastName, participantInfo2.LastName);

            allDetailsEqual = samePerson && !companyIdsDiffer
                && NamesAreEqual(participantInfo1.MiddleName, participantInfo2.MiddleName)
                && participantInfo1.ParticipantSex == participantInfo2.ParticipantSex
                && participantInfo1.ParticipantRace == participantInfo2.ParticipantRace
                && participantInfo1.DateOfBirth == participantInfo2.DateOfBirth;

            return samePerson;
        }

        protected static bool NamesAreEqual(string name1, string name2)
        {
            return String.Compare((name1 ?? String.Empty).Trim(), (name2 ?? String.Empty).Trim(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Finds the participant in the administrative database (by Id_Spirola, else by company ID
        /// and person) and takes its key; with insertIfNotFound a participant not found there is
        /// inserted. Failures are reported to the user; the participant then stays unsynchronized.
        /// </summary>
        public void SynchParticipantInfoWithAdminDB(DBConnectionOptions adminDBConnectionOptions,
            SpirolaDBConnection.DatabaseType adminDBType, bool insertIfNotFound)
        {
            SpirolaDBConnection adminDBConnection = SpirolaDBConnection.OpenSpirolaDBConnection(adminDBConnectionOptions, adminDBType, false, false);
            if (adminDBConnection == null)
                return;
            try
            {
                SynchParticipantInfoWithAdminDB(adminDBConnection, insertIfNotFound);
            }
            finally
            {
                SpirolaDBConnection.CloseConnection(adminDBConnection);
            }
        }

        public void SynchParticipantInfoWithAdminDB(SpirolaDBConnection adminDBConnection, bool insertIfNotFound)
        {
            SPIROLA_Lib.Participant.DAL.ParticipantInfoDao.SynchParticipantInfoWithAdminDB(adminDBConnection, this, insertIfNotFound);
        }

        /// <summary>
        /// "First Middle Last" from the names that are not empty; null when all are empty.
        /// </summary>
        public string GenerateParticipantName()
        {
            StringBuilder name = new StringBuilder(50);
            foreach (string namePart in new string[] { FirstName, MiddleName, LastName })
            {
                if (String.IsNullOrEmpty(namePart))
                    continue;
                if (name.Length > 0)
                    name.Append(' ');
                name.Append(namePart.Trim());
            }

            return name.Length == 0 ? null : name.ToString();
        }

        /// <summary>
        /// The name, preceded by the ID when includeId is set, e.g. "A12 (John Smith)".
        /// </summary>
        public string GenerateParticipantName(bool includeId)
        {
            string name = GenerateParticipantName();
            if (!includeId)
                return name;

            return name == null ? Id_Company : Id_Company + " (" + name + ")";
        }
    }

    /// <summary>
    /// Orders participants by company ID, ignoring case.
    /// </summary>
    public class ParticipantsComparer : IComparer<ParticipantInfoBasic>
    {
        public static readonly ParticipantsComparer Comparer = new ParticipantsComparer();

        public int Compare(ParticipantInfoBasic x, ParticipantInfoBasic y)
        {
            return String.Compare(x.Id_Company, y.Id_Company, StringComparison.OrdinalIgnoreCase);
        }
    }

    public interface IParticipantInfosCollection
    {
        bool AllIDsAreNumeric { get; }

        int Capacity { get; set; }

        ParticipantInfoBasic FindFirstParticipantInfoWithId(string id, out int ind);

        ParticipantInfoBasic FindParticipantBySpirolaId(long id_Spirola);

        void CopyTo(IParticipantInfosCollection target);
    }

    /// <summary>
    /// Participants kept sorted by ID (numerically when all IDs are numeric), so a participant is
    /// found by binary search. With onlyUniqueIds, a participant whose ID is already in the list
    /// is not added.
    /// </summary>
    public class ParticipantInfosList<T> : IParticipantInfosCollection, IList<T> where T : ParticipantInfoBasic
    {
        protected List<T> _participants;
        protected bool _onlyUniqueIds;
        protected bool _allIDsAreNumeric;

        public ParticipantInfosList(bool onlyUniqueIds, int capacity, bool allIDsAreNumeric)
        {
            _onlyUniqueIds = onlyUniqueIds;
            _participants = new List<T>(Math.Max(capacity, 1));
            _allIDsAreNumeric = allIDsAreNumeric;
        }

        public T this[int index]
        {
            get { return _participants[index]; }
            set { _participants[index] = value; }
        }

        /// <summary>
        /// Adds at the end; the caller keeps the order (AddSorted keeps it by itself).
        /// </summary>
        public void Add(T participantInfo)
        {
            _participants.Add(participantInfo);
        }

        public void Insert(int index, T participantInfo)
        {
            _participants.Insert(index, participantInfo);
        }

        public void RemoveAt(int index)
        {
            _participants.RemoveAt(index);
        }

        public int IndexOf(T participantInfo)
        {
            return _participants.IndexOf(participantInfo);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _participants.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int Count
        {
            get { return _participants.Count; }
        }

        public int Capacity
        {
            get { return _participants.Capacity; }
            set { _participants.Capacity = value; }
        }

        public bool AllIDsAreNumeric
        {
            get { return _allIDsAreNumeric; }
        }

        public void Clear()
        {
            _participants.Clear();
        }

        public void TrimExess()
        {
            _participants.TrimExcess();
        }

        protected int CompareIds(ParticipantInfoBasic x, ParticipantInfoBasic y)
        {
            if (_allIDsAreNumeric)
                return x.Id_Company_Numeric.CompareTo(y.Id_Company_Numeric);

            return ParticipantsComparer.Comparer.Compare(x, y);
        }

        /// <summary>
        /// Index of the first participant with the ID of key, or the bitwise complement of the
        /// index at which it would be inserted.
        /// </summary>
        protected int FindFirstIndOfId(ParticipantInfoBasic key)
        {
            int low = 0, high = _participants.Count;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (CompareIds(_participants[mid], key) < 0)
                    low = mid + 1;
                else
                    high = mid;
            }

            if (low < _participants.Count && CompareIds(_participants[low], key) == 0)
                return low;

            return ~low;
        }

        protected ParticipantInfoBasic CreateKey(string id)
        {
            long idNumeric;
            if (_allIDsAreNumeric && long.TryParse(id, out idNumeric))
                return new ParticipantInfoBasic(id, (long?)idNumeric);

            return new ParticipantInfoBasic(id);
        }

        /// <summary>
        /// Inserts after the participants with the same ID; false when onlyUniqueIds keeps it out.
        /// </summary>
        public bool AddSorted(T participantInfo)
        {
            int ind = FindFirstIndOfId(participantInfo);
            if (ind >= 0)
            {
                if (_onlyUniqueIds)
                    return false;

                while (ind < _participants.Count && CompareIds(_participants[ind], participantInfo) == 0)
                    ind++;
            }
            else
            {
                ind = ~ind;
            }

            _participants.Insert(ind, participantInfo);
            return true;
        }

        /// <summary>
        /// Replaces the contents with participants that are already in this list's order.
        /// </summary>
        public void PopulateFromSortedParticipants(ICollection<T> sortedParticipants)
        {
            _participants.Clear();
            _participants.AddRange(sortedParticipants);
        }

        public T FindFirstParticipantInfoWithId(string id, out int ind)
        {
            ind = FindFirstIndOfId(CreateKey(id));
            if (ind < 0)
            {
                ind = -1;
                return null;
            }

            return _participants[ind];
        }

        /// <summary>
        /// The participant with the given administrative-database key (Id_Spirola); null when none
        /// has it. The list is sorted by company ID, so this searches it through.
        /// </summary>
        public T FindParticipantBySpirolaId(long id_Spirola)
        {
            foreach (T participantInfo in _participants)
            {
                if (participantInfo.Id_Spirola == id_Spirola)
                    return participantInfo;
            }

            return null;
        }

        ParticipantInfoBasic IParticipantInfosCollection.FindFirstParticipantInfoWithId(string id, out int ind)
        {
            return FindFirstParticipantInfoWithId(id, out ind);
        }

        ParticipantInfoBasic IParticipantInfosCollection.FindParticipantBySpirolaId(long id_Spirola)
        {
            return FindParticipantBySpirolaId(id_Spirola);
        }

        /// <summary>
        /// All participants with the given ID; indOfFirst is the index of the first of them, -1
        /// when there is none.
        /// </summary>
        public IList<T> FindParticipantInfosWithId(string id, out int indOfFirst)
        {
            List<T> found = new List<T>(2);
            ParticipantInfoBasic key = CreateKey(id);
            indOfFirst = FindFirstIndOfId(key);
            if (indOfFirst < 0)
            {
                indOfFirst = -1;
                return found;
            }

            for (int ind = indOfFirst; ind < _participants.Count && CompareIds(_participants[ind], key) == 0; ind++)
                found.Add(_participants[ind]);

            return found;
        }

        public bool Contains(T participantInfo)
        {
            return _participants.Contains(participantInfo);
        }

        public bool Remove(T participantInfo)
        {
            return _participants.Remove(participantInfo);
        }

        /// <summary>
        /// Adds every participant of this list to the target list, in sorted order.
        /// </summary>
        public void CopyTo(IParticipantInfosCollection target)
        {
            ParticipantInfosList<ParticipantInfoBasic> targetList = (ParticipantInfosList<ParticipantInfoBasic>)target;
            foreach (T participantInfo in _participants)
                targetList.AddSorted(participantInfo);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _participants.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _participants.GetEnumerator();
        }
    }
}
