/*
 * Checks that designer-wired menu items reach their handlers: the View menu switches the main
 * list's display, and Help About opens Dialog_About, whose text box holds the program name.
 */
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class DesignerTests
    {
        [Fact]
        public void MenuItemClickReachesItsHandler()
        {
            App.Reset();
            App.Run(form =>
            {
                form.ToolStripMenuItem_MAIN_View_Tile.PerformClick();
                Assert.Equal(View.Tile, form.ListView_MAIN_LIST.View);
                form.ToolStripMenuItem_MAIN_View_Details.PerformClick();
                // Details hides the list view instead of setting a View on it.
                Assert.False(form.ListView_MAIN_LIST.Visible);
            });
        }
    
        [Fact]
        public void HelpAboutShowsTheAboutDialogWithItsResources()
        {
            App.Reset();
            string shown = null;
            App.Answer = dialog =>
            {
                // The cast fails, and so fails the test, if the dialog that opens is of any other
                // type.
                shown = dialog.GetType().Name + ":" + ((Dialog_About)dialog).RichTextBox1.Text;
                dialog.Close();
                return true;
            };
            App.Run(form => form.ToolStripMenuItem_HELP_About.PerformClick());
            Assert.Equal("Dialog_About:ValviLix", shown);
        }
    }
}
