using System;
using System.IO;
using System.Windows.Forms;

using Base_Lib;
using SpirolaDataProviderBase.DB;
using SPIROLA_Lib.Intervention.BOL.Session;
using CYLADOR.Intervention.Forms.IntervQuestPlans;
using SyroLia.BOL;
using SyroLia.DAL;

namespace SyroLia
{
    static class Program
    {
        /// <summary>
        /// Opens a requests file - the one given as the argument, else the most recently loaded one,
        /// else one the user picks - and shows its requested plans or questionnaires.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new Settings(), true);

            string requestsFilePath = args.Length > 0 ? args[0] : Settings.CurrSettings.MostRecentlyLoadedRequestsFilePath;
            if (!File.Exists(requestsFilePath))
            {
                DialogResult dlgRes;
                OpenFileDialog openFileDlg = HelperFunctions.ShowOpenFileDialog("Select Assessment Request File", Settings.CurrSettings.RequestsDatabaseFolderPath,
                                                                                null, HelperFunctions.FileDialogFilter.SPIROLARequestFiles, false, out dlgRes);
                if (dlgRes != DialogResult.OK)
                    return;
                requestsFilePath = openFileDlg.FileName;
            }

            // A file outside the default folder (e.g. a mail attachment in the temp folder) is
            // offered to be saved there first.
            requestsFilePath = Path.GetFullPath(requestsFilePath);
            string defaultFolder = Path.GetFullPath(Settings.CurrSettings.RequestsDatabaseFolderPath);
            bool isFileInDefaultFolder = string.Compare(Path.GetDirectoryName(requestsFilePath), defaultFolder.TrimEnd(Path.DirectorySeparatorChar), true) == 0;
            if (!isFileInDefaultFolder)
            {
                bool isFileInTempFolder = requestsFilePath.StartsWith(Path.GetFullPath(Path.GetTempPath()), StringComparison.OrdinalIgnoreCase);
                SaveAssessmentRequestsToDefaultFolderMessageBox.Buttons button = SaveAssessmentRequestsToDefaultFolderMessageBox.ShowSaveRequestsToDefaultFolderMessageBox(
                                                        SaveAssessmentRequestsToDefaultFolderMessageBox.Mode.ApplicationStarts, false, isFileInTempFolder, requestsFilePath);
                if (button == SaveAssessmentRequestsToDefaultFolderMessageBox.Buttons.SaveToSpriolaRequestsDefaultFolder)
                {
                    string savedFilePath = Path.Combine(defaultFolder, Path.GetFileName(requestsFilePath));
                    File.Copy(requestsFilePath, savedFilePath, true);
                    requestsFilePath = savedFilePath;
                    isFileInDefaultFolder = true;
                }
                else if (button != SaveAssessmentRequestsToDefaultFolderMessageBox.Buttons.LeaveFileInCurrentFolder)
                    return;
            }

            AbstrIntervPlanQuestSessionManager sessionManager;
            IntervPlanQuestSessionInfo sessionInfo = SyroLia_DAL.LoadSpirolaRequestsSessionInfo(DBConnectionOptions.CreateMSAccessDBConnOptions(requestsFilePath),
                                                                                                out sessionManager);
            if (sessionInfo == null)
                return;
            Settings.CurrSettings.MostRecentlyLoadedRequestsFilePath = requestsFilePath;
            Settings.CurrSettings.SaveSettingsToAppConfig();

            // The list and the plan forms read and save through the administrative database of
            // the settings: here the requests file, where "Receive Assessment" reads the answers.
            Settings.CurrSettings.SetAdminDbFilePath(requestsFilePath, false);
            IntervPlansQuestForm.IntervPlansQuestPrintManager = new Printing.IntervPlansQuestPrintManager();
            IntervPlansQuestForm intervPlansQuestForm = IntervPlansQuestForm.CreateIntervPlansQuestForm(sessionManager);
            ((SessionManager)sessionManager).InitSessionManager(intervPlansQuestForm, false, sessionInfo);
            Application.Run(intervPlansQuestForm);

            // The answered file, left outside the default folder, is offered to be saved there on closing.
            if (!isFileInDefaultFolder && SaveAssessmentRequestsToDefaultFolderMessageBox.ShowSaveRequestsToDefaultFolderMessageBox(
                                                        SaveAssessmentRequestsToDefaultFolderMessageBox.Mode.ApplicationCloses, false, false, requestsFilePath) ==
                                                    SaveAssessmentRequestsToDefaultFolderMessageBox.Buttons.SaveToSpriolaRequestsDefaultFolder)
                File.Copy(requestsFilePath, Path.Combine(defaultFolder, Path.GetFileName(requestsFilePath)), true);
        }
    }
}
