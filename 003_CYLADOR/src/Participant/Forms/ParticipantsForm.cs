/*
 * Shows a modal dialog around a participant search control, in one of two modes: choosing one
 * participant, or managing participants. The static openers build the form, show it with
 * ShowDialog and, in select mode, read back the chosen participant after it closes. The
 * constructor hands the search control the application's loaded-participants list, the caller's
 * list, an initial selection and a callback, then adjusts the controls for the mode. The search
 * control's selection event enables or disables the Select button. Select stores the control's
 * selection and closes, while Cancel clears it and closes. As a result, the result stays null
 * unless a participant was confirmed.
 */
using System;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.UserControls;

using SPIROLA_Lib;
using SPIROLA_Lib.Participant;
using SPIROLA_Lib.Participant.BOL;

using CYLADOR.SpirometryData;


namespace CYLADOR.Participant.Forms
{
    public partial class ParticipantsForm : FormBase
    {
        protected SearchForParticipantsControl.ParticipantAddedUpdatedDeleted _participantAddedUpdatedDeleted;
        /// <summary>
        /// The dialog's result, read through SelectedParticpantInfo; it is only set to a
        /// participant by the Select button.
        /// </summary>
        protected ParticipantInfoBasic _selectedParticpantInfo = null;
        /// <summary>
        /// Fixed in the constructor and read by InitControlsAtRuntime to choose the layout.
        /// </summary>
        protected ParticipantsFormType _participantsFormType;
        /// <summary>
        /// Filled in OnClosing from the search control's current list.
        /// </summary>
        protected ParticipantInfosList<ParticipantInfoBasic> _allLoadedParticipants;

        public ParticipantInfosList<ParticipantInfoBasic> AllLoadedParticipants { get { return null; } }

        protected enum ParticipantsFormType { SelectParticipantForm, ManageParticipantsForm };

        /// <summary>
        /// The constructor is protected, so instances come from the static openers, which also set
        /// the mode.
        /// </summary>
        protected ParticipantsForm(ParticipantsFormType participantsFormType,
                                                  ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants,
                                                  ParticipantInfoBasic initiallySelectedParticipant,
                                                  SearchForParticipantsControl.ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted)
        {
            // Must run first, because it creates searchForParticipantsControl and the buttons used
            // by the lines below.
            InitializeComponent();
            _participantsFormType = participantsFormType;
            // The first list comes from the application-wide SpirolaForm instance, and the
            // caller's arguments are forwarded as they are. ModifyParticipant and true are passed
            // in both modes.
            searchForParticipantsControl.InitSearchForParticipantsControl(SpirolaForm.GetInstance().SpirometryDBInfo.GetParticipantsList(SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList),
                                                                                                                 allLoadedParticipants,
                                                                                                                 initiallySelectedParticipant, 
                                                                                                                 ViewModifyParticipantOptions.ModifyParticipant, 
                                                                                                                 true,
                                                                                                                 participantAddedUpdatedDeleted);
            // Runs after _participantsFormType is assigned, because it branches on that value.
            InitControlsAtRuntime();
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so participantInfo is read only after the user
        /// has finished. It is null after Cancel or when the window is closed without Select. The
        /// form itself is returned to the caller.
        /// </summary>
        public static ParticipantsForm OpenSelectParticipantForm(ParticipantInfosList<ParticipantInfoBasic> allLoadedParticipants,
                                                                                                  ParticipantInfoBasic initiallySelectedParticipant,
                                                                       SearchForParticipantsControl.ParticipantAddedUpdatedDeleted participantAddedUpdatedDeleted,
                                                                                                         out ParticipantInfoBasic participantInfo)
        {
            ParticipantsForm f = new ParticipantsForm(ParticipantsFormType.SelectParticipantForm, 
                                                                        allLoadedParticipants,
                                                                        initiallySelectedParticipant, 
                                                                        participantAddedUpdatedDeleted);
            f.ShowDialog();
            participantInfo = f.SelectedParticpantInfo;
            return f;
        }

        public static void OpenManageParticipantsForm()
        {
            // Manage mode passes null for the list, the initial selection and the callback, and no
            // result is read back.
            ParticipantsForm f = new ParticipantsForm(ParticipantsFormType.ManageParticipantsForm, null, null, null);
            f.ShowDialog();
        }

        public void InitControlsAtRuntime()
        {
            // Select mode keeps the designer defaults: the title "Select Participant" and a Select
            // button that starts disabled.
            if (_participantsFormType == ParticipantsFormType.ManageParticipantsForm)
            {
                this.Text = "Manage Participants";
                button_SelectParticipant.Visible = false;
                button_Cancel.Text = "Exit";
            }
        }

        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }

        public ParticipantInfoBasic SelectedParticpantInfo
        {
            get
            {
                return _selectedParticpantInfo;
            }
        }


        #region Event Handlers

        /// <summary>
        /// The base handler runs first, and the list is copied whether or not e.Cancel was set.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            _allLoadedParticipants = searchForParticipantsControl.AllLoadedParticipants;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Makes the opener report no selection.
            _selectedParticpantInfo = null;
            this.Close();
        }

        private void button_SelectParticipant_Click(object sender, EventArgs e)
        {
            // If the control has no selection, the form stays open. Normally the button is already
            // disabled in that case, by the handler below.
            _selectedParticpantInfo = searchForParticipantsControl.SelectedParticipantInfo;
            if (_selectedParticpantInfo == null)
                return;
            this.Close();
        }

        private void searchForParticipantsControl_SelectedParticipantsChangedEvent(SearchForParticipantsControl.SelectedParticipantsChangedEventArgs e)
        {
            // The Select button is enabled exactly when the event carries a non-null participant.
            button_SelectParticipant.Enabled = !(e.SelectedParticipantInfo == null);
        }

        #endregion   
    
    }

}
