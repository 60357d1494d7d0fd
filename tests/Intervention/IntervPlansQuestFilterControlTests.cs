/*
 * Drives the plans and questionnaires filter control as a user would and checks the options it
 * hands on when Filter is clicked. PlansList plays the list the control sits on and always
 * supplies the same two participants. Filter builds a host form and initialises the control with
 * that list and some starting options. It then sets the participant, the kind of plans and both
 * date pickers, clicks the button and returns what FilterButtonClickedEvent carried. The tests
 * check how the kind of plans chosen decides which date fields are filled, and that allowing only
 * the current participant disables the participant box.
 */
using System;
using System.Windows.Forms;
using SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls;
using SPIROLA_Lib.Participant.BOL;
using Xunit;
using Options = SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl.FilterControlOptions;
using PlansToSelect = SPIROLA_Lib.Intervention.Forms.PlansQuestionnairesListControls.IntervPlansQuestFilterControl.TypesOfPlansQuestionnairesToSelect;

[Collection("Program settings")]
public class IntervPlansQuestFilterControlTests
{
    /// <summary>The list the filter sits on, with two participants.</summary>
    class PlansList : IntervPlansQuestFilterControl.IntervPlansQuestFilterControlUser
    {
        /// <summary>
        /// The options are ignored. Because the list is always A-17 (id 1) then B-42 (id 2), combo
        /// index 1 is A-17, which the first test relies on. Index 0 is the all-participants entry.
        /// </summary>
        public ParticipantInfosList<ParticipantInfoBasic> GetParticipantsList(Options filterControlOptions)
        {
            var participants = new ParticipantInfosList<ParticipantInfoBasic>(false, 2, false);
            participants.Add(new ParticipantInfoBasic("A-17", 1) { FirstName = "Ann" });
            participants.Add(new ParticipantInfoBasic("B-42", 2) { FirstName = "Bob" });
            return participants;
        }
    }

    /// <summary>Shows the filter with the options, picks a participant (0: all) and plans, clicks Filter; the options it hands on.</summary>
    static Options Filter(Options options, int participantIndex, PlansToSelect plans)
    {
        using (var form = new Form())
        {
            var filter = new IntervPlansQuestFilterControl();
            form.Controls.Add(filter);
            filter.InitIntervPlansQuesionnairesControl(new PlansList(), options);
            form.Show();
            Options handedOn = null;
            // The handler is added after init, so only the click below is recorded. If the control
            // never raises the event, handedOn stays null and the callers' assertions fail on it.
            filter.FilterButtonClickedEvent += (sender, e) => handedOn = e.FilterControlOptions;
            ((ComboBox)filter.Controls["comboBox_Participant"]).SelectedIndex = participantIndex;
            ((ComboBox)filter.Controls["comboBox_PlansQuest"]).SelectedItem = plans;
            ((DateTimePicker)filter.Controls["dateTimePicker_From"]).Value = new DateTime(2011, 1, 1);
            ((DateTimePicker)filter.Controls["dateTimePicker_To"]).Value = new DateTime(2011, 6, 30);
            ((Button)filter.Controls["button_Filter"]).PerformClick();
            return handedOn;
        }
    }

    [Fact]
    public void TheFilterHandsOnTheChosenParticipantAndThePlansCompletedWithinTheDates()
    {
        // The starting participant is 2 and index 1 picks participant 1, so the assertion below
        // shows the pick replaced the starting value.
        var options = new Options { IsIntervPlansControl = true, CurrFilteredParticipantId = 2 };

        Options handedOn = Filter(options, 1, PlansToSelect.PlansCompleted);

        Assert.Equal(1L, handedOn.CurrFilteredParticipantId);
        Assert.Equal(PlansToSelect.PlansCompleted, handedOn.IntervPlansQuestFilterOptions);
        Assert.Equal(new DateTime(2011, 1, 1), handedOn.PlansQuestCompletedDateFrom);
        Assert.Equal(new DateTime(2011, 6, 30), handedOn.PlansQuestCompletedDateTo);
        // With completed plans chosen, only the completed-date range is filled from the two
        // pickers. The created-date bounds stay null.
        Assert.Null(handedOn.PlansQuestDateCreatedFrom);
    }

    [Fact]
    public void AllParticipantsFilterByNoneAndPlansNotCompletedByADateTakeOnlyThatDate()
    {
        // Index 0 gives a null participant id even though 2 was set. For plans not completed by a
        // date, only the To picker's value is taken, as the date they must be completed by; the
        // other ranges stay null.
        Options handedOn = Filter(new Options { IsIntervPlansControl = true, CurrFilteredParticipantId = 2 }, 0, PlansToSelect.PlansNotCompletedByDate);

        Assert.Null(handedOn.CurrFilteredParticipantId);
        Assert.Equal(new DateTime(2011, 6, 30), handedOn.UncompletedPlansQuestToBeCompletedByDate);
        Assert.Null(handedOn.PlansQuestCompletedDateFrom);
        Assert.Null(handedOn.PlansQuestDateCreatedTo);
    }

    [Fact]
    public void WithOnlyTheCurrentParticipantAllowedTheFilterShowsHimAndOffersNoOther()
    {
        // No host form is shown here. The check is on state that init alone sets.
        var filter = new IntervPlansQuestFilterControl();
        filter.InitIntervPlansQuesionnairesControl(new PlansList(), new Options { IsIntervPlansControl = true, CurrFilteredParticipantId = 2, AllowSelectOnlyCurrParticipant = true });

        var participants = (ComboBox)filter.Controls["comboBox_Participant"];
        // The item text is the company id and first name joined by a space, so participant 2 reads
        // B-42 Bob.
        Assert.Equal("B-42 Bob", participants.SelectedItem.ToString());
        Assert.False(participants.Enabled);
    }
}
