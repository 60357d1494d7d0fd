/*
 * Checks that the questionnaire options dialog stores the circles-check mode chosen in it. The
 * test points XDG_DATA_HOME at a fresh temporary folder and makes new settings current. It then
 * opens the dialog modally while a WinForms timer plays the user; the dialog's own message loop
 * delivers the timer's ticks. Dispose restores the variable and removes the folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CYLADOR.QuestionnaireLoading.Forms;
using Xunit;
using CirclesCheckModeEnum = CYLADOR.SpirolaSettings.Settings.QuestionnaireOptions.CirclesCheckModeEnum;

[Collection("Program settings")]
public class QuestionnaireOptionsFormTests : IDisposable
{
    readonly string _dataHome = Path.Combine(Path.GetTempPath(), "program-settings-" + Guid.NewGuid().ToString("N"));
    readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public QuestionnaireOptionsFormTests()
    {
        // The variable is set before the settings are made current, so they are made current while
        // it names this test's own folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        Base_Lib.Settings.Settings.SetAndLoadCurrSettings(new CYLADOR.SpirolaSettings.Settings(), false);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
        if (Directory.Exists(_dataHome))
            Directory.Delete(_dataHome, true);
    }

    [Fact]
    public void OkStoresTheChosenCirclesCheckMode()
    {
        var questOptions = CYLADOR.SpirolaSettings.Settings.CurrSettings.QuestOptions;
        // The test starts from a mode other than the one picked, so the assertion sees a change.
        questOptions.CirclesCheckMode = CirclesCheckModeEnum.CirclesFirmlyFilled;
        // Stays null until the dialog has been handled once, which also keeps later ticks from
        // picking again.
        string description = null;

        // The user picks "filled or crossed out" and clicks OK; the confirmation is closed.
        using (var user = new Timer { Interval = 100 })
        {
            int ticks = 0;
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.InvokeRequired) continue; // another test's
                    // A dialog that takes no clicks is given up after 5 s, so the test fails, not hangs.
                    if (form is Base_Lib.UserControls.CustomMessageBox || ++ticks > 50)
                    {
                        // The || stops before ++ticks for a message box, so only forms that are
                        // not message boxes count toward the limit.
                        form.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                foreach (Form form in Application.OpenForms)
                {
                    if (form is QuestionnaireOptionsForm && description == null && !form.InvokeRequired)
                    {
                        ((ComboBox)form.Controls.Find("comboBox_QuestCirclesCheckMode", true)[0]).SelectedIndex = 1;
                        description = form.Controls.Find("label_CirclesCheckModeDescription", true)[0].Text;
                        // Clicked after this tick: the confirmation it opens is closed by a later tick.
                        form.BeginInvoke((MethodInvoker)((Button)form.Controls.Find("button_Ok", true)[0]).PerformClick);
                        return;
                    }
                }
            };
            user.Start();
            // This call blocks in the dialog's modal loop until the OK click and its confirmation
            // close the dialog, which is why the timer is started first.
            QuestionnaireOptionsForm.OpenQuestionnaireSettingsForm();
        }

        Assert.Equal(CirclesCheckModeEnum.CirclesFilledOrCrossedOut, questOptions.CirclesCheckMode);
        Assert.Contains("good quality printers", description);
    }
}
