/*
 * A filter bar for lists of plans or questionnaires. The host calls
 * InitIntervPlansQuesionnairesControl with itself as IntervPlansQuestFilterControlUser and with a
 * FilterControlOptions object, which the control keeps. The control fills the participant box from
 * the host's list and, only for a plans list, fills the kind-of-plans box. Changing the kind
 * reruns ShowDates, which shows only the date pickers that kind uses. The Filter button writes the
 * choices back into that same options object and raises FilterButtonClickedEvent with it, so the
 * host sees the changes in the object it passed in. Init must run before Filter is clicked, since
 * both read _filterControlOptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.UserControls;
using SPIROLA_Lib.Participant.BOL;

namespace SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls
{
    /// <summary>
    /// The filter above a list of intervention plans or questionnaires: the participant (all, or
    /// one), which plans (all, not completed, completed, not completed by a date) and the dates.
    /// The Filter button hands the chosen options to the list.
    /// </summary>
    public class IntervPlansQuestFilterControl : UserControl
    {
        #region Types

        /// <summary>
        /// The plans box offers only the first four values; AllQuestionnaires is never added to it.
        /// The Format handler shows each value through HelperFunctions.EnumToString.
        /// </summary>
        public enum TypesOfPlansQuestionnairesToSelect
        {
            [Description("All plans")]
            AllPlans,
            [Description("Not completed, created within the dates")]
            PlansNotCompleted,
            [Description("Completed within the dates")]
            PlansCompleted,
            [Description("Not completed by a date")]
            PlansNotCompletedByDate,
            [Description("All questionnaires")]
            AllQuestionnaires
        }

        /// <summary>
        /// What the list shows. A participant, a survey or dates left null do not filter.
        /// </summary>
        public class FilterControlOptions
        {
            public bool IsIntervPlansControl { get; set; }
            public TypesOfPlansQuestionnairesToSelect IntervPlansQuestFilterOptions { get; set; }
            public ParticipantInfoBasic InitialFilteredParticipant { get; set; }
            /// <summary>
            /// Null means all participants. Init preselects the listed participant whose Id_Spirola
            /// equals it, and Filter overwrites it with the chosen participant.
            /// </summary>
            public long? CurrFilteredParticipantId { get; set; }
            public bool IsSingleParticipantMode { get; set; }
            /// <summary>
            /// When true, the participant box is disabled, so the preselected entry cannot be
            /// changed.
            /// </summary>
            public bool AllowSelectOnlyCurrParticipant { get; set; }
            public long? QuestionnaireSurveyId { get; set; }
            public DateTime? PlansQuestDateCreatedFrom { get; set; }
            public DateTime? PlansQuestDateCreatedTo { get; set; }
            public DateTime? PlansQuestCompletedDateFrom { get; set; }
            public DateTime? PlansQuestCompletedDateTo { get; set; }
            public DateTime? UncompletedPlansQuestToBeCompletedByDate { get; set; }
        }

        public class FilterControlEventArgs : EventArgs
        {
            public FilterControlEventArgs(FilterControlOptions filterControlOptions)
            {
                FilterControlOptions = filterControlOptions;
            }

            public FilterControlOptions FilterControlOptions { get; private set; }
        }

        public delegate void FilterButtonClicked(object sender, FilterControlEventArgs e);

        /// <summary>
        /// The list that holds the filter: it gives the participants to choose from.
        /// </summary>
        public interface IntervPlansQuestFilterControlUser
        {
            ParticipantInfosList<ParticipantInfoBasic> GetParticipantsList(FilterControlOptions filterControlOptions);
        }

        #endregion Types

        /// <summary>
        /// The object the host passed to Init. It is shared with the host, not copied, and Filter
        /// changes it in place.
        /// </summary>
        protected FilterControlOptions _filterControlOptions;

        private NorvovikLabel_M label_Participant;
        private ComboBox comboBox_Participant;
        private NorvovikLabel_M label_PlansQuest;
        private ComboBox comboBox_PlansQuest;
        private NorvovikLabel_M label_DateFrom;
        private DateTimePicker dateTimePicker_From;
        private NorvovikLabel_M label_DateTo;
        private DateTimePicker dateTimePicker_To;
        private NorvovikButton button_Filter;

        public event FilterButtonClicked FilterButtonClickedEvent;

        public IntervPlansQuestFilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the options: the user's participants (only the current one when the options allow
        /// no other), the kinds of plans (for a plans list) and the dates.
        /// </summary>
        public void InitIntervPlansQuesionnairesControl(IntervPlansQuestFilterControlUser filterControlUser, FilterControlOptions filterControlOptions)
        {
            _filterControlOptions = filterControlOptions;

            comboBox_Participant.Items.Clear();
            // The "All participants" entry is a plain string at index 0. Filter's cast to
            // ParticipantItem gives null for it, which clears the participant filter.
            comboBox_Participant.Items.Add("All participants");
            comboBox_Participant.SelectedIndex = 0;
            // The host decides which participants are offered; a null list leaves only "All
            // participants".
            ParticipantInfosList<ParticipantInfoBasic> participants = filterControlUser.GetParticipantsList(filterControlOptions);
            if (participants != null)
            {
                foreach (ParticipantInfoBasic participant in participants)
                {
                    int ind = comboBox_Participant.Items.Add(new ParticipantItem(participant));
                    // A comparison of long with long?: a null current id never matches, so the box
                    // stays on "All participants". When several participants match, the last one
                    // is selected.
                    if (participant.Id_Spirola == filterControlOptions.CurrFilteredParticipantId)
                        comboBox_Participant.SelectedIndex = ind;
                }
            }
            comboBox_Participant.Enabled = !filterControlOptions.AllowSelectOnlyCurrParticipant;

            comboBox_PlansQuest.Items.Clear();
            if (filterControlOptions.IsIntervPlansControl)
            {
                comboBox_PlansQuest.Items.AddRange(new object[] { TypesOfPlansQuestionnairesToSelect.AllPlans, TypesOfPlansQuestionnairesToSelect.PlansNotCompleted,
                    TypesOfPlansQuestionnairesToSelect.PlansCompleted, TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate });
                // When the stored kind is not one of the four items, for example
                // AllQuestionnaires, nothing is selected and the next line falls back to the first
                // item.
                comboBox_PlansQuest.SelectedItem = filterControlOptions.IntervPlansQuestFilterOptions;
                if (comboBox_PlansQuest.SelectedIndex < 0)
                    comboBox_PlansQuest.SelectedIndex = 0;
            }
            // In a questionnaires list the kind box stays empty and hidden, so ShowDates and
            // Filter never read it there.
            label_PlansQuest.Visible = comboBox_PlansQuest.Visible = filterControlOptions.IsIntervPlansControl;
            ShowDates();
        }

        /// <summary>
        /// The dates a kind of plans is filtered by: created or completed from/to, or only the date
        /// by which the not completed plans were to be completed.
        /// </summary>
        protected void ShowDates()
        {
            // For a questionnaires list, selected is null, so no date picker is shown.
            object selected = _filterControlOptions.IsIntervPlansControl ? comboBox_PlansQuest.SelectedItem : null;
            // Equals is called on the enum constant, so a null selection gives false without
            // throwing.
            bool byDate = TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate.Equals(selected);
            bool withDates = selected != null && !TypesOfPlansQuestionnairesToSelect.AllPlans.Equals(selected);
            // AllPlans shows no dates. PlansNotCompleted and PlansCompleted show From and To.
            // PlansNotCompletedByDate shows only the second picker, labelled as the completion
            // deadline.
            label_DateFrom.Visible = dateTimePicker_From.Visible = withDates && !byDate;
            label_DateTo.Visible = dateTimePicker_To.Visible = withDates;
            label_DateTo.Text = byDate ? "To be completed by:" : "To:";
        }

        private void comboBox_PlansQuest_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDates();
        }

        private void comboBox_PlansQuest_Format(object sender, ListControlConvertEventArgs e)
        {
            // The items are the enum values themselves, so this cast holds; only the displayed
            // text changes.
            e.Value = HelperFunctions.EnumToString((Enum)e.ListItem);
        }

        private void button_Filter_Click(object sender, EventArgs e)
        {
            ParticipantItem participantItem = comboBox_Participant.SelectedItem as ParticipantItem;
            _filterControlOptions.CurrFilteredParticipantId = participantItem != null ? participantItem.Participant.Id_Spirola : (long?)null;
            if (_filterControlOptions.IsIntervPlansControl)
            {
                // Init always leaves a selection in a plans list, so the cast has a value.
                TypesOfPlansQuestionnairesToSelect selected = (TypesOfPlansQuestionnairesToSelect)comboBox_PlansQuest.SelectedItem;
                _filterControlOptions.IntervPlansQuestFilterOptions = selected;
                // Both pickers are read even when hidden, with the time cut off. Only the fields
                // that match the chosen kind keep a value, and the others are set to null.
                DateTime? from = dateTimePicker_From.Value.Date;
                DateTime? to = dateTimePicker_To.Value.Date;
                // For example, PlansCompleted fills only the two completed-date fields.
                // PlansNotCompletedByDate fills only the to-be-completed-by date from the To
                // picker. AllPlans sets all five date fields to null.
                bool created = selected == TypesOfPlansQuestionnairesToSelect.PlansNotCompleted;
                bool completed = selected == TypesOfPlansQuestionnairesToSelect.PlansCompleted;
                _filterControlOptions.PlansQuestDateCreatedFrom = created ? from : null;
                _filterControlOptions.PlansQuestDateCreatedTo = created ? to : null;
                _filterControlOptions.PlansQuestCompletedDateFrom = completed ? from : null;
                _filterControlOptions.PlansQuestCompletedDateTo = completed ? to : null;
                _filterControlOptions.UncompletedPlansQuestToBeCompletedByDate = selected == TypesOfPlansQuestionnairesToSelect.PlansNotCompletedByDate ? to : null;
            }

            // Raised with the same options object that Init received, now updated.
            if (FilterButtonClickedEvent != null)
                FilterButtonClickedEvent(this, new FilterControlEventArgs(_filterControlOptions));
        }

        /// <summary>
        /// A participant as the participants box lists it.
        /// </summary>
        protected class ParticipantItem
        {
            public ParticipantItem(ParticipantInfoBasic participant)
            {
                Participant = participant;
            }

            public ParticipantInfoBasic Participant { get; private set; }

            public override string ToString()
            {
                // Trim removes only outer spaces: a missing id or last name leaves no leading or
                // trailing space, but a missing first name leaves a double space inside.
                return string.Format("{0} {1} {2}", Participant.Id_Company, Participant.FirstName, Participant.LastName).Trim();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// The From picker defaults to one year before today, and To defaults to today.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Participant = new NorvovikLabel_M();
            this.comboBox_Participant = new ComboBox();
            this.label_PlansQuest = new NorvovikLabel_M();
            this.comboBox_PlansQuest = new ComboBox();
            this.label_DateFrom = new NorvovikLabel_M();
            this.dateTimePicker_From = new DateTimePicker();
            this.label_DateTo = new NorvovikLabel_M();
            this.dateTimePicker_To = new DateTimePicker();
            this.button_Filter = new NorvovikButton();
            this.SuspendLayout();

            this.label_Participant.AutoSize = true;
            this.label_Participant.Location = new Point(6, 9);
            this.label_Participant.Name = "label_Participant";
            this.label_Participant.Text = "Participant:";

            this.comboBox_Participant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Participant.Location = new Point(130, 6);
            this.comboBox_Participant.Name = "comboBox_Participant";
            this.comboBox_Participant.Size = new Size(300, 21);
            this.comboBox_Participant.TabIndex = 0;

            this.label_PlansQuest.AutoSize = true;
            this.label_PlansQuest.Location = new Point(6, 42);
            this.label_PlansQuest.Name = "label_PlansQuest";
            this.label_PlansQuest.Text = "Plans:";

            this.comboBox_PlansQuest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_PlansQuest.Location = new Point(130, 39);
            this.comboBox_PlansQuest.Name = "comboBox_PlansQuest";
            this.comboBox_PlansQuest.Size = new Size(300, 21);
            this.comboBox_PlansQuest.TabIndex = 1;
            this.comboBox_PlansQuest.SelectedIndexChanged += new EventHandler(this.comboBox_PlansQuest_SelectedIndexChanged);
            this.comboBox_PlansQuest.FormattingEnabled = true;
            this.comboBox_PlansQuest.Format += new ListControlConvertEventHandler(this.comboBox_PlansQuest_Format);

            this.label_DateFrom.AutoSize = true;
            this.label_DateFrom.Location = new Point(6, 75);
            this.label_DateFrom.Name = "label_DateFrom";
            this.label_DateFrom.Text = "From:";

            this.dateTimePicker_From.Format = DateTimePickerFormat.Short;
            this.dateTimePicker_From.Location = new Point(130, 72);
            this.dateTimePicker_From.Name = "dateTimePicker_From";
            this.dateTimePicker_From.Size = new Size(110, 20);
            this.dateTimePicker_From.TabIndex = 2;
            this.dateTimePicker_From.Value = DateTime.Today.AddYears(-1);

            this.label_DateTo.AutoSize = true;
            this.label_DateTo.Location = new Point(250, 75);
            this.label_DateTo.Name = "label_DateTo";
            this.label_DateTo.Text = "To:";

            this.dateTimePicker_To.Format = DateTimePickerFormat.Short;
            this.dateTimePicker_To.Location = new Point(400, 72);
            this.dateTimePicker_To.Name = "dateTimePicker_To";
            this.dateTimePicker_To.Size = new Size(110, 20);
            this.dateTimePicker_To.TabIndex = 3;
            this.dateTimePicker_To.Value = DateTime.Today;

            this.button_Filter.Location = new Point(530, 70);
            this.button_Filter.Name = "button_Filter";
            this.button_Filter.Size = new Size(90, 26);
            this.button_Filter.TabIndex = 4;
            this.button_Filter.Text = "Filter";
            this.button_Filter.Click += new EventHandler(this.button_Filter_Click);

            this.Controls.Add(this.label_Participant);
            this.Controls.Add(this.comboBox_Participant);
            this.Controls.Add(this.label_PlansQuest);
            this.Controls.Add(this.comboBox_PlansQuest);
            this.Controls.Add(this.label_DateFrom);
            this.Controls.Add(this.dateTimePicker_From);
            this.Controls.Add(this.label_DateTo);
            this.Controls.Add(this.dateTimePicker_To);
            this.Controls.Add(this.button_Filter);
            this.Name = "IntervPlansQuestFilterControl";
            this.Size = new Size(786, 105);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
