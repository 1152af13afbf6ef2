/*
 * Tests of the main list: the profile grid and its list view, the filter tree, sorting, view
 * modes, thumbnails and preview cycling, menus and the chevron, renaming, removal, export, import,
 * drag and drop, the web button, shortcut creation and exit. The static helpers act on the form
 * the way the user's input does. They raise protected On... methods or post window messages
 * through reflection, and after each action they pump so that queued work finishes before the
 * assertions. Other test classes reuse Names, Current, Select, Click, Raise, MessageText, Gcon and
 * Setting. Each test resets the data folder, writes its profiles, runs one or more sessions
 * through App.Run and may check the files on disk after the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class ListTests
    {
        /// <summary>The names of the profiles the list shows, in its order.</summary>
        internal static string[] Names(MainForm form)
        {
            // Cell 2 of each row holds the profile name; hidden rows are left out, so the result
            // is what a filter leaves shown.
            return form.DataGridView_MAIN_LIST.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[2].Value).ToArray();
        }

        internal static string Current(MainForm form)
        {
            // Throws a NullReferenceException when no row is current, so tests that expect no
            // current row check CurrentCell instead.
            return (string)form.DataGridView_MAIN_LIST.CurrentRow.Cells[2].Value;
        }

        /// <summary>A click on the profile's row.</summary>
        internal static void Select(MainForm form, string name)
        {
            // First throws if no row has that name; setting CurrentCell moves the selection as the
            // user's click would.
            form.DataGridView_MAIN_LIST.CurrentCell = form.DataGridView_MAIN_LIST.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == name).Cells[2];
            App.Pump();
        }

        /// <summary>Raises a control's event as the mouse or a drop does (its protected On... method).</summary>
        internal static void Raise(object control, string method, EventArgs e)
        {
            // The method is looked up by name and by the exact type of e, so a
            // TreeNodeMouseClickEventArgs finds OnNodeMouseClick and a MouseEventArgs finds the
            // mouse overload.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            App.Pump();
        }

        /// <summary>A click on a node of the filter tree.</summary>
        internal static void Click(TreeView tree, TreeNode node)
        {
            // Left button, one click, at (0, 0): the node is carried in the event arguments, not
            // found from the point.
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        /// <summary>A mouse click on the middle of the control: it lands on whatever shows there.</summary>
        internal static void ClickAt(Control control)
        {
            // The point is the control's centre in its parent's coordinates, so the click lands on
            // whichever child shows there, which may be another control lying over the one named.
            App.Click(control.Parent.GetChildAtPoint(new Point(control.Left + control.Width / 2, control.Top + control.Height / 2)));
            App.Pump();
        }

        /// <summary>The mouse moves onto the grid's cell (row -1: its header) and clicks it.</summary>
        internal static void Click(DataGridView grid, int column, int row)
        {
            // The cell's rectangle in grid coordinates, with its visible part only; a cell not
            // shown at all gives an empty rectangle, and the click then lands at (0, 0).
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            // The centre of the cell, for example X 200 and Width 100 give x 250.
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Raised in the order the mouse produces them, each followed by a pump, so that a move
            // before the press sets the grid's hover state.
            foreach (string method in new[] { "OnMouseMove", "OnMouseDown", "OnMouseClick", "OnMouseUp" })
                Raise(grid, method, mouse);
        }

        /// <summary>A click on the list view's item (Mono's list view takes the mouse on its inner item control).</summary>
        internal static void Click(ListView list, string text)
        {
            // Bounds of the first item with that text, in the coordinates of the inner item
            // control that receives the mouse.
            Rectangle item = list.Items.Cast<ListViewItem>().First(i => i.Text == text).Bounds;
            object items = typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, item.X + item.Width / 2, item.Y + item.Height / 2, 0);
            Raise(items, "OnMouseDown", mouse);
            Raise(items, "OnMouseUp", mouse);
        }

        /// <summary>
        /// The control the last Press went to; it is static, so it outlives one session, and a
        /// later Press first tells it that the pointer has left.
        /// </summary>
        private static Control pointerOn;

        /// <summary>The pointer's leaving the control it was on and its move to the control's point, then a press and release of the left mouse button there, posted as the window system sends them.</summary>
        internal static void Press(Control control, Point point)
        {
            // The message type and PostMessage are internal to the Windows Forms assembly and are
            // reached by reflection.
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // The leave message goes only to another control whose handle still exists, so a form
            // closed in an earlier session is skipped.
            if (pointerOn != null && pointerOn != control && pointerOn.IsHandleCreated)
                post.Invoke(null, new object[] { pointerOn.Handle, Enum.ToObject(msg, 0x2a3), IntPtr.Zero, IntPtr.Zero });
            pointerOn = control;
            // Move, press and release in that order; only the press has 1 in wParam, and lParam
            // packs the point as y in the high 16 bits and x in the low ones, so (100, 250) gives
            // 250 × 65536 + 100 = 16384100.
            foreach (int message in new[] { 0x200, 0x201, 0x202 })
                post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(point.Y << 16 | point.X) });
            // Posted messages are only handled by the message loop, which this pump runs.
            App.Pump();
        }

        /// <summary>The text of a message box (Mono's message box form keeps it in a private field).</summary>
        internal static string MessageText(Form dialog)
        {
            // Returns null for a dialog that is no message box, since only those have the field.
            var field = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(dialog);
        }

        /// <summary>
        /// Reads the profile file from disk by its file name, which can differ from GameName after
        /// a rename.
        /// </summary>
        internal static string Gcon(string name)
        {
            return File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", name + ".gcon"));
        }

        internal static string Setting(string key)
        {
            // The setting's whole line, key and =, so assertions compare it with "Key=value";
            // First throws if the key is not in the file.
            return File.ReadAllLines(Path.Combine(App.DataDirectory, "ValviLix.ini")).First(l => l.StartsWith(key + "="));
        }

        [Fact]
        public void ListShowsTheProfilesAndNextPreviousAndThePreviewFollowTheSelection()
        {
            App.Reset();
            // The preview changes every second, so within the loop below both captures show.
            App.WriteSettings("CycleScreenshotsTime", "1");
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta", "captures", @"Capture\Beta");
            string captures = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Capture", "Beta")).FullName;
            // The two captures differ in width, 8 and 9 pixels, so the width of the image shown
            // tells which one it is.
            new Bitmap(8, 8).Save(Path.Combine(captures, "1.png"));
            new Bitmap(9, 9).Save(Path.Combine(captures, "2.png"));
            App.Run(form =>
            {
                Assert.Equal(new[] { "Alpha", "Beta" }, Names(form));
                // The Next button is clicked through whatever is drawn at its centre.
                ClickAt(form.button_MAIN_Next);
                Assert.Equal("Beta", Current(form));
                var shown = new HashSet<int>();
                // Up to 12 pumps of 400 ms, about 4.8 seconds, ending early once both widths have
                // been seen.
                for (int i = 0; i < 12 && !shown.IsSupersetOf(new[] { 8, 9 }); i++)
                {
                    App.Pump(400);
                    shown.Add(form.PictureBox_MAIN_LIST_Left.Image.Width);
                }
                Assert.Contains(8, shown);
                Assert.Contains(9, shown);
                ClickAt(form.button_MAIN_Previous);
                Assert.Equal("Alpha", Current(form));
            });
        }

        [Fact]
        public void ViewMenuChangesTheListViewAndKeepsTheDetailsOptions()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.Run(form =>
            {
                // Icons uses the small image list as its large image list, and the test expects
                // that.
                form.ToolStripMenuItem_MAIN_View_Icons.PerformClick();
                Assert.True(form.ListView_MAIN_LIST.Visible);
                // The list view must be the control shown at the panel's centre, not merely
                // visible behind another one.
                Assert.Same(form.ListView_MAIN_LIST, form.Panel_MAIN_List.GetChildAtPoint(new Point(form.Panel_MAIN_List.Width / 2, form.Panel_MAIN_List.Height / 2)));
                Assert.Equal(View.LargeIcon, form.ListView_MAIN_LIST.View);
                Assert.Same(form.ImageList_MAIN_List_Small, form.ListView_MAIN_LIST.LargeImageList);
                form.ToolStripMenuItem_MAIN_View_Tile.PerformClick();
                Assert.Equal(View.Tile, form.ListView_MAIN_LIST.View);
                form.ToolStripMenuItem_MAIN_View_Details.PerformClick();
                Assert.False(form.ListView_MAIN_LIST.Visible);
                // The line-numbers option is clicked once, turning it on; the grid option keeps
                // its default, which the test expects to be True.
                form.ToolStripMenuItem_MAIN_showLineNumbersInDetails.PerformClick();
                // Thumbnails is also a LargeIcon view but with the large image list.
                form.ToolStripMenuItem_MAIN_View_Thumbnails.PerformClick();
                Assert.Equal(View.LargeIcon, form.ListView_MAIN_LIST.View);
                Assert.Same(form.ImageList_MAIN_List_Large, form.ListView_MAIN_LIST.LargeImageList);
            });
            // The last view chosen, Thumbnails, is saved as 3.
            Assert.Equal("View_MAINLIST=3", Setting("View_MAINLIST"));
            Assert.Equal("View_ShowGridInDetails=True", Setting("View_ShowGridInDetails"));
            Assert.Equal("View_ShowLineNumbersInDetails=True", Setting("View_ShowLineNumbersInDetails"));
        }

        [Fact]
        public void ThumbnailsShowEachProfilesFirstCapture()
        {
            App.Reset();
            // Each profile's only capture is an 8 by 8 picture of one colour, red for Alpha and
            // blue for Beta.
            foreach (var profile in new[] { ("Alpha", Color.Red), ("Beta", Color.Blue) })
            {
                App.WriteProfile(profile.Item1, "captures", @"Capture\" + profile.Item1);
                var picture = new Bitmap(8, 8);
                using (var g = Graphics.FromImage(picture))
                    g.Clear(profile.Item2);
                picture.Save(Path.Combine(Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Capture", profile.Item1)).FullName, "1.png"));
            }
            App.Run(form =>
            {
                form.ToolStripMenuItem_MAIN_View_Thumbnails.PerformClick();
                var images = form.ListView_MAIN_LIST.LargeImageList;
                // Reads the centre pixel of the image given to the item; its ImageIndex ties the
                // item to its own thumbnail in the image list.
                Func<string, Color> thumbnail = name => ((Bitmap)images.Images[form.ListView_MAIN_LIST.Items.Cast<ListViewItem>().First(i => i.Text == name).ImageIndex]).GetPixel(images.ImageSize.Width / 2, images.ImageSize.Height / 2);
                // Loose bounds allow for colours altered by scaling the picture into the image
                // list.
                Assert.True(thumbnail("Alpha").R > 200 && thumbnail("Alpha").B < 50, thumbnail("Alpha").ToString());
                Assert.True(thumbnail("Beta").B > 200 && thumbnail("Beta").R < 50, thumbnail("Beta").ToString());
            });
        }

        [Fact]
        public void SortMenuAndHeaderClickOrderTheListAndKeepTheCurrentProfile()
        {
            App.Reset();
            // Years 1995, 1990 and 1993 give the ascending order Beta, Gamma, Alpha.
            App.WriteProfile("Alpha", "Year", "1995");
            App.WriteProfile("Beta", "Year", "1990");
            App.WriteProfile("Gamma", "Year", "1993");
            App.Run(form =>
            {
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Names(form));
                // Makes row 1, Beta, current before sorting, so that the assertions can follow it
                // to its new row.
                Click(form.DataGridView_MAIN_LIST, 2, 1);
                form.ToolStripMenuItem_MAIN_SortBy_Year.PerformClick();
                Assert.Equal(new[] { "Beta", "Gamma", "Alpha" }, Names(form));
                // Beta is first after the year sort and stays current, so Previous is disabled.
                Assert.False(form.button_MAIN_Previous.Enabled);
                // Ascending is already in effect, so the order does not change.
                form.ToolStripMenuItem_MAIN_SortBy_Ascending.PerformClick();
                Assert.Equal(new[] { "Beta", "Gamma", "Alpha" }, Names(form));
                // A click on the header of column 14 reverses the order to Alpha, Gamma, Beta, and
                // Beta, still current, is now last.
                Click(form.DataGridView_MAIN_LIST, 14, -1);
                Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, Names(form));
                Assert.Equal("Beta", form.ToolStripStatusLabel1.Text);
                Assert.False(form.button_MAIN_Next.Enabled);
                Assert.True(form.button_MAIN_Previous.Enabled);
            });
            // The direction set by the header click is what gets saved.
            Assert.Equal("MainListSortOrder=Descending", Setting("MainListSortOrder"));
        }

        [Fact]
        public void AClickOnAWhollyShownCellLeavesTheGridWhereItIsAndAPartlyShownOneIsBroughtIntoView()
        {
            App.Reset();
            App.WriteProfile("Alpha", "Publisher", "Pub A");
            App.WriteProfile("Beta", "Publisher", "Pub B");
            App.WriteProfile("Gamma", "Publisher", "Pub C");
            App.Run(form =>
            {
                var grid = form.DataGridView_MAIN_LIST;
                // The column is found by its header text among the visible columns, not by a fixed
                // index.
                int publisher = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.HeaderText == "Publisher").Index;
                Click(grid, publisher, 2);
                Assert.Equal("Gamma", Current(form));
                // At the default width the cell is wholly shown, so the grid must not scroll.
                Assert.Equal(0, grid.HorizontalScrollingOffset);
                // At 700 pixels the Publisher column is only partly shown, and a click on it must
                // scroll the grid horizontally.
                form.Width = 700;
                App.Pump();
                Click(grid, publisher, 1);
                Assert.Equal("Beta", Current(form));
                Assert.NotEqual(0, grid.HorizontalScrollingOffset);
            });
        }

        [Fact]
        public void AClickOnAnIconMakesItsProfileCurrent()
        {
            App.Reset();
            App.WriteProfile("Alpha", "Year", "1995");
            App.WriteProfile("Beta", "Year", "1990");
            App.Run(form =>
            {
                // After the header click on column 14, Beta comes first, which the disabled
                // Previous button confirms.
                Click(form.DataGridView_MAIN_LIST, 14, -1);
                form.ToolStripMenuItem_MAIN_View_Icons.PerformClick();
                // The click goes to the item of the icon view, which must change the current grid
                // row as well.
                Click(form.ListView_MAIN_LIST, "Beta");
                Assert.Equal("Beta", form.ToolStripStatusLabel1.Text);
                Assert.False(form.button_MAIN_Previous.Enabled);
            });
        }

        [Fact]
        public void AChoiceUnderASharedSortByClosesTheMenuOrChevronItWasOpenedFrom()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.Run(form =>
            {
                // The Sort By item under the profile menu and the toolbar's Sort By button both
                // lead to the same Year item.
                var profileMenu = (ToolStripMenuItem)form.ToolStripMenuItem_MAINLIST_SortBy.OwnerItem;
                var chevron = form.MenuStrip_MAIN.OverflowButton;
                // At the default width the Sort By button sits under the chevron, so its menu
                // opens from the overflow.
                Assert.True(form.ToolStripButton_MAIN_SortBy.IsOnOverflow);
                // Each pair opens an outer drop-down, then the Sort By one within it, then clicks
                // Year; the outer drop-down must close too, whichever path opened it.
                foreach (var (opener, owner) in new (ToolStripDropDownItem, ToolStripDropDownItem)[] { (profileMenu, form.ToolStripMenuItem_MAINLIST_SortBy), (chevron, form.ToolStripButton_MAIN_SortBy) })
                {
                    opener.ShowDropDown();
                    owner.ShowDropDown();
                    form.ToolStripMenuItem_MAIN_SortBy_Year.PerformClick();
                    App.Pump();
                    Assert.False(opener.DropDown.Visible, opener.Name);
                }
            });
        }

        [Fact]
        public void AClickOutsideTheOpenMenusClosesThemAllAndOneOnTheirBarItemClosesIt()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.Run(form =>
            {
                form.MenuStrip_MAIN.OverflowButton.ShowDropDown();
                form.ToolStripButton_MAIN_SortBy.ShowDropDown();
                // A press on the filter tree, outside both open drop-downs, must close the inner
                // and the outer one.
                Press(form.TreeView_MainFilter, new Point(100, 250));
                Assert.False(form.ToolStripButton_MAIN_SortBy.DropDown.Visible);
                Assert.False(form.MenuStrip_MAIN.OverflowButton.DropDown.Visible);

                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                var panels = form.ToolStripMenuItem_PROFILE_Panels;
                foreach (Control outside in new Control[] { form.TabControl_PROFILE_Hardware, form.MenuStrip_PROFILE })
                {
                    // The press on the Panels bar item opens its menu; Environment and then
                    // Graphics are opened under it.
                    Press(form.MenuStrip_PROFILE, new Point(panels.Bounds.X + 5, panels.Bounds.Y + 5));
                    form.ToolStripMenuItem_Enviroment.ShowDropDown();
                    form.ToolStripMenuItem_Graphics.PerformClick();
                    Assert.True(panels.DropDown.Visible);
                    // The second pass presses on the Panels bar item itself, where a press on an
                    // open menu's own item must close it rather than reopen it.
                    Press(outside, outside == form.MenuStrip_PROFILE ? new Point(panels.Bounds.X + 5, panels.Bounds.Y + 5) : new Point(5, 5));
                    Assert.False(form.ToolStripMenuItem_Enviroment.DropDown.Visible);
                    Assert.False(panels.DropDown.Visible);
                }
            });
        }

        [Fact]
        public void AClickOnABarItemOpensItsMenuWhateverClosedTheLastOneAndASecondClickClosesIt()
        {
            App.Reset();
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_WIZARD;
                App.Pump();
                var saved = form.ToolStripMenuItem_WIZARD_WhenProfileIsSaved;
                var done = form.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo;
                // Presses at 5 pixels in from the item's top-left corner, on the strip that shows
                // it, as a user's click would.
                Action<ToolStripItem> press = item => Press(item.GetCurrentParent(), new Point(item.Bounds.X + 5, item.Bounds.Y + 5));
                press(saved);
                Assert.True(saved.DropDown.Visible);
                // A press on the tab page, away from any menu, closes the open one.
                Press(form.TabPage_WIZARD, new Point(400, 400));
                Assert.False(saved.DropDown.Visible);
                press(done);
                Assert.True(done.DropDown.Visible);
                // A press on another bar item while a menu is open switches to that item's menu.
                press(saved);
                Assert.True(saved.DropDown.Visible);
                Assert.False(done.DropDown.Visible);
                press(saved);
                Assert.False(saved.DropDown.Visible);
                press(done);
                Assert.True(done.DropDown.Visible);

                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                App.Pump();
                var chevron = form.MenuStrip_MAIN.OverflowButton;
                press(chevron);
                press(form.ToolStripButton_MAIN_SortBy);
                Assert.True(form.ToolStripButton_MAIN_SortBy.DropDown.Visible);
                // A press on the chevron while the Sort By menu inside it is open closes both.
                press(chevron);
                Assert.False(form.ToolStripButton_MAIN_SortBy.DropDown.Visible);
                Assert.False(chevron.DropDown.Visible);
            });
        }

        [Fact]
        public void FilterTreeShowsOnlyTheMatchingProfiles()
        {
            App.Reset();
            App.WriteProfile("Alpha", "Genre", "Puzzle", "Favorite", "true");
            App.WriteProfile("Beta", "Genre", "Action");
            App.WriteProfile("Gamma", "Genre", "Action");
            App.Run(form =>
            {
                var roots = form.TreeView_MainFilter.Nodes.Cast<TreeNode>().ToList();
                // The first five roots, in order; roots[1] is Favorite and roots[4] is Genre.
                Assert.Equal(new[] { "List", "Favorite", "OS", "Year", "Genre" }, roots.Take(5).Select(n => n.Text));
                Click(form.TreeView_MainFilter, roots[1]);
                Assert.Equal(new[] { "Alpha" }, Names(form));
                Click(form.TreeView_MainFilter, roots[4].Nodes.Cast<TreeNode>().First(n => n.Text == "Action"));
                Assert.Equal(new[] { "Beta", "Gamma" }, Names(form));
                // The icon list view follows the filter too, not only the grid.
                Assert.Equal(new[] { "Beta", "Gamma" }, form.ListView_MAIN_LIST.Items.Cast<ListViewItem>().Select(i => i.Text));
                Click(form.TreeView_MainFilter, roots[0]);
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Names(form));
            });
        }

        [Fact]
        public void AFilterThatHidesTheCurrentProfileMakesTheFirstShownOneCurrentOrNone()
        {
            // The first pass has Gamma as the only favourite, so the filter keeps a profile to
            // make current; the second has no favourite at all.
            foreach (string favourite in new[] { "Gamma", null })
            {
                App.Reset();
                App.WriteProfile("Alpha");
                App.WriteProfile("Beta");
                App.WriteProfile("Gamma", "Favorite", favourite == null ? "false" : "true");
                var asked = new List<string>();
                App.Answer = dialog =>
                {
                    asked.Add(MessageText(dialog));
                    dialog.DialogResult = DialogResult.OK;
                    return true;
                };
                App.Run(form =>
                {
                    // Makes Beta, row 1, current; the Favorite filter then hides it.
                    Click(form.DataGridView_MAIN_LIST, 2, 1);
                    Click(form.TreeView_MainFilter, form.TreeView_MainFilter.Nodes[1]);
                    if (favourite != null)
                        Assert.Equal(favourite, Current(form));
                    else
                    {
                        // With no profile shown, no cell is current, and launching must ask for a
                        // profile instead of starting anything.
                        Assert.Null(form.DataGridView_MAIN_LIST.CurrentCell);
                        form.ToolStripButton_MAIN_LaunchGame.PerformClick();
                        App.Pump();
                        Assert.Equal(new[] { "Please select a profile." }, asked);
                    }
                });
            }
        }

        [Fact]
        public void RenameGivesTheSelectedProfileItsNewName()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.Answer = dialog =>
            {
                // The dialog is filled through its static reference, since the form passed in is
                // the same dialog.
                Dialog_Rename.dialog_RenameRef.TextBox1.Text = "Delta";
                dialog.DialogResult = DialogResult.OK;
                return true;
            };
            App.Run(form =>
            {
                Select(form, "Beta");
                form.ToolStripButton_MAIN_Rename.PerformClick();
                Assert.Equal(new[] { "Alpha", "Delta" }, Names(form));
            });
            // Renaming changes GameName only; the file keeps its old name, so Beta.gcon now holds
            // Delta.
            Assert.Contains("GameName=Delta", Gcon("Beta"));
            Assert.Contains("GameName=Alpha", Gcon("Alpha"));
            Assert.Equal(new[] { "Alpha.gcon", "Beta.gcon" }, Directory.GetFiles(Path.Combine(App.DataDirectory, "Profiles"), "*.gcon").Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void NameChangeInTheGameInfoGridRenamesTheSelectedProfile()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.Run(form =>
            {
                Select(form, "Beta");
                var grid = form.DataGridView_MAIN_GameInfo;
                // Row 0 holds the name; the edit is committed when the current cell moves to row
                // 3.
                grid.CurrentCell = grid[0, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Delta";
                grid.CurrentCell = grid[0, 3];
                Assert.Equal(new[] { "Alpha", "Delta" }, Names(form));
            });
            Assert.Contains("GameName=Delta", Gcon("Beta"));
            Assert.Contains("GameName=Alpha", Gcon("Alpha"));
            Assert.Equal(new[] { "Alpha.gcon", "Beta.gcon" }, Directory.GetFiles(Path.Combine(App.DataDirectory, "Profiles"), "*.gcon").Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void RemoveProfileAsksThenDeletesItsFilesAndOnlyOnYesItsCaptures()
        {
            App.Reset();
            App.WriteProfile("Alpha", "captures", @"Capture\Alpha");
            App.WriteProfile("Beta", "captures", @"Capture\Beta");
            foreach (string name in new[] { "Alpha", "Beta" })
            {
                Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Capture", name));
                Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Profiles", "conf"));
                File.WriteAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", name + ".conf"), "[sdl]");
            }
            var asked = new List<string>();
            // Answers in order: No to removing Alpha; Yes to removing Alpha, then No to removing
            // its captures; Yes to removing Beta, then Yes to removing its captures, which makes
            // five questions.
            var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes, DialogResult.No, DialogResult.Yes, DialogResult.Yes });
            App.Answer = dialog =>
            {
                asked.Add(MessageText(dialog));
                dialog.DialogResult = answers.Dequeue();
                return true;
            };
            App.Run(form =>
            {
                // Each click removes the current profile, which is the first row, Alpha, until it
                // is removed.
                form.ToolStripButton_MAIN_RemoveProfile.PerformClick();
                Assert.Equal(new[] { "Alpha", "Beta" }, Names(form));
                form.ToolStripButton_MAIN_RemoveProfile.PerformClick();
                Assert.Equal(new[] { "Beta" }, Names(form));
                Assert.Equal("Beta", Current(form));
                form.ToolStripButton_MAIN_RemoveProfile.PerformClick();
                Assert.Empty(Names(form));
                // The wizard's template list must drop removed profiles too.
                Assert.Empty(form.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items);
            });
            Assert.StartsWith("Do you really want to remove the profile 'Alpha'", asked[0]);
            Assert.Contains("remove the capture directory", asked[2]);
            Assert.Equal(5, asked.Count);
            // The profiles' .gcon and .conf files go on either answer; only the captures question
            // decides about the captures folders.
            Assert.Empty(Directory.GetFiles(Path.Combine(App.DataDirectory, "Profiles"), "*", SearchOption.AllDirectories));
            // Alpha's captures were kept after the No, and Beta's were removed after the Yes.
            Assert.Equal(new[] { "Alpha" }, Directory.GetDirectories(Path.Combine(App.DataDirectory, "Capture")).Select(Path.GetFileName));
        }

        [Fact]
        public void TheDeleteKeyRemovesTheProfileOnlyOnYesAndOnlyThatOne()
        {
            App.Reset();
            foreach (string name in new[] { "Alpha", "Beta", "Gamma" })
                App.WriteProfile(name);
            // No for the first Delete key press, Yes for the second, and Yes for any further
            // question.
            var answers = new Queue<DialogResult>(new[] { DialogResult.No, DialogResult.Yes });
            App.Answer = dialog =>
            {
                dialog.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.Yes;
                return true;
            };
            App.Run(form =>
            {
                // Row 1, Beta, becomes current, so the Delete key acts on it alone.
                Click(form.DataGridView_MAIN_LIST, 2, 1);
                Raise(form.DataGridView_MAIN_LIST, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Names(form));
                Raise(form.DataGridView_MAIN_LIST, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "Alpha", "Gamma" }, Names(form));
            });
            Assert.Equal(new[] { "Alpha.gcon", "Gamma.gcon" }, Directory.GetFiles(Path.Combine(App.DataDirectory, "Profiles")).Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void WebOpensTheAddressOfTheSelectedProfile()
        {
            App.Reset();
            // No browser here: each profile's address is a script that leaves a mark when opened.
            foreach (string name in new[] { "Alpha", "Beta" })
            {
                // Each script writes its profile's name into opened.txt, so the file shows which
                // address was opened last.
                string page = Path.Combine(App.DataDirectory, name + ".sh");
                File.WriteAllText(page, "#!/bin/sh\necho " + name + " > '" + Path.Combine(App.DataDirectory, "opened.txt") + "'\n");
                // The script must be executable to run when opened as an address.
                System.Diagnostics.Process.Start("chmod", "+x '" + page + "'").WaitForExit();
                App.WriteProfile(name, "WWW", page);
            }
            App.Run(form =>
            {
                // Alpha is selected first and Beta after it, so the button must follow the current
                // selection.
                Select(form, "Alpha");
                Select(form, "Beta");
                form.ToolStripButton_MAIN_GoWeb.PerformClick();
                // Waits up to ten seconds for the started script to end, so opened.txt is written
                // before the check after the session.
                App.EndPrograms(10);
            });
            Assert.Equal("Beta", File.ReadAllText(Path.Combine(App.DataDirectory, "opened.txt")).Trim());
        }

        [Fact]
        public void ExeDroppedOnTheListStartsTheWizardWithIt()
        {
            App.Reset();
            string exe = Path.Combine(Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Doom")).FullName, "DOOM.EXE");
            File.WriteAllText(exe, "MZ");
            App.Run(form =>
            {
                // A drop of one file with no keys held at (1, 1), every effect allowed.
                Raise(form.DataGridView_MAIN_LIST, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { exe }), 0, 1, 1, DragDropEffects.All, DragDropEffects.All));
                Assert.Same(form.TabPage_WIZARD, form.TabControl_MAIN.SelectedTab);
                Assert.EndsWith("DOOM.EXE", form.TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text);
                // The profile name is taken from the exe's folder, Doom.
                Assert.Equal("Doom", form.TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
            });
        }

        /// <summary>Answers the save dialog: file name, type (0 TXT, 1 CSV, 2 HTML), Save.</summary>
        private static void SaveAs(Form dialog, string file, int type)
        {
            // The file-name box is the combo box showing the default name List; the other combo
            // box selects the file type.
            var name = dialog.Controls.OfType<ComboBox>().First(b => b.Text == "List");
            dialog.Controls.OfType<ComboBox>().First(b => b != name).SelectedIndex = type;
            name.Text = file;
            // The name is typed after the type is chosen, so the type change cannot alter the name
            // typed.
            dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
        }

        [Fact]
        public void ExportListWritesTheShownRowsAsTextCsvAndHtml()
        {
            App.Reset();
            App.WriteProfile("Alpha", "Genre", "Puzzle");
            App.WriteProfile("Beta", "Genre", "Action");
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Export")).FullName;
            int type = 0;
            App.Answer = dialog =>
            {
                // The type, read when the dialog opens, picks the file name and extension: 0 gives
                // list0.txt, 1 list1.csv and 2 list2.html.
                SaveAs(dialog, Path.Combine(folder, "list" + type + new[] { ".txt", ".csv", ".html" }[type]), type);
                return true;
            };
            App.Run(form =>
            {
                // The Puzzle genre filter leaves only Alpha shown, and the export must write just
                // the shown rows.
                Click(form.TreeView_MainFilter, form.TreeView_MainFilter.Nodes.Cast<TreeNode>().First(n => n.Text == "Genre").Nodes.Cast<TreeNode>().First(n => n.Text == "Puzzle"));
                for (type = 0; type < 3; type++)
                    form.ToolsToolStripMenuItem_MAINMENU_File_ExportList.PerformClick();
            });
            string text = File.ReadAllText(Path.Combine(folder, "list0.txt"));
            Assert.Contains("Game Name: Alpha", text);
            Assert.DoesNotContain("Beta", text);
            string[] csv = File.ReadAllLines(Path.Combine(folder, "list1.csv"));
            Assert.StartsWith("Game Name;", csv[0]);
            Assert.StartsWith("Alpha;", csv[1]);
            // A header line and one line for Alpha, with Beta filtered out.
            Assert.Equal(2, csv.Length);
            string html = File.ReadAllText(Path.Combine(folder, "list2.html"));
            Assert.Contains("SIZE=2>Alpha</FONT>", html);
            Assert.DoesNotContain("Beta", html);
        }

        [Fact]
        public void ImportProfilesAddsTheProfilesOfAFolderToTheList()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Other")).FullName;
            // The imported Alpha.gcon has the same file name as the profile already there but a
            // different GameName.
            File.WriteAllText(Path.Combine(folder, "Alpha.gcon"), Gcon("Alpha").Replace("GameName=Alpha", "GameName=Other Alpha"));
            File.WriteAllText(Path.Combine(folder, "Beta.gcon"), Gcon("Alpha").Replace("GameName=Alpha", "GameName=Beta"));
            var prompts = new List<string>();
            App.Answer = dialog =>
            {
                prompts.AddRange(dialog.Controls.OfType<Label>().Select(l => l.Text));
                var tree = dialog.Controls.OfType<TreeView>().First();
                // The folder tree's type has a SelectedPath property, set by reflection, that
                // chooses the folder to import from.
                tree.GetType().GetProperty("SelectedPath").SetValue(tree, folder);
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return true;
            };
            App.Run(form =>
            {
                form.ToolsToolStripMenuItem_MAINMENU_File_ImportProfiles.PerformClick();
                // The clashing file is added under another name, and the list, sorted by name,
                // shows Other Alpha after Beta.
                Assert.Equal(new[] { "Alpha", "Beta", "Other Alpha" }, Names(form));
                Assert.Equal(3, form.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Count);
                Select(form, "Alpha");
                // Next must follow the list's new order, from Alpha to Beta.
                form.button_MAIN_Next.PerformClick();
                Assert.Equal("Beta", Current(form));
            });
            Assert.Contains("Select directory with profiles:", prompts);
            // The clashing file was stored as Alpha (1).gcon.
            Assert.Contains("GameName=Other Alpha", Gcon("Alpha (1)"));
        }

        [Fact]
        public void ExitFromTheFileMenuOrTheTraySavesTheSettings()
        {
            // The first pass exits from the File menu, the second from the tray icon's menu.
            foreach (bool tray in new[] { false, true })
            {
                App.Reset();
                App.Run(form =>
                {
                    // Icons is chosen so the saved view is 1, not the default, proving that the
                    // exit saved the settings.
                    form.ToolStripMenuItem_MAIN_View_Icons.PerformClick();
                    (tray ? form.ToolStripMenuItem_NotifyIcon_Exit : form.ExitProgramToolStripMenuItem).PerformClick();
                    Assert.True(form.IsDisposed);
                });
                Assert.Equal("View_MAINLIST=1", Setting("View_MAINLIST"));
            }
        }

        [Fact]
        public void CreateShortcutMakesTheConfAndCapturesFolderAndGoesOnWithoutTheShellObject()
        {
            App.Reset();
            App.WriteProfile("Alpha", "captures", @"Capture\Alpha");
            App.Answer = dialog =>
            {
                // The check box is ticked before OK in the shortcut dialog.
                Dialog_CreateShortcut.dialog_CreateShortcutRef.CheckBox1.Checked = true;
                Dialog_CreateShortcut.dialog_CreateShortcutRef.OK_Button.PerformClick();
                return true;
            };
            App.Run(form =>
            {
                form.ToolStripButton_MAIN_CreateShortCut.PerformClick();
                // The form must still be open after the shortcut step, so the session went on past
                // it.
                Assert.True(form.Visible);
            });
            // The profile's conf file and its captures folder are made even though no shortcut
            // file is checked.
            Assert.True(File.Exists(Path.Combine(App.DataDirectory, "Profiles", "conf", "Alpha.conf")));
            Assert.True(Directory.Exists(Path.Combine(App.DataDirectory, "Capture", "Alpha")));
        }
    }
}
