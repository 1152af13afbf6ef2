/*
 * Checks the Gallery tab on the captures folder of one profile: its pictures, sounds and videos
 * tabs list the files of that folder, and, with the subfolder setting on, those of its subfolders
 * too. A picture can then be made the profile's default picture and deleted from disk, and the
 * Details view gives each of the three lists the same columns. The data is laid out on disk before
 * App.Run, and the files and profile are checked again after the session has closed.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class GalleryTests
    {
        /// <summary>
        /// Item texts in list order, so that whole lists can be compared in one assertion.
        /// </summary>
        private static string[] Items(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void GalleryListsTheCapturesSetsThePictureAndDeletesAFileOfASubfolder()
        {
            App.Reset();
            // With this setting off, b.png in the old subfolder would not be listed.
            App.WriteSettings("SearchForPicturesSoundsAndVideosInSubfoldersToo", "True");
            App.WriteProfile("Alpha");
            // The captures path is relative to the data folder, written with backslashes as the
            // program stores it.
            App.WriteProfile("Beta", "captures", @"Capture\Beta");
            // CreateDirectory returns the old subfolder and its Parent is the Beta captures
            // folder, so one call makes both.
            string captures = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Capture", "Beta", "old")).Parent.FullName;
            new Bitmap(8, 8).Save(Path.Combine(captures, "a.png"));
            new Bitmap(8, 8).Save(Path.Combine(captures, "old", "b.png"));
            File.WriteAllText(Path.Combine(captures, "s.wav"), "RIFF");
            File.WriteAllText(Path.Combine(captures, "v.avi"), "RIFF");
            // Any dialog the session opens is answered with Abort.
            App.Answer = dialog =>
            {
                dialog.DialogResult = DialogResult.Abort;
                return true;
            };
            App.Run(form =>
            {
                ListTests.Select(form, "Beta");
                form.TabControl_MAIN.SelectedTab = form.TabPage_GALLERY;
                // Selecting the Gallery tab fills the lists; the pump gives them a second to load.
                App.Pump(1000);
                Assert.Equal(new[] { "a.png", "b.png" }, Items(form.ListView_GALLERY_Pictures));
                // The toolbar's button is on the bar or under its chevron.
                Assert.True(form.ToolStripButton_GALLERY_OpenInAssociatedProgram.Placement == ToolStripItemPlacement.Main || form.MenuStrip_GALLERY.OverflowButton.Visible);
                form.TabControl_GALLERY.SelectedTab = form.TabPage_GALLERY_Sounds;
                App.Pump(1000);
                Assert.Equal(new[] { "s.wav" }, Items(form.ListView_GALLERY_Sounds));
                form.TabControl_GALLERY.SelectedTab = form.TabPage_GALLERY_Videos;
                App.Pump(1000);
                Assert.Equal(new[] { "v.avi" }, Items(form.ListView_GALLERY_Videos));
                form.TabControl_GALLERY.SelectedTab = form.TabPage_GALLERY_Pictures;
                App.Pump(1000);

                // Items[1] is b.png from the subfolder, as the assertion above shows, so the
                // default picture set here and the file deleted next both lie in a subfolder.
                form.ListView_GALLERY_Pictures.Items[1].Selected = true;
                form.ToolStripMenuItem_GALLERY_SetAsDefaultPicture.PerformClick();
                // Cell 12 of the current list row holds the default picture's path, which now ends
                // in the subfolder's b.png.
                Assert.EndsWith("b.png", (string)form.DataGridView_MAIN_LIST.CurrentRow.Cells[12].Value);
                form.ToolStripMenuItem_GALLERY_Delete.PerformClick();
                App.Pump();
                Assert.Equal(new[] { "a.png" }, Items(form.ListView_GALLERY_Pictures));
                form.ToolStripMenuItem_GALLERY_View_Details.PerformClick();
                App.Pump(1000);
                Assert.Equal(View.Details, form.ListView_GALLERY_Pictures.View);
                foreach (var list in new[] { form.ListView_GALLERY_Pictures, form.ListView_GALLERY_Sounds, form.ListView_GALLERY_Videos })
                    Assert.Equal(new[] { "File name", "Size", "Date created" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            });
            // The stored picture path keeps the subfolder, relative to the data folder:
            // Capture/Beta/old/b.png becomes \Capture\Beta\old\b.png.
            Assert.Contains(@"GamePicture=\Capture\Beta\old\b.png", ListTests.Gcon("Beta"));
            // The picture stays the profile's default in its file even though the file itself has
            // been deleted from disk.
            Assert.False(File.Exists(Path.Combine(captures, "old", "b.png")));
            Assert.True(File.Exists(Path.Combine(captures, "a.png")));
        }
    }
}
