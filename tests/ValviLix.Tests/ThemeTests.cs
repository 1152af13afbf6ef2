/*
 * Selects the Dark theme and checks its colour on the theme panel, on a dialog opened later, and
 * after a second App.Run.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void ChoosingAThemeRecoloursTheFormAndLaterDialogsAndSurvivesARestart()
        {
            var dark = Color.FromArgb(45, 45, 48);
            App.Reset();
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_SETTINGS;
                form.listBox_OPTIONS_Themes.SelectedItem = "Dark";
                // Setting SelectedItem alone is followed by a click so the form handles the choice
                // as a user would.
                App.Click(form.listBox_OPTIONS_Themes);
                Assert.Equal(dark, form.Panel_OPTIONS_Themes.BackColor);

                Color dialogColour = Color.Empty;
                // The handler records the dialog's BackColor and cancels it.
                App.Answer = dialog =>
                {
                    dialogColour = dialog.BackColor;
                    dialog.DialogResult = DialogResult.Cancel;
                    return true;
                };
                form.ToolStripButton_PROFILE_NewProfile_SelectTemplate.PerformClick();
                Assert.Equal(dark, dialogColour);
            });
            // The second run must read the Dark choice back from the saved settings.
            App.Run(form =>
            {
                Assert.Equal("Dark", form.listBox_OPTIONS_Themes.SelectedItem);
                Assert.Equal(dark, form.Panel_OPTIONS_Themes.BackColor);
            });
        }
    }
}
