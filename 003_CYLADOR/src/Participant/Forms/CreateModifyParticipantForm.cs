/*
 * Shows a modal dialog that creates a participant, edits one, or only displays one, and writes
 * accepted changes to the administrative database. One of three public static openers picks the
 * mode, the protected constructor fills the controls through InitControlsAtRuntime, and the caller
 * reads DBOperationResult and its participant object after ShowDialog returns. On Save,
 * SaveParticipant checks the required inputs in a fixed order, looks for participants with the
 * same company Id in the administrative database and then among the loaded participants, asks the
 * user before saving a possible duplicate, and then inserts or updates. The participant object
 * passed in is changed only after the database call reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Base_Lib;
using Base_Lib.DB;
using Base_Lib.ExceptionHandling;
using Base_Lib.UserControls;
using CYLADOR.SpirometryData;
using SPIROLA_Lib.Participant.BOL;
using SPIROLA_Lib.Participant.DAL;
using NorvovikDBConnection = Base_Lib.DB.SpirolaDBConnection;
using NorvovikForm = CYLADOR.SpirolaForm;
using NorvovikSettings = CYLADOR.SpirolaSettings.Settings;
using CYLADOR.SpirolaSettings;

namespace CYLADOR.Participant.Forms
{
    public partial class CreateModifyParticipantForm : FormBase
    {
        /// <summary>
        /// Outcome reported to the caller through DBOperationResult; it stays None unless Save
        /// succeeds, for example when the user closes with Exit.
        /// </summary>
        public enum DBOperResult
        { 
            None
            , ParticipantCreated
            , ParticipantModified
        }

        /// <summary>
        /// Editing mode. NoModifying hides Save and locks every input; AllowModifyAllFieldsExceptId
        /// makes the Id box read-only and leaves Id_Company out of the update columns;
        /// AllowModifyAllFields permits both. Create mode always uses AllowModifyAllFields.
        /// </summary>
        public enum ModifyPartDetailsOptions
        {
            NoModifying = 0
              , AllowModifyAllFieldsExceptId
              , AllowModifyAllFields
        }
        
        public const string PARTICIPANT_MODIFIED_MESSAGE = "Participant was saved in administrative database!";

        /// <summary>
        /// Set only in button_Save_Click after a successful save.
        /// </summary>
        protected DBOperResult _dbOperResult;
        protected ModifyPartDetailsOptions _modifyPartDetailsOptions;
        protected bool _isCreateParticipantForm;
        /// <summary>
        /// The caller's participant object; SaveParticipant edits a copy and writes back here only
        /// after the database reports a change.
        /// </summary>
        protected ParticipantInfoBasic _participantInfo;

        public DBOperResult DBOperationResult
        {
            get
            {
                return _dbOperResult;
            }
        }

        /// <summary>
        /// In create mode the passed modify option is ignored and the ref argument is replaced by a
        /// fresh ParticipantInfoBasic with an empty company Id, so the create opener's caller
        /// receives that same object. InitializeComponent must run first because
        /// InitControlsAtRuntime fills the controls it builds.
        /// </summary>
        protected CreateModifyParticipantForm(
            bool isCreateParticipantForm
            , ModifyPartDetailsOptions modifyPartDetailsOptions
            , ref ParticipantInfoBasic participantInfo)
        {
            InitializeComponent();

            _isCreateParticipantForm = isCreateParticipantForm;

            if (isCreateParticipantForm)
            {
                _modifyPartDetailsOptions = ModifyPartDetailsOptions.AllowModifyAllFields;

                participantInfo = new ParticipantInfoBasic(string.Empty);
            }
            else
            {
                _modifyPartDetailsOptions = modifyPartDetailsOptions;
            }

            _participantInfo = participantInfo;

            InitControlsAtRuntime();
        }

        protected void InitControlsAtRuntime()
        {
            if (!_isCreateParticipantForm)
            {
                this.Text = "Participant Details";
                this.groupBox_ParticipantInfo.Text = "Participant Information";
                // Only the Id-locked mode makes the Id read-only here; display-only mode locks it
                // further down together with every other input.
                textBox_Id.ReadOnly = (_modifyPartDetailsOptions == CreateModifyParticipantForm.ModifyPartDetailsOptions.AllowModifyAllFieldsExceptId);

                textBox_Id.Text = _participantInfo.Id_Company;
                textBox_FirstName.Text = _participantInfo.FirstName;
                textBox_MiddleName.Text = _participantInfo.MiddleName;
                textBox_LastName.Text = _participantInfo.LastName;

                // DateOfBirth is nullable; only its year is shown, and a missing value leaves the
                // box empty.
                if (_participantInfo.DateOfBirth != null)
                {
                    numericTextBox_YearOfBirth.Text = _participantInfo.DateOfBirth.Value.Year.ToString();
                }
                else
                {
                    numericTextBox_YearOfBirth.Text = string.Empty;
                }
            }
            else
            {
                groupBox_ParticipantInfo.Text = "New Participant";
            }

            // Index 0 is the blank entry added below, so it stays selected when creating or when
            // no enum value matches the participant.
            int itemIndex = 0;

            //very important to suspend layout in order for the next line to work properly
            comboBox_Sex.SuspendLayout();

            {
                comboBox_Sex.Items.Add(string.Empty);
                Sex[] sexes = (Sex[])Enum.GetValues(typeof(Sex));

                for (int i = 0; i < sexes.Length; i++)
                {
                    Sex currSex = sexes[i];

                    // Unknown is never offered; the blank first entry stands for no choice.
                    if (currSex == Sex.Unknown) continue;

                    comboBox_Sex.Items.Add(HelperFunctions.EnumToString(currSex));

                    if (!_isCreateParticipantForm)
                    {
                        if (currSex == _participantInfo.ParticipantSex)
                        {
                            // The selected index is the value's position in the enum array plus
                            // one for the blank entry; SaveParticipant reverses this with
                            // SelectedIndex - 1 into the same array, so the two must change
                            // together. Example: the value at array position 2 sets itemIndex to
                            // 3.
                            itemIndex = i + 1;
                        }
                    }
                }
            }
            //set active index to none
            comboBox_Sex.SelectedIndex = itemIndex;
            comboBox_Sex.ResumeLayout();

            itemIndex = 0;

            //very important to suspend layout in order for the next line to work properly
            comboBox_Race.SuspendLayout();

            {
                comboBox_Race.Items.Add(string.Empty);
                Race[] races = (Race[])Enum.GetValues(typeof(Race));

                for (int i = 0; i < races.Length; i++)
                {
                    Race currRace = races[i];

                    // Same handling as the sex list: Unknown is skipped and the index is the array
                    // position plus one.
                    if (currRace == Race.Unknown) continue;

                    comboBox_Race.Items.Add(HelperFunctions.EnumToString(currRace));

                    if (!_isCreateParticipantForm)
                    {
                        if (currRace == _participantInfo.ParticipantRace)
                        {
                            itemIndex = i + 1;
                        }
                    }
                }
            }
            //set active index to none
            comboBox_Race.SelectedIndex = itemIndex;
            comboBox_Race.ResumeLayout();

            //accordingly to _modifyPartDetailsOptions enable/disable certain controls
            if (_modifyPartDetailsOptions == ModifyPartDetailsOptions.NoModifying)
            {
                button_Save.Visible = false;
                // Removing Save from Controls, not just hiding it, leaves no way to reach
                // SaveParticipant from this dialog in display-only mode.
                this.Controls.Remove(button_Save);

                textBox_Id.ReadOnly = true;
                textBox_FirstName.ReadOnly = true;
                textBox_LastName.ReadOnly = true;
                textBox_MiddleName.ReadOnly = true;

                comboBox_Sex.Enabled = false;
                comboBox_Race.Enabled = false;

                numericTextBox_YearOfBirth.ReadOnly = true;
            }
        }

        protected static CreateModifyParticipantForm OpenCreateModifyParticipantForm(
              bool isCreateParticipantForm
              , ModifyPartDetailsOptions modifyPartDetailsOptions
              , ref ParticipantInfoBasic participantInfo)
        {
            // If construction throws, the exception is handed to ExceptionProcessor and null is
            // returned, so callers must check before reading DBOperationResult.
            CreateModifyParticipantForm form = null;

            try
            {
                form = new CreateModifyParticipantForm(isCreateParticipantForm, modifyPartDetailsOptions, ref participantInfo);

                // ShowDialog blocks until the dialog closes, so the returned form's
                // DBOperationResult and the participant object already reflect the user's outcome.
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                ExceptionProcessor.ProcessException(ex, false);
            }

            return form;
        }

        public static CreateModifyParticipantForm OpenCreateParticipantForm(out ParticipantInfoBasic participantInfo)
        {
            // Set to null only so it can be passed by ref; the constructor replaces it with the
            // new participant object, which receives the saved values if the user saves.
            participantInfo = null;

            return OpenCreateModifyParticipantForm(true, CreateModifyParticipantForm.ModifyPartDetailsOptions.AllowModifyAllFields, ref participantInfo);
        }

        public static CreateModifyParticipantForm OpenModifyParticipantForm(
            bool allowModifyingId, ref ParticipantInfoBasic participantInfo)
        {
            // allowModifyingId picks between the two edit modes; the ref lets the caller keep the
            // object that SaveParticipant updates.
            return OpenCreateModifyParticipantForm(
                false
                , allowModifyingId ? ModifyPartDetailsOptions.AllowModifyAllFields : ModifyPartDetailsOptions.AllowModifyAllFieldsExceptId 
                , ref participantInfo);
        }

        /// <summary>
        /// Passed by ref only to match the shared opener; in display-only mode the object is
        /// neither replaced nor saved.
        /// </summary>
        public static CreateModifyParticipantForm OpenParticipantDetailsForm(ParticipantInfoBasic participantInfo)
        {
            return OpenCreateModifyParticipantForm(
                false
                , CreateModifyParticipantForm.ModifyPartDetailsOptions.NoModifying
                , ref participantInfo);        }

        /// <summary>
        /// Returns false to FormBase, so this dialog does not ask for its opening form to be
        /// hidden.
        /// </summary>
        protected override bool ShouldHideOpeningForm
        {
            get
            {
                return false;
            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns true only when the insert or update reports a change; false on a missing value,
        /// a refused duplicate, a declined prompt, or a database call that changed nothing.
        /// </summary>
        protected bool SaveParticipant()
        {
            // Works on a copy so a failed or cancelled save leaves _participantInfo as it was.
            ParticipantInfoBasic currParticipantInfo =
                   new ParticipantInfoBasic(_participantInfo.Id_Company);
            currParticipantInfo.CopyParticipantInfoFrom(_participantInfo);

            Control errorControl = null;
            string errorMessage = null;

            // Middle name is optional and trimmed; it is not part of the required-field loop.
            currParticipantInfo.MiddleName = this.textBox_MiddleName.Text.Trim();

            // Checks six required inputs in order Id, first name, last name, sex, race, year; the
            // first missing one breaks the loop with errorMessage naming it. Example: a blank
            // first name stops at i = 1 and shows "The value of 'First Name' is missing!" with
            // focus on that box.
            for (int i = 0; i <= 5; i++)
            {
                if (i <= 2)
                {
                    TextBox textBox = null;
            
                    if (i == 0)
                    {
                        textBox = textBox_Id;
                        errorMessage = "Id";
                        // The untrimmed text is stored, while emptiness is judged on the trimmed
                        // text, so a value of only spaces counts as missing.
                        currParticipantInfo.Id_Company = textBox.Text;
                    }
                    else if (i == 1)
                    {
                        textBox = textBox_FirstName;
                        errorMessage = "First Name";
                        currParticipantInfo.FirstName = textBox.Text;
                    }
                    else if (i == 2)
                    {
                        textBox = textBox_LastName;
                        errorMessage = "Last Name";
                        currParticipantInfo.LastName = textBox.Text;
                    }

                    string text = textBox.Text.Trim();

                    if (text == string.Empty)
                    {
                        errorControl = textBox;
                        break;
                    }
                }
                else if (i <= 4)
                {
                    ComboBox comboBox = null;

                    if (i == 3)
                    {
                        comboBox = comboBox_Sex;
                        errorMessage = "Sex";

                        // Index 0 is the blank entry, meaning no choice was made.
                        if (comboBox.SelectedIndex == 0)
                        {
                            errorControl = comboBox;
                            break;
                        }

                        currParticipantInfo.ParticipantSex
                            = (Sex)(Sex.GetValues(typeof(Sex)).GetValue(comboBox.SelectedIndex - 1));

                    }
                    else if (i == 4)
                    {
                        comboBox = comboBox_Race;
                        errorMessage = "Race";

                        if (comboBox.SelectedIndex == 0)
                        {
                            errorControl = comboBox;
                            break;
                        }
                        currParticipantInfo.ParticipantRace = 
                            (Race)(Race.GetValues(typeof(Race)).GetValue(comboBox.SelectedIndex - 1));
                    }
                }
                else if (i == 5)
                {
                    errorMessage = "Year of Birth";

                    if (numericTextBox_YearOfBirth.Text.Trim() == string.Empty)
                    {
                        errorControl = numericTextBox_YearOfBirth;
                        break;
                    }

                    // Only the year is kept, with month and day set to 1, matching
                    // InitControlsAtRuntime, which shows just the year.
                    currParticipantInfo.DateOfBirth = new DateTime(Int32.Parse(numericTextBox_YearOfBirth.Text), 1, 1);
                }
            }

            if (errorControl != null)
            {
                CustomMessageBox.Show(string.Format("The value of '{0}' is missing!", errorMessage),
                    "Value Missing ...");
                errorControl.Focus();
                return false;
            }

            //allow a new participant to be created despite that
            //there is a participant with the same company id!
            bool duplicateParticipantFound = false;

            long? id_norvovik;
            string id_company = null;

            id_company = currParticipantInfo.Id_Company;

            id_norvovik = null;

            ParticipantInfosList<ParticipantInfoBasic> partInfosList 
                = new ParticipantInfosList<ParticipantInfoBasic>(false, 10, false);

            // Searches the administrative database by the entered company Id, with the Norvovik id
            // and the other nullable criteria left null.
            ParticipantInfoDao.FindParticipantInfosInAdminDB(
                   NorvovikSettings.CurrSettings.AdminDBConnectionOptions
                   , NorvovikSettings.CurrAdminDBType
                   , id_norvovik
                   , id_company
                   , null
                   , null
                   , null
                   , null
                   , true
                   , true
                   , true
                   , null
                   , partInfosList
                   , null);

            bool foundParticipantWithSameIdCompany = false;

            bool relatesToTheSamePerson;
            bool haveDuplicatedIds;

            // The copy's Id_Spirola is held at -1 while it is compared with the found records and
            // restored to the edited record's value afterwards, so the insert or update below uses
            // the original value.
            currParticipantInfo.Id_Spirola = -1;

            foreach (ParticipantInfoBasic currKnownParticipant in partInfosList)
            {
                // An Id_Spirola below zero marks a record not yet stored, so every match counts.
                // When editing, the match with the same Id_Spirola is the record itself and is
                // skipped.
                if (_participantInfo.Id_Spirola < 0 || _participantInfo.Id_Spirola != currKnownParticipant.Id_Spirola)
                {
                    duplicateParticipantFound = true;
                    foundParticipantWithSameIdCompany = true;

                    // A match that the helper reports as the same person blocks the save outright,
                    // with no option to continue.
                    if (ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(
                        currKnownParticipant, currParticipantInfo, false, out relatesToTheSamePerson, out haveDuplicatedIds))
                    {
                        CustomMessageBox.Show(
                            "The participant cannot be saved, since administrative database already contains participant" +
                            " with similar Id, firts name, last name, and year of birth values!",
                            "Participant already exists...",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

                        return false;
                    }
                }
            }

            currParticipantInfo.Id_Spirola = _participantInfo.Id_Spirola;

            if (!duplicateParticipantFound)
            {
                // Reached only when the administrative database gave no duplicate; the loaded
                // participants come from the main form's SpirometryDBInfo and only the first entry
                // with the same company Id is checked.
                ParticipantsList loadedParticipantsList = 
                    NorvovikForm.GetInstance().SpirometryDBInfo.GetParticipantsList(
                        SpirometryDBInfo.TypeOfParticipantsList.AllLoadedParticipantsList);

                int participantIndex;
                ParticipantInfoBasic loadedParticipant = loadedParticipantsList.FindFirstParticipantInfoWithId(
                    currParticipantInfo.Id_Company, out participantIndex);

                if (loadedParticipant != null)
                {
                    if (_participantInfo.Id_Spirola != loadedParticipant.Id_Spirola)
                    {
                        // A new participant that relates to the same person as a loaded one is not
                        // flagged. Any other loaded match with a different Id_Spirola is flagged.
                        if (!(_participantInfo.Id_Spirola < 0 && ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(
                            loadedParticipant, currParticipantInfo, false, out relatesToTheSamePerson, out haveDuplicatedIds)))
                        {
                            duplicateParticipantFound = true;
                        }
                    }
                }
            }

            // Example: when editing, changing the Id only in case, from a1 to A1, compares equal
            // because string.Compare is told to ignore case, so no prompt is shown.
            if (duplicateParticipantFound)
            {
                //if participant was opened to be modified and his id_company field remains unchanged
                //then do not show this warning
                if (_participantInfo.Id_Spirola < 0 || string.Compare(_participantInfo.Id_Company, currParticipantInfo.Id_Company, true) != 0)
                {
                    // The prompt names the administrative database only when the match came from
                    // there; any answer other than Yes cancels the save.
                    DialogResult decision = CustomMessageBox.Show(
                        @"Another participant with similar Id already exists" + (foundParticipantWithSameIdCompany ? " in administrative database" : "") +
                        "." + Environment.NewLine + "Do you still want to save the participant?",
                        "Participant with similar Id exists...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                    if (decision != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            bool blChanged = false;

            // Id_Spirola below zero means the record is not in the administrative database yet,
            // so it is inserted rather than updated.
            if (_participantInfo.Id_Spirola < 0)
            {
                blChanged = ParticipantInfoDao.InsertParticipant(
                    NorvovikSettings.CurrSettings.AdminDBConnectionOptions
                    , NorvovikSettings.CurrAdminDBType
                    , currParticipantInfo);
            }
            else
            {
                // Id_Company is written only in AllowModifyAllFields; in the Id-locked mode the
                // column is left out even though the copy carries the box's text.
                ParticipantsTableColumns columnsToModify
                    = ParticipantsTableColumns.FirstName | ParticipantsTableColumns.LastName | ParticipantsTableColumns.MiddleName | ParticipantsTableColumns.DateOfBirth
                      | ParticipantsTableColumns.Sex | ParticipantsTableColumns.Race;

                if(_modifyPartDetailsOptions == CreateModifyParticipantForm.ModifyPartDetailsOptions.AllowModifyAllFields)
                {
                    columnsToModify |= ParticipantsTableColumns.Id_Company;
                }

                blChanged = ParticipantInfoDao.UpdateParticipant(
                    NorvovikSettings.CurrSettings.AdminDBConnectionOptions
                    , NorvovikSettings.CurrAdminDBType
                    , currParticipantInfo, columnsToModify);

            }

            if (blChanged)
            {
                // Only after a reported change does the caller's object receive the saved values.
                _participantInfo.CopyParticipantInfoFrom(currParticipantInfo);
            }

            return blChanged;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            if (SaveParticipant())
            {
                // The result tells create from edit; on failure the dialog stays open so the user
                // can correct the inputs.
                _dbOperResult = _isCreateParticipantForm ? DBOperResult.ParticipantCreated : DBOperResult.ParticipantModified;
 
                this.Close();
            }
        }
    }
}
