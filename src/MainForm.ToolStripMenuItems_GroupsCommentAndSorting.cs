/*
 * Handles the main window's menu commands and builds a small modal text prompt in code. The
 * commands cover renaming and managing group tabs, editing comment boxes with undo and redo,
 * laying out the comment window, choosing the sort field and view of the main list, starting
 * DOSBox with fixed arguments, and showing or hiding the Memory hardware tab. Many handlers first
 * read SelectedCommentTextBox and compare it with a control's Name to decide which rich text box
 * to act on. Undo and redo for the main comment, profile comment and custom DOSBox parameter boxes
 * each use a pair of string arrays. After every undo or redo step, the last element of the undo
 * array holds the box's current text, and element 0 of the redo array holds the next text that
 * redo restores. The real work of most handlers is passed to helpers such as CreateNewGroup,
 * MAIN_LIST_SortBy and RunDOSBOX.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ValviLix {
	public partial class MainForm : myForm {
		/// <summary>
		/// Prompt user to input a value.
		/// </summary>
		/// <param name="promptText">The text to display.</param>
		/// <param name="title">The text displayed in the title bar of the dialog box.</param>
		/// <param name="value">Contains the value the user has entered.</param>
		public DialogResult InputBox(string promptText, string title, ref string value) {
			// The dialog is themed right after it is built, before any of its controls are created
			// or added.
			myForm dlg=new myForm(false, false, true);
			// ---------
			applySelectedTheme(dlg);
			// ---------
			System.Windows.Forms.Label lbl=new Label();
			// The controls are sized for a 396-pixel-wide client area first, and then the width is
			// corrected further down once the label's real width is known.
			TextBox txt=new TextBox();
			Button btnOK=new Button();
			Button btnCancel=new Button();
			dlg.Text=title;
			lbl.Text=promptText;
			txt.Text=value;
			btnOK.Text="OK";
			btnCancel.Text="Cancel";
			// Giving each button a DialogResult makes ShowDialog close and return that value when
			// the button is clicked, so no click handlers are needed.
			btnOK.DialogResult=DialogResult.OK;
			btnCancel.DialogResult=DialogResult.Cancel;
			lbl.SetBounds(9, 20, 372, 13);
			txt.SetBounds(12, 36, 372, 20);
			btnOK.SetBounds(228, 72, 75, 23);
			btnCancel.SetBounds(309, 72, 75, 23);
			lbl.AutoSize=true;
			// The default anchor is Top|Left, so adding Right makes the text box stretch or shrink
			// whenever the dialog's width changes.
			txt.Anchor|=AnchorStyles.Right;
			// Anchoring both buttons to the bottom-right keeps them at the same distance from the
			// right edge when the width is corrected below.
			btnOK.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
			btnCancel.Anchor=AnchorStyles.Bottom|AnchorStyles.Right;
			// This width has to be set before AddRange so that the anchored controls are laid out
			// against 396 pixels and then shift when the width changes afterwards.
			dlg.ClientSize=new Size(396, 107);
			dlg.Controls.AddRange(new System.Windows.Forms.Control[] { lbl, txt, btnOK, btnCancel });
			// The width becomes the label's right edge plus 10, but never less than 300. For
			// example, a label ending at x=209 gives 219, so the width becomes 300: the form
			// shrinks by 96, btnOK moves from x=228 to 132 and the text box narrows from 372 to
			// 276. A label ending at 500 gives a width of 510 instead.
			dlg.ClientSize=new Size(Math.Max(300, lbl.Right+10), dlg.ClientSize.Height);
			dlg.FormBorderStyle=FormBorderStyle.FixedDialog;
			dlg.StartPosition=FormStartPosition.CenterParent;
			dlg.MinimizeBox=false;
			dlg.MaximizeBox=false;
			// Enter triggers OK and Esc triggers Cancel, without either button needing focus.
			dlg.AcceptButton=btnOK;
			dlg.CancelButton=btnCancel;
			// ---------
			DialogResult dlgRes=dlg.ShowDialog();
			// The typed text is copied back even when the user cancels. The callers below check
			// the returned result before they use value.
			value=txt.Text;
			return dlgRes;
		}
		#region Events: "Groups" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_NewGroup" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_NewGroup_Click(object sender, EventArgs e) {
			// ---------
			try {
				// The prompt starts with a translated default name, which the user can keep or
				// replace.
				string str=StringToBeTranslated[181];
				// Any result other than OK, such as Cancel, Esc or closing the window, ends the
				// command with no group created.
				if (InputBox(StringToBeTranslated[179], StringToBeTranslated[180], ref str)!=DialogResult.OK) return;
				if (str==string.Empty) return;
				// The group's file name is the typed name with ".pgrp" added; SaveGroup builds its
				// name the same way. Any exception in this block is swallowed by the empty catch,
				// so a failure shows nothing to the user.
				CreateNewGroup(str+".pgrp");
			} catch {}
			// ---------
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_RemoveAllFromGroup" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_RemoveAllFromGroup_Click(object sender, EventArgs e) {
			// ---------
			try {
				// The group name is the caption of the selected tab. If no tab is selected,
				// SelectedTab is null, this line throws, and the empty catch ends the command
				// silently.
				string strCurrentGroup=TabControl_GROUPS.SelectedTab.Text;
				ListView listView=null;
				// The confirmation message is a translated prefix followed by the group name. Only
				// an explicit No stops the clearing.
				if (new ShowMessage().Show(StringToBeTranslated[176]+strCurrentGroup, "", enumMessageButton.YesNo, enumMessageIcon.Information)==DialogResult.No) return;
				// Each group tab holds its list in a child control with the key "ListView_Group".
				// If that key is missing, the indexer returns null, the next line throws, and the
				// exception is caught.
				listView=(ListView)TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
				// Only the items shown in the list view are removed here. Nothing in this handler
				// writes the group file; that is done by the separate SaveGroup command.
				listView.Items.Clear();
			} catch {}
			// ---------
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_RemoveProfileFromGroup" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_RemoveProfileFromGroup_Click(object sender, EventArgs e) {
			// ---------
			RemoveProfileFromGroup(null);
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_RenameGroup" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_RenameGroup_Click(object sender, EventArgs e) {
			// ---------
			try {
				// The prompt is pre-filled with the current tab caption so the user edits the
				// existing name.
				string str=TabControl_GROUPS.SelectedTab.Text;
				if (InputBox(StringToBeTranslated[177], StringToBeTranslated[178], ref str)!=DialogResult.OK) return;
				// A blank entry or an unchanged name means nothing to do. The comparison is
				// ordinal and case-sensitive, so changing only letter case, such as "games" to
				// "Games", still counts as a rename.
				if (str==string.Empty||str==TabControl_GROUPS.SelectedTab.Text) return;
				// RenameGroup receives the old and new captions exactly as they are; no ".pgrp" is
				// added on this path.
				RenameGroup(TabControl_GROUPS.SelectedTab.Text, str);
			} catch {}
			// ---------
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_RestoreSavedGroups" :R516
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_RestoreSavedGroups_Click(object sender, EventArgs e) {
			// ---------
			BuildGroups();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_SaveGroup" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_SaveGroup_Click(object sender, EventArgs e) {
			// ---------
			try {
				// The file name is built the same way as in NewGroup, so a tab captioned "Arcade"
				// is saved as "Arcade.pgrp". With no tab selected, the exception is swallowed.
				SaveGroup(TabControl_GROUPS.SelectedTab.Text+".pgrp");
			} catch {}
		}
		// ========================================================================
		// Event "ToolStripMenuItem_GROUPS_SelectAllItems" 
		// ========================================================================
		private void ToolStripMenuItem_GROUPS_SelectAllItems_Click(object sender, EventArgs e) {
			// ---------
			try {
				// This finds the same keyed list view as RemoveAllFromGroup does, then selects
				// each of its items one by one.
				ListView tmpListView=null;
				tmpListView=(ListView)TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
				foreach (ListViewItem lvi in tmpListView.Items)lvi.Selected=true;
			} catch {}
		}
		#endregion Events: "Help" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_HELP_About" 
		// ========================================================================
		private void ToolStripMenuItem_HELP_About_Click(object sender, EventArgs e) {
			// ---------
			Dialog_About.dialog_AboutRef.ShowDialog();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_HELP_DOSBoxKeys" 
		// ========================================================================
		private void ToolStripMenuItem_HELP_DOSBoxKeys_Click(object sender, EventArgs e) {
			// ---------
			RunDOSBOX(string.Empty, "-c \"intro special keys\" -noconsole", null);
		}
		// ========================================================================
		// Event "ToolStripMenuItem_LargeIcons" 
		// ========================================================================
		private void ToolStripMenuItem_LargeIcons_Click(object sender, EventArgs e) {
			// ---------
			ListView_PROFILE_DRIVES_ListOfMountedDrives.View=View.LargeIcon;
			// The helper clears all three mounted-drive view check marks, including LargeIcons,
			// and this handler sets none of them back afterwards.
			ToolStripMenuItem_MountedDrivesView_UncheckAllDropDownItems();
			// Setting SelectedIndex raises the combo box's SelectedIndexChanged event whenever the
			// index actually changes.
			ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex=0;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_LoadTemplate" :R1309
		// ========================================================================
		private void ToolStripMenuItem_LoadTemplate_Click(object sender, EventArgs e) {
			// Loading the template is handed to Templates_LoadTemplate, which does all the work.
			Templates_LoadTemplate();
		}
		#region Events: "IconLayer" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_CloseCommentWindow" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_CloseCommentWindow_Click(object sender, EventArgs e) {
			// ---------
			mySplitter2.Panel1Collapsed=false;
			// This is the reverse of the maximized state set by MaximizeCommentWindow: Panel1 is
			// shown again, the splitter is docked and panel37 is hidden.
			mySplitter2.splitterIsDocked=true;
			panel37.Visible=false;
			mySplitter2.Refresh();
			// Image 3 is the same icon that the maximize toggle shows in its restored state, so
			// the menu icon matches the layout again.
			ToolStripMenuItem_MAIN_Comment_MaximizeCommentWindow.Image=ImageList_WindowIcons.Images[3];
			// The comment is saved automatically each time the window is closed through this menu
			// item.
			Comment_AutoSave();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_EDIT_ClearAllText" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_EDIT_ClearAllText_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox==richTextBox_MAIN_Comment.Name) {
				// The main comment box is checked first and returns early. Only one box can be the
				// selected one, so at most one box is cleared.
				richTextBox_MAIN_Comment.Clear();
				return;
			}
			// If SelectedCommentTextBox names none of the three boxes, the command does nothing.
			if (SelectedCommentTextBox==richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name) richTextBox_PROFILE_PROFILESETUP_Information_Comment.Clear();
			else if (SelectedCommentTextBox==richTextBox_PROFILE_CustomDosboxParameters.Name) richTextBox_PROFILE_CustomDosboxParameters.Clear();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_Comment_PROFILE_EDIT_Redo" 
		// ========================================================================
		private void ToolStripMenuItem_Comment_PROFILE_EDIT_Redo_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox!=richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name) return;
			// ---------
			RichTextBox richTextbox=richTextBox_PROFILE_PROFILESETUP_Information_Comment;
			// Detaching the handler means the programmatic Text changes below do not run
			// TextBox_Comment_PROFILE_TextChanged. There is no early return and no catch between
			// this line and the reattach at the end, so on a normal run the handler is always
			// attached again.
			richTextbox.TextChanged-=TextBox_Comment_PROFILE_TextChanged;
			// Focus goes back to the selected box before its text is replaced.
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_Comment_PROFILE_Redo.Length!=0) {
				// Redo always takes the front entry. For example, with Undo=[A] and Redo=[B,C],
				// the box shows B.
				richTextbox.Text=Textbox_Comment_PROFILE_Redo[0];
				// add this change to the undo list again
				Array.Resize<string>(ref Textbox_Comment_PROFILE_Undo, Textbox_Comment_PROFILE_Undo.Length+1);
				// The restored text is added to the end of the undo array, which keeps its last
				// entry equal to the box's text. In the example, Undo becomes [A,B].
				Textbox_Comment_PROFILE_Undo.SetValue(richTextbox.Text, Textbox_Comment_PROFILE_Undo.Length-1);
				// remove it from the redo list
				string[] tmpArray=new string[0];
				// The scratch array has the same length as Redo. The loop skips index 0 and moves
				// every later entry one slot to the left, so [B,C] becomes [C,null].
				Array.Resize<string>(ref tmpArray, Textbox_Comment_PROFILE_Redo.Length);
				int a=0;
				foreach (string s in Textbox_Comment_PROFILE_Redo) {
					if (a>0) tmpArray.SetValue(s, a-1);
					a++;
				}
				// The shifted copy is written over Redo and then the now-empty last slot is cut
				// off, leaving Redo=[C] in the example. An empty Redo skips this whole block, and
				// the box is left as it was.
				tmpArray.CopyTo(Textbox_Comment_PROFILE_Redo, 0);
				Array.Resize<string>(ref Textbox_Comment_PROFILE_Redo, Textbox_Comment_PROFILE_Redo.Length-1);
			}
			// ---------
			CommentRedoButtonIsEnabled(Textbox_Comment_PROFILE_CanRedo);
			// The enabled state of both buttons is recalculated from the arrays that were just
			// changed. This also happens when Redo was empty and nothing changed.
			CommentUndoButtonIsEnabled(Textbox_Comment_PROFILE_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_Comment_PROFILE_TextChanged;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_EDIT_Redo" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_EDIT_Redo_Click(object sender, EventArgs e) {
			// ---------
			RichTextBox richTextbox=null;
			// Only the main comment box uses this redo; the profile comment box has its own.
			if (SelectedCommentTextBox==richTextBox_MAIN_Comment.Name) {
				// Redo here serves only the main comment box. For any other selected box, the
				// method returns before the handler is detached.
				richTextbox=richTextBox_MAIN_Comment;
			} else return;
			// ---------
			richTextbox.TextChanged-=TextBox_Comment_TextChanged;
			// The detach step and the reattach at the end wrap the same array steps as the profile
			// comment redo above, but use the Textbox_Comment_MAIN arrays.
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_Comment_MAIN_Redo.Length!=0) {
				// As with the profile box, Redo[0] is the text to restore, and the shift below
				// removes it from the front.
				richTextbox.Text=Textbox_Comment_MAIN_Redo[0];
				// add this change to the undo list again
				Array.Resize<string>(ref Textbox_Comment_MAIN_Undo, Textbox_Comment_MAIN_Undo.Length+1);
				// Adding the restored text back to Undo keeps Undo's last entry equal to what is
				// shown, so a later undo steps back correctly from here.
				Textbox_Comment_MAIN_Undo.SetValue(richTextbox.Text, Textbox_Comment_MAIN_Undo.Length-1);
				// remove it from the redo list
				string[] tmpArray=new string[0];
				// This is the same left shift as before: a Redo of length n becomes n-1 entries,
				// with the original entry 0 dropped.
				Array.Resize<string>(ref tmpArray, Textbox_Comment_MAIN_Redo.Length);
				int a=0;
				foreach (string s in Textbox_Comment_MAIN_Redo) {
					if (a>0) tmpArray.SetValue(s, a-1);
					a++;
				}
				tmpArray.CopyTo(Textbox_Comment_MAIN_Redo, 0);
				Array.Resize<string>(ref Textbox_Comment_MAIN_Redo, Textbox_Comment_MAIN_Redo.Length-1);
			}
			// ---------
			CommentRedoButtonIsEnabled(Textbox_Comment_MAIN_CanRedo);
			// The undo and redo buttons are updated from the main box's arrays, not the profile
			// box's.
			CommentUndoButtonIsEnabled(Textbox_Comment_MAIN_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_Comment_TextChanged;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_CustomDosboxParameters_EDIT_Redo" 
		// ========================================================================
		private void ToolStripMenuItem_CustomDosboxParameters_EDIT_Redo_Click(object sender, EventArgs e) {
			// ---------
			RichTextBox richTextbox=richTextBox_PROFILE_CustomDosboxParameters;
			// The variable already holds this box. The check still matters because it returns
			// early when another box is selected, before the handler is detached.
			if (SelectedCommentTextBox==richTextBox_PROFILE_CustomDosboxParameters.Name) {
				richTextbox=richTextBox_PROFILE_CustomDosboxParameters;
			} else return;
			// ---------
			richTextbox.TextChanged-=TextBox_CustomDosboxParameters_TextChanged;
			// This redo uses the Textbox_CustomDosboxParameters arrays and detaches that box's own
			// TextChanged handler.
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_CustomDosboxParameters_Redo.Length!=0) {
				// The front redo entry becomes the text of the parameters box.
				richTextbox.Text=Textbox_CustomDosboxParameters_Redo[0];
				// add this change to the undo list again
				Array.Resize<string>(ref Textbox_CustomDosboxParameters_Undo, Textbox_CustomDosboxParameters_Undo.Length+1);
				// The restored text is added to the end of the parameters undo array.
				Textbox_CustomDosboxParameters_Undo.SetValue(richTextbox.Text, Textbox_CustomDosboxParameters_Undo.Length-1);
				// remove it from the redo list
				string[] tmpArray=new string[0];
				// This is the left shift again: Redo=[X,Y,Z] ends up as [Y,Z] after the copy and
				// resize below.
				Array.Resize<string>(ref tmpArray, Textbox_CustomDosboxParameters_Redo.Length);
				int a=0;
				foreach (string s in Textbox_CustomDosboxParameters_Redo) {
					if (a>0) tmpArray.SetValue(s, a-1);
					a++;
				}
				tmpArray.CopyTo(Textbox_CustomDosboxParameters_Redo, 0);
				Array.Resize<string>(ref Textbox_CustomDosboxParameters_Redo, Textbox_CustomDosboxParameters_Redo.Length-1);
			}
			// ---------
			CommentRedoButtonIsEnabled(Textbox_CustomDosboxParameters_CanRedo);
			// Both buttons now reflect the parameters box's arrays.
			CommentUndoButtonIsEnabled(Textbox_CustomDosboxParameters_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_CustomDosboxParameters_TextChanged;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_EDIT_SelectAll" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_EDIT_SelectAll_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox==richTextBox_MAIN_Comment.Name) {
				richTextBox_MAIN_Comment.SelectAll();
				return;
			}
			if (SelectedCommentTextBox==richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name) richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectAll();
			else if (SelectedCommentTextBox==richTextBox_PROFILE_CustomDosboxParameters.Name) richTextBox_PROFILE_CustomDosboxParameters.SelectAll();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_CustomDosboxParameters_EDIT_Undo" 
		// ========================================================================
		private void ToolStripMenuItem_CustomDosboxParameters_EDIT_Undo_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox!=richTextBox_PROFILE_CustomDosboxParameters.Name) return;
			// ---------
			RichTextBox richTextbox=richTextBox_PROFILE_CustomDosboxParameters;
			// The parameters box's handler is detached so that loading an older text does not run
			// it. It is attached again at the end of the method.
			richTextbox.TextChanged-=TextBox_CustomDosboxParameters_TextChanged;
			// Focus returns to the selected box before the undo is applied.
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_CustomDosboxParameters_Undo.Length>1) {
				//  add this change to the redo list
				string[] tmpArray=Textbox_CustomDosboxParameters_Redo;
				// Array.Resize gives tmpArray a new, longer array holding the old redo entries at
				// index 0 and up. Index 0 is then overwritten with the current text, and CopyTo
				// puts the old entries back starting at index 1. For example, with text C and
				// Redo=[D], the result is [C,D].
				Array.Resize<string>(ref tmpArray, tmpArray.Length+1);
				tmpArray.SetValue(richTextbox.Text, 0);
				Textbox_CustomDosboxParameters_Redo.CopyTo(tmpArray, 1);
				// The new array replaces Redo, so the text being undone becomes the next one redo
				// restores.
				Textbox_CustomDosboxParameters_Redo=tmpArray;
				// remove it from the undo list
				Array.Resize<string>(ref Textbox_CustomDosboxParameters_Undo, Textbox_CustomDosboxParameters_Undo.Length-1);
				// undo
				richTextbox.Text=Textbox_CustomDosboxParameters_Undo[Textbox_CustomDosboxParameters_Undo.Length-1];
			}
			else richTextbox.Text=Textbox_CustomDosboxParameters_Undo[0];
			// ---------
			CommentRedoButtonIsEnabled(Textbox_CustomDosboxParameters_CanRedo);
			// The buttons are refreshed after either branch. When Undo holds one entry, the box is
			// simply reset to that entry and neither array changes. An empty Undo would make the
			// read of index 0 throw, so this path expects at least one entry.
			CommentUndoButtonIsEnabled(Textbox_CustomDosboxParameters_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_CustomDosboxParameters_TextChanged;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_EDIT_Undo" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_EDIT_Undo_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox!=richTextBox_MAIN_Comment.Name) return;
			// ---------
			RichTextBox richTextbox=richTextBox_MAIN_Comment;
			// Main comment undo uses the same steps as the parameters undo above, with the
			// Textbox_Comment_MAIN arrays and TextBox_Comment_TextChanged.
			richTextbox.TextChanged-=TextBox_Comment_TextChanged;
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_Comment_MAIN_Undo.Length>1) {
				//  add this change to the redo list
				string[] tmpArray=Textbox_Comment_MAIN_Redo;
				// This builds the new Redo with the current text at the front followed by the old
				// entries. For example, text C and Redo=[] give Redo=[C].
				Array.Resize<string>(ref tmpArray, tmpArray.Length+1);
				tmpArray.SetValue(richTextbox.Text, 0);
				Textbox_Comment_MAIN_Redo.CopyTo(tmpArray, 1);
				// Continuing the example with Undo=[A,B,C]: after the shrink below, Undo is [A,B]
				// and the box shows B. A second undo gives Redo=[B,C], Undo=[A] and text A. A
				// third undo finds one entry and only resets the text to A.
				Textbox_Comment_MAIN_Redo=tmpArray;
				// remove it from the undo list
				Array.Resize<string>(ref Textbox_Comment_MAIN_Undo, Textbox_Comment_MAIN_Undo.Length-1);
				// undo
				richTextbox.Text=Textbox_Comment_MAIN_Undo[Textbox_Comment_MAIN_Undo.Length-1];
			}
			else richTextbox.Text=Textbox_Comment_MAIN_Undo[0];
			// ---------
			CommentRedoButtonIsEnabled(Textbox_Comment_MAIN_CanRedo);
			// The main box's button states follow its own two arrays.
			CommentUndoButtonIsEnabled(Textbox_Comment_MAIN_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_Comment_TextChanged;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_Comment_PROFILE_EDIT_Undo" 
		// ========================================================================
		private void ToolStripMenuItem_Comment_PROFILE_EDIT_Undo_Click(object sender, EventArgs e) {
			// ---------
			if (SelectedCommentTextBox!=richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name) return;
			// ---------
			RichTextBox richTextbox=richTextBox_PROFILE_PROFILESETUP_Information_Comment;
			// Profile comment undo works the same way, with the profile arrays and
			// TextBox_Comment_PROFILE_TextChanged.
			richTextbox.TextChanged-=TextBox_Comment_PROFILE_TextChanged;
			SetFocusToSelectedTextbox();
			// ---------
			if (Textbox_Comment_PROFILE_Undo.Length>1) {
				//  add this change to the redo list
				string[] tmpArray=Textbox_Comment_PROFILE_Redo;
				// The current profile comment goes to the front of the profile redo array, ahead
				// of any entries already there.
				Array.Resize<string>(ref tmpArray, tmpArray.Length+1);
				tmpArray.SetValue(richTextbox.Text, 0);
				Textbox_Comment_PROFILE_Redo.CopyTo(tmpArray, 1);
				// Redo now holds the undone text first, which matches how the profile redo handler
				// reads Redo[0].
				Textbox_Comment_PROFILE_Redo=tmpArray;
				// remove it from the undo list
				Array.Resize<string>(ref Textbox_Comment_PROFILE_Undo, Textbox_Comment_PROFILE_Undo.Length-1);
				// undo
				richTextbox.Text=Textbox_Comment_PROFILE_Undo[Textbox_Comment_PROFILE_Undo.Length-1];
			}
			else richTextbox.Text=Textbox_Comment_PROFILE_Undo[0];
			// ---------
			CommentRedoButtonIsEnabled(Textbox_Comment_PROFILE_CanRedo);
			// The buttons are refreshed, and then the profile handler is attached again below.
			CommentUndoButtonIsEnabled(Textbox_Comment_PROFILE_CanUndo);
			// ---------
			richTextbox.TextChanged+=TextBox_Comment_PROFILE_TextChanged;
		}
		#endregion Events: "IconLayer" - "Game Comment" ****************************************************************************
		#region Events: "Menu" - "Comment" ****************************************************************************
		#region Events: "File" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_FILE_InsertFile" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_FILE_InsertFile_Click(object sender, EventArgs e) {
			// ---------
			OpenFileDialog_open.Reset();
			// Reset above clears whatever earlier uses of this shared dialog left behind, so every
			// property the command depends on is set again here.
			OpenFileDialog_open.Title=StringToBeTranslated[150];
			OpenFileDialog_open.InitialDirectory=ApplicationDirectory;
			// With AddExtension on, a name typed without an extension gets ".txt" added.
			OpenFileDialog_open.DefaultExt="txt";
			OpenFileDialog_open.AddExtension=true;
			OpenFileDialog_open.Filter=StringToBeTranslated[151];
			OpenFileDialog_open.FilterIndex=1;
			// Only one file can be chosen, so FileName holds exactly one path.
			OpenFileDialog_open.Multiselect=false;
			// RestoreDirectory puts the process's current directory back after the dialog closes,
			// so browsing does not change where relative paths point.
			OpenFileDialog_open.RestoreDirectory=true;
			OpenFileDialog_open.SupportMultiDottedExtensions=true;
			if (OpenFileDialog_open.ShowDialog()==DialogResult.OK) {
				// The chosen path is passed on only after OK. Focus returns to the selected box
				// whether the user chose a file or cancelled.
				TextBox_Comment_ReadAllText(OpenFileDialog_open.FileName);
			}
			// ---------
			SetFocusToSelectedTextbox();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_FILE_SaveAs" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_FILE_SaveAs_Click(object sender, EventArgs e) {
			// ---------
			SaveFileDialog_save.Title=StringToBeTranslated[147];
			SaveFileDialog_save.InitialDirectory=ApplicationDirectory;
			// The suggested file name and the filter both come from the translated string table.
			SaveFileDialog_save.FileName=StringToBeTranslated[148];
			SaveFileDialog_save.Filter=StringToBeTranslated[149];
			SaveFileDialog_save.FilterIndex=1;
			SaveFileDialog_save.DefaultExt="txt";
			// With CheckPathExists on, the dialog refuses a path whose folder does not exist, which
			// the write below would throw on.
			SaveFileDialog_save.CheckPathExists=true;
			SaveFileDialog_save.SupportMultiDottedExtensions=true;
			// Unlike the open dialog, this shared save dialog is not reset, so properties not set
			// here keep their values from earlier uses.
			DialogResult dlgRes=SaveFileDialog_save.ShowDialog();
			if (dlgRes==DialogResult.OK) {
				System.Text.Encoding encoding;
				// UTF-8 is used when the profile UTF-8 option is checked. Encoding.UTF8 writes a
				// byte-order mark at the start of the file; otherwise the platform default
				// encoding is used.
				if (RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked) encoding=Encoding.UTF8;
				else encoding=Encoding.Default;
				// Only the main and profile comment boxes are written. If the parameters box is
				// selected, confirming the dialog writes no file.
				if (SelectedCommentTextBox==richTextBox_MAIN_Comment.Name) {
					System.IO.File.WriteAllText(SaveFileDialog_save.FileName, richTextBox_MAIN_Comment.Text, encoding);
				} else if (SelectedCommentTextBox==richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name) {
					System.IO.File.WriteAllText(SaveFileDialog_save.FileName, richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text, encoding);
				}
			}
			// ---------
			SetFocusToSelectedTextbox();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_FILE_Save" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_FILE_Save_Click(object sender, EventArgs e) {
			// ------------------------------------------------------
			// --- The current profilename might change during the calling of this function ---
			// --- So do not use a variable
			PreparationToReadFromGconf_CommentReader(true, null);
			// ------------------------------------------------------
		}
		#endregion Events: "File" ****************************************************************************
		#region Events: "View" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_MaximizeCommentWindow" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_MaximizeCommentWindow_Click(object sender, EventArgs e) {
			// ---------
			bool tempCollapsed=mySplitter2.Panel1Collapsed;
			// ---------
			if (!tempCollapsed) {
				// Collapsing Panel1 gives the whole splitter to the comment panel. The icon
				// changes to image 0 and panel37 is shown in this maximized state.
				mySplitter2.Panel1Collapsed=true;
				ToolStripMenuItem_MAIN_Comment_MaximizeCommentWindow.Image=ImageList_WindowIcons.Images[0];
				panel37.Visible=true;
			} else {
				// Restoring sets the same values that CloseCommentWindow sets: Panel1 shown, image
				// 3 and panel37 hidden.
				mySplitter2.Panel1Collapsed=false;
				ToolStripMenuItem_MAIN_Comment_MaximizeCommentWindow.Image=ImageList_WindowIcons.Images[3];
				panel37.Visible=false;
			}
		}
		#endregion Events: "File" - "View" ****************************************************************************
		#region Events: "Options" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Comment_Options_WordWrap" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Comment_Options_WordWrap_Click(object sender, EventArgs e) {
			// ---------
			richTextBox_MAIN_Comment.WordWrap=ToolStripMenuItem_MAIN_Comment_Options_WordWrap.Checked;
			// A single word-wrap check mark controls all three boxes, so they always wrap the same
			// way.
			richTextBox_PROFILE_PROFILESETUP_Information_Comment.WordWrap=ToolStripMenuItem_MAIN_Comment_Options_WordWrap.Checked;
			richTextBox_PROFILE_CustomDosboxParameters.WordWrap=ToolStripMenuItem_MAIN_Comment_Options_WordWrap.Checked;
		}
		#endregion Events: "Options" ****************************************************************************
		#endregion Events: "Menubar" - "Comment" ****************************************************************************
		#region Events: "Menu" - "MAIN" ****************************************************************************
		#region Events: "Options" - "Sort by" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Ascending" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Ascending_CheckedChanged(object sender, EventArgs e) {
			// ---------
			ToolStripMenuItem_MAIN_SortBy_Descending.Checked=!ToolStripMenuItem_MAIN_SortBy_Ascending.Checked;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Ascending" :R2300
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Ascending_Click(object sender, EventArgs e) {
			// The ascending and descending items' CheckedChanged handlers above keep their check
			// marks opposite. Setting one raises the other's event, which assigns a value the
			// first item already has, so the chain stops after one bounce.
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Descending" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Descending_CheckedChanged(object sender, EventArgs e) {
			// ---------
			ToolStripMenuItem_MAIN_SortBy_Ascending.Checked=!ToolStripMenuItem_MAIN_SortBy_Descending.Checked;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Descending" :R2301
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Descending_Click(object sender, EventArgs e) {
			// The descending click sorts the same way as the ascending one; only the direction
			// check marks differ.
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Developer" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Developer_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// The helper clears the other sort-field items first, then this item is checked before
			// MAIN_LIST_SortBy runs, so the sort sees the new field.
			ToolStripMenuItem_MAIN_SortBy_Developer.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Favorite" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Favorite_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// This follows the same order as Developer: clear the others, check Favorite, then
			// sort.
			ToolStripMenuItem_MAIN_SortBy_Favorite.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Genre" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Genre_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// Genre becomes the checked sort field before the list is sorted again.
			ToolStripMenuItem_MAIN_SortBy_Genre.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Language" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Language_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			ToolStripMenuItem_MAIN_SortBy_Language.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Location" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Location_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// This is the same clear, check and sort sequence, here for Location.
			ToolStripMenuItem_MAIN_SortBy_Location.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Name" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Name_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// Name becomes the only sort field that this handler checks.
			ToolStripMenuItem_MAIN_SortBy_Name.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_OS" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_OS_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			ToolStripMenuItem_MAIN_SortBy_OS.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Path" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Path_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// Path is checked after the helper has cleared the field items.
			ToolStripMenuItem_MAIN_SortBy_Path.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Publisher" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Publisher_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			ToolStripMenuItem_MAIN_SortBy_Publisher.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Rating" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Rating_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// Rating becomes the checked field before MAIN_LIST_SortBy is called.
			ToolStripMenuItem_MAIN_SortBy_Rating.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_www" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_www_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			ToolStripMenuItem_MAIN_SortBy_www.Checked=true;
			MAIN_LIST_SortBy();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_SortBy_Year" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_SortBy_Year_Click(object sender, EventArgs e) {
			// ---------
			ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems();
			// Year is the last sort-field handler and uses the same three steps.
			ToolStripMenuItem_MAIN_SortBy_Year.Checked=true;
			MAIN_LIST_SortBy();
		}
		#endregion Events: "Menubar" - "MAIN" - "Options" - "Sort by" ****************************************************************************
		#region  Events: "Menubar" - "MAIN" - "Tools" ****************************************************************************
		#region  Events: "Exe" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Tools_CreateShortCut" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Tools_CreateShortCut_Click(object sender, EventArgs e) {
			// ---------
			PreparationToCreatingShortCut();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Tools_RunDOSBox" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Tools_RunDOSBox_Click(object sender, EventArgs e) {
			// ---------
			RunDOSBOX(string.Empty, string.Empty, null);
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Tools_RunKeyMapper" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Tools_RunKeyMapper_Click(object sender, EventArgs e) {
			// ---------
			RunDOSBOX(string.Empty, "-startmapper -noconsole -c exit", null);
		}
		#endregion Events: "Exe" - "Tools" ****************************************************************************
		#region Events: "ConfFiles" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_Tools_ViewDOSBoxConfFile" 
		// ========================================================================
		private void ToolStripMenuItem_MAIN_Tools_ViewDOSBoxConfFile_Click(object sender, EventArgs e) {
			// ---------
			PreparationToReadFromGconf();
			// The view step runs only after PreparationToReadFromGconf has run in this handler.
			PreparationToViewDOSBoxConfFile();
		}
		#endregion Events: "ConfFiles" - "Tools" ****************************************************************************
		#endregion  Events: "Menubar" - "MAIN" - "Tools" ****************************************************************************
		#region Events: "Menubar" - "MAIN" - "View" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_View_Details" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_Details_Click(object sender, EventArgs e) {
			// ---------
			if (ToolStripMenuItem_MAIN_View_Details.Checked) return;
			// Clicking an already checked view returns above, so the list is not rebuilt for
			// nothing. The helper casts every item of ContextMenuStrip_MAIN_LIST_View to
			// ToolStripMenuItem, so that strip must contain only menu items.
			ToolStripMenuItem_MAIN_View_UncheckAllSubItems();
			ToolStripMenuItem_MAIN_View_Details.Checked=true;
			// ChangeView_ListView_MAIN_LIST is called only after Details is the only check mark
			// this code leaves set.
			ChangeView_ListView_MAIN_LIST();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_View_Icons" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_Icons_Click(object sender, EventArgs e) {
			// The Icons view follows the same guard, clear and check sequence as Details.
			if (ToolStripMenuItem_MAIN_View_Icons.Checked) return;
			ToolStripMenuItem_MAIN_View_UncheckAllSubItems();
			ToolStripMenuItem_MAIN_View_Icons.Checked=true;
			ChangeView_ListView_MAIN_LIST();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_View_ShowGridInDetails_And_ShowIconsInDetails" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_ShowGridInDetails_And_ShowIconsInDetails_Click(object sender, EventArgs e) {
			// The grid is redrawn only while it is visible, so that grid and icon settings in
			// Details view take effect at once.
			if (DataGridView_MAIN_LIST.Visible) DataGridView_MAIN_LIST.Refresh();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_View_Thumbnails" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_Thumbnails_Click(object sender, EventArgs e) {
			// ---------
			if (ToolStripMenuItem_MAIN_View_Thumbnails.Checked) return;
			// Choosing Thumbnails clears the other view marks before checking itself.
			ToolStripMenuItem_MAIN_View_UncheckAllSubItems();
			ToolStripMenuItem_MAIN_View_Thumbnails.Checked=true;
			ChangeView_ListView_MAIN_LIST();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MAIN_View_Tile" :N
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_Tile_Click(object sender, EventArgs e) {
			// ---------
			if (ToolStripMenuItem_MAIN_View_Tile.Checked) return;
			// Tile is handled the same way; clicking it again while already checked does nothing.
			ToolStripMenuItem_MAIN_View_UncheckAllSubItems();
			ToolStripMenuItem_MAIN_View_Tile.Checked=true;
			ChangeView_ListView_MAIN_LIST();
		}
		// ========================================================================
		// "ToolStripMenuItem_MAIN_View_UncheckAllSubItems"
		// ========================================================================
		private void ToolStripMenuItem_MAIN_View_UncheckAllSubItems() {
			// ---------
			foreach (ToolStripMenuItem item in ContextMenuStrip_MAIN_LIST_View.Items) item.Checked=false;
		}
		#endregion Events: "Menubar" - "MAIN" - "View" ****************************************************************************
		#endregion Events: "Menubar" - "MAIN" ****************************************************************************
		#region Events: "Menubar" - "FILE" ****************************************************************************
		// ========================================================================
		// Event "ToolStripMenuItem_Maximize" :R814
		// ========================================================================
		private void ToolStripMenuItem_Maximize_Click(object sender, EventArgs e) {
			// ---------
			IsMaximized=true;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_Memory" 
		// ========================================================================
		private void ToolStripMenuItem_Memory_Click(object sender, EventArgs e) {
			// ---------
			if (!ToolStripMenuItem_Memory.Checked) {
				// When Memory is unchecked, its tab is removed. Any exception from the removal is
				// swallowed.
				try {
					TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_Memory);
				} catch {}
			} else {
				// The Contains check stops the tab from being added a second time when Memory is
				// checked again.
				if (!TabControl_PROFILE_Hardware.Contains(TabPage_Memory)) {
					TabControl_PROFILE_Hardware.TabPages.Add(TabPage_Memory);
					TabControl_PROFILE_Hardware.TabIndex=1;
				}
			}
			// ---------
			if (!ToolStripMenuItem_Graphics.Checked||!ToolStripMenuItem_CPU.Checked||!ToolStripMenuItem_Memory.Checked)ToolStripMenuItem_Enviroment.CheckState=CheckState.Indeterminate;
			// The Environment parent item summarises Graphics, CPU and Memory. It shows
			// Indeterminate when any of the three is unchecked and Checked only when all three are
			// checked. It is never set to Unchecked here, so with all three off it still shows
			// Indeterminate.
			if (ToolStripMenuItem_Graphics.Checked&&ToolStripMenuItem_CPU.Checked&&ToolStripMenuItem_Memory.Checked)ToolStripMenuItem_Enviroment.CheckState=CheckState.Checked;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_Minimize" :R810
		// ========================================================================
		private void ToolStripMenuItem_Minimize_Click(object sender, EventArgs e) {
			// ---------
			WindowState=FormWindowState.Minimized;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_MountedDrivesView_UncheckAllDropDownItems" 
		// ========================================================================
		private void ToolStripMenuItem_MountedDrivesView_UncheckAllDropDownItems() {
			// ---------
			ToolStripMenuItem_MountedDrivesView_Details.Checked=false;
			// All three mounted-drive view items are cleared, so the caller has to check the one
			// it wants afterwards.
			ToolStripMenuItem_MountedDrivesView_LargeIcons.Checked=false;
			ToolStripMenuItem_MountedDrivesView_Tile.Checked=false;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_NotifyIcon_Exit" 
		// ========================================================================
		private void ToolStripMenuItem_NotifyIcon_Exit_Click(object sender, EventArgs e) {
			// ---------
			Application.Exit();
		}
		// ========================================================================
		// Event "ToolStripMenuItem_NotifyIcon_Restore" 
		// ========================================================================
		private void ToolStripMenuItem_NotifyIcon_Restore_Click(object sender, EventArgs e) {
			// ---------
			WindowState=FormWindowState.Normal;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_OpenGameFolder" 
		// ========================================================================
		private void ToolStripMenuItem_OpenGameFolder_Click(object sender, EventArgs e) {
			// ------------------------------------------------------
			// --- If the form is called by the tray menu ---
			// ------------------------------------------------------
			PrepareOpenGameFolder(null, true);
		}
		// ========================================================================
		// Event "ToolStripMenuItem_RemovePicture" 
		// ========================================================================
		private void ToolStripMenuItem_RemovePicture_Click(object sender, EventArgs e) {
			// ---------
			PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Image=null;
			// The Tag is cleared along with the Image, so code that reads either property finds no
			// picture.
			PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag=null;
		}
		// ========================================================================
		// Event "ToolStripMenuItem_RemoveProfile" 
		// ========================================================================
		private void ToolStripMenuItem_RemoveProfile_Click(object sender, EventArgs e) {
			// ---------
			RemoveProgramFromList(/*bool removeAll=*/true);
		}
		#endregion Events: "FILE" ****************************************************************************
	}
}
