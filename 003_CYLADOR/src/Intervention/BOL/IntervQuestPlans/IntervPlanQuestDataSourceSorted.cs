using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYLADOR.Intervention;

namespace SPIROLA_Lib.Intervention.BOL
{
    public enum SortFieldEnum
    {
        /// <summary>
        /// Participant's company ID, then Spirola ID, then the date the plan/questionnaire was created.
        /// </summary>
        ParticipantId = 0
    }

    public enum SortDirectionEnum
    {
        ASC = 0,
        DESC = 1
    }

    /// <summary>
    /// Orders plans/questionnaires in the list (the order the list once got from its query's
    /// ORDER BY ParticipantId_Company, ParticipantId_Spirola, DateCreated).
    /// </summary>
    public class PlanQuestComparer : IComparer<IntervPlanQuest>
    {
        SortFieldEnum _sortField;
        SortDirectionEnum _sortDirection;

        public PlanQuestComparer() : this(SortFieldEnum.ParticipantId, SortDirectionEnum.ASC)
        {
        }

        public PlanQuestComparer(SortFieldEnum sortField, SortDirectionEnum sortDirection)
        {
            _sortField = sortField;
            _sortDirection = sortDirection;
        }

        public int Compare(IntervPlanQuest x, IntervPlanQuest y)
        {
            int result = String.Compare(x.ParticipantInfo.Id_Company, y.ParticipantInfo.Id_Company, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
                result = x.ParticipantInfo.Id_Spirola.CompareTo(y.ParticipantInfo.Id_Spirola);
            if (result == 0)
                result = Nullable.Compare(x.DateCreated, y.DateCreated);
            return _sortDirection == SortDirectionEnum.DESC ? -result : result;
        }
    }

    /// <summary>
    /// The plans/questionnaires shown in the list, kept in the order of its PlanQuestComparer:
    /// a record added later goes to its sorted place.
    /// </summary>
    public class IntervPlanQuestDataSourceSorted : BindingList<IntervPlanQuest>
    {
        PlanQuestComparer _comparer;

        public IntervPlanQuestDataSourceSorted(bool isIntervPlansDataSource, PlanQuestComparer comparer)
        {
            _comparer = comparer;
        }

        /// <summary>
        /// Replaces the contents with the given records, sorted.
        /// </summary>
        public void PopulateFrom(List<IntervPlanQuest> intervPlanQuestList)
        {
            List<IntervPlanQuest> sorted = new List<IntervPlanQuest>(intervPlanQuestList);
            // List.Sort is not stable: the list index breaks ties so equal records keep their order
            Dictionary<IntervPlanQuest, int> order = new Dictionary<IntervPlanQuest, int>();
            for (int i = 0; i < sorted.Count; i++)
                order[sorted[i]] = i;
            sorted.Sort(delegate (IntervPlanQuest x, IntervPlanQuest y)
            {
                int result = _comparer.Compare(x, y);
                return result != 0 ? result : order[x].CompareTo(order[y]);
            });

            bool raiseEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                ClearItems();
                foreach (IntervPlanQuest planQuest in sorted)
                    base.InsertItem(Count, planQuest);
            }
            finally
            {
                RaiseListChangedEvents = raiseEvents;
            }
            ResetBindings();
        }

        protected override void InsertItem(int index, IntervPlanQuest item)
        {
            // after the last record that does not sort after the new one
            int sortedIndex = Count;
            while (sortedIndex > 0 && _comparer.Compare(this[sortedIndex - 1], item) > 0)
                sortedIndex--;
            base.InsertItem(sortedIndex, item);
        }

        public List<IntervPlanQuest> FindPlansQuestForParticipant(long participantId_Spirola)
        {
            return FindAll(delegate (IntervPlanQuest planQuest) { return planQuest.ParticipantInfo.Id_Spirola == participantId_Spirola; });
        }

        public List<IntervPlanQuest> FindPlansQuestForParticipant(string participantId_Company)
        {
            return FindAll(delegate (IntervPlanQuest planQuest) { return String.Equals(planQuest.ParticipantInfo.Id_Company, participantId_Company, StringComparison.OrdinalIgnoreCase); });
        }

        List<IntervPlanQuest> FindAll(Predicate<IntervPlanQuest> match)
        {
            List<IntervPlanQuest> found = new List<IntervPlanQuest>();
            foreach (IntervPlanQuest planQuest in this)
            {
                if (match(planQuest))
                    found.Add(planQuest);
            }
            return found;
        }
    }

    /// <summary>
    /// The list's earlier, unsorted data source (IntervPlansQuestListDAO.LoadIntervPlansQuest_OLD fills
    /// it in its query's order).
    /// </summary>
    public class IntervPlanQuestDataSource_OLD : BindingList<IntervPlanQuest>
    {
        public IntervPlanQuestDataSource_OLD(bool isIntervPlansDataSource)
        {
        }
    }
}
