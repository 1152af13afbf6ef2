/*
 * Handles editing in the game-info grid and display and interaction in the main profile list, as
 * one part of MainForm. The game-info grid has one combo-box column, and each row index stands for
 * one field of the current profile. CellValidating stores and normalizes the typed text in the
 * shared field DataGridView_MAIN_GameInfo_EnteredValue, and WinForms then raises CellValidated.
 * CellValidated compares that text with the matching column of the current main-list row and
 * writes it through a PreparationToWriteContentOfGconfFiles_* call. The main list paints its own
 * cells with icons taken from SortedIcon_MainList, which BindIconsToNames rebuilds. When the
 * current row changes, the status label, the profile tab, the gallery and the preview panel are
 * brought up to date.
 */
#pragma warning disable 109 // The keyword new is not required

namespace ValviLix {
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
public partial class MainForm : myForm {

#region Events... (241)

#region -

		/// <summary>
		/// Runs after CellValidating has stored the typed text. Each row index maps to one
		/// main-list column, and the value is written only when it differs from that column. On a
		/// successful write the cell takes the matching combo item. Every path that reaches the end
		/// of the switch clears the shared value and refreshes the info grid.
		/// </summary>
		private void DataGridView_MAIN_GameInfo_CellValidated(object sender, DataGridViewCellEventArgs e) {
			//*
			//* DataGridView_MAIN_GameInfo.CellValidated
			//* DataGridView_MAIN_GameInfo_CellValidated
			//*
			if (DataGridView_MAIN_LIST.RowCount == 0) {
				// With no profiles listed there is no current row to compare against or write to,
				// so the method returns before the shared value is cleared or the grid refreshed.
				return;
			}
			//
			DataGridViewComboBoxCell DataGridView_MAIN_GameInfo_ComboBoxCell = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0];
			//
			switch (e.RowIndex) {
				// Row 0 is the profile name, compared with the name read from main-list column 2.
				// Empty text is ignored, so the name cannot be blanked from here.
				case 0:
					//
					//* String - exe_Comment
					if (!string.IsNullOrEmpty(DataGridView_MAIN_GameInfo_EnteredValue)) {
						if (DataGridView_MAIN_GameInfo_EnteredValue != GetProfileNameFrom_MAIN_LIST_Column2()) {
							// The name is written as Rename does, from the selected profile read first.
							PreparationToReadFromGconf();
							// The write returns false on failure, and then the cell keeps its old
							// value.
							if (PreparationToWriteContentOfGconFiles_ProfileName(DataGridView_MAIN_GameInfo_EnteredValue)) {
								// A combo cell's value has to be one of its Items, so the item
								// that CellValidating added is found with IndexOf and reused.
								DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							}
						}
					}
					//
					break;
				// Row 2 is compared with main-list column 21. Unlike rows 0 and 4, empty text is
				// not filtered out here, so clearing the field is written as well.
				case 2:
					//
					//* String - exe_Information_WWW
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(21)) {
						// The then-branch is empty, so a failed write leaves the cell and the
						// profile-setup combo unchanged.
						if (!PreparationToWriteContentOfGconfFiles_www(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								// A value that was written successfully is also offered in the
								// matching profile-setup combo. The Contains check keeps repeated
								// edits from adding duplicates.
								ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
					break;
				// Row 3 is compared with main-list column 15 and follows the same
				// write-then-select pattern as row 2.
				case 3:
					//
					//* String - exe_Information_Genre
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(15)) {
						if (!PreparationToWriteContentOfGconfFiles_Genre(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
					break;
				// Row 4 is compared with main-list column 14. Empty text is skipped, and
				// out-of-range numbers were already clamped to the NumericUpDown bounds in
				// CellValidating.
				case 4:
					//
					//* Integer - exe_Information_Year
 					if (!string.IsNullOrEmpty(DataGridView_MAIN_GameInfo_EnteredValue)) {
						if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(14)) {
							if (!PreparationToWriteContentOfGconfFiles_Year(DataGridView_MAIN_GameInfo_EnteredValue)) {
							} else {
								// If the text is not among the combo items, IndexOf returns -1 and
								// indexing the Items throws. The empty catch then leaves the cell
								// as it was.
								try {
 									//
									DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
									//
								} catch {
								}
							}
						}
					}
					break;
				// Row 5 first normalizes the text to "true" or "false". "1", any casing of "true",
				// or StringToBeTranslated[20] become "true", and anything else becomes "false".
				// For example, "TRUE" gives "true" and "no" gives "false".
				case 5:
					//* True/False - exe_Favorite
					if (DataGridView_MAIN_GameInfo_EnteredValue == "1") {
						DataGridView_MAIN_GameInfo_EnteredValue = "true";
					} else {
						if (DataGridView_MAIN_GameInfo_EnteredValue.ToLower() == "true") {
							DataGridView_MAIN_GameInfo_EnteredValue = "true";
						} else {
							if (DataGridView_MAIN_GameInfo_EnteredValue == StringToBeTranslated[20]) {
								DataGridView_MAIN_GameInfo_EnteredValue = "true";
							} else {
								DataGridView_MAIN_GameInfo_EnteredValue = "false";
							}
						}
					}
					//
					if (!string.IsNullOrEmpty(DataGridView_MAIN_GameInfo_EnteredValue)) {
						// After normalization the text is always "true" or "false", so the empty
						// check passes. Column 20 is lowercased so that a stored "True" counts as
						// unchanged.
						if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(20).ToLower()) {
							if (!PreparationToWriteContentOfGconfFiles_Favorite(DataGridView_MAIN_GameInfo_EnteredValue)) {
							} else {
								//
								if (DataGridView_MAIN_GameInfo_EnteredValue == "1") {
									// After the write, the text is turned back into display
									// wording. "true" becomes StringToBeTranslated[20] and "false"
									// becomes StringToBeTranslated[19], which are the same items
									// CellValidating added to the combo.
									DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
								} else {
									if (DataGridView_MAIN_GameInfo_EnteredValue.ToLower() == "true") {
										DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
									} else {
										if (DataGridView_MAIN_GameInfo_EnteredValue == StringToBeTranslated[20]) {
											DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
										} else {
											DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[19];
										}
									}
								}
								//
								DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
								//
							}
						}
					}
					break;
				// Row 6 is compared with main-list column 17, using the same pattern as the other
				// text fields.
				case 6:
					//
     					//* String - exe_Information_Rating
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(17)) {
						if (!PreparationToWriteContentOfGconfFiles_Rating(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}

					break;
				// Row 7 is compared with main-list column 18.
				case 7:
					//* String - exe_Information_Developer
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(18)) {
						if (!PreparationToWriteContentOfGconfFiles_Developer(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
   							if (!ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
   								ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
					break;
				// Row 8 is compared with main-list column 19.
				case 8:
					//* String - exe_Information_Publisher
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(19)) {
						if (!PreparationToWriteContentOfGconfFiles_Publisher(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
					break;
				// Row 9 is compared with main-list column 22.
				case 9:
					//* String - exe_Information_Location
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(22   )) {
						if (!PreparationToWriteContentOfGconfFiles_Location(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
                    				break;
				// Row 10 is compared with main-list column 16. Rows 1 and 11 have no case, so
				// edits there are not written and only reach the shared reset and refresh.
				case 10:
					//* String - exe_Information_Language
					if (DataGridView_MAIN_GameInfo_EnteredValue != Get_MAIN_LIST_CurrentCellValueFromColumn(16)) {
						if (!PreparationToWriteContentOfGconfFiles_Language(DataGridView_MAIN_GameInfo_EnteredValue)) {
						} else {
 							//
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value = DataGridView_MAIN_GameInfo_ComboBoxCell.Items[DataGridView_MAIN_GameInfo_ComboBoxCell.Items.IndexOf(DataGridView_MAIN_GameInfo_EnteredValue)];
							//
							if (!ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Contains((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value)) {
								ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Add((string)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0].Value);
							}
							//
						}
					}
					break;
			}
			//
			DataGridView_MAIN_GameInfo_EnteredValue = string.Empty;
			//
			UpdateCells_DataGridView_MAIN_GameInfo();
		}

		/// <summary>
		/// Stores e.FormattedValue in the shared field that CellValidated reads next. It normalizes
		/// the year and favorite rows and adds the result to the cell's combo items. The combo cell
		/// only accepts values found in its Items, which is why the item is added here. Validation
		/// is never cancelled, so the edit always proceeds.
		/// </summary>
		private void DataGridView_MAIN_GameInfo_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			//*
			//* DataGridView_MAIN_GameInfo.CellValidating
			//* DataGridView_MAIN_GameInfo_CellValidating
			//*
			DataGridViewComboBoxColumn dataGridView_MAIN_GameInfo_ComboBox = (DataGridViewComboBoxColumn)DataGridView_MAIN_GameInfo.Columns[0];
			DataGridViewComboBoxCell DataGridView_MAIN_GameInfo_ComboBoxCell = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[e.RowIndex].Cells[0];
			//
			DataGridView_MAIN_GameInfo_EnteredValue = (string)e.FormattedValue;
			//
			if (e.ColumnIndex == DataGridView_MAIN_GameInfo.Columns[0].DisplayIndex) {
				//
				switch (e.RowIndex) {
					// Year row: text that is not numeric or lies outside the year NumericUpDown's
					// range gets an ErrorText on the row. The shared value is clamped only when
					// its Val is above Maximum or below Minimum. For example, with a range of 1900
					// to 2100, typing 2150 stores "2100".
					case 4:
						//* Integer
						if (!Strings.IsNumeric(DataGridView_MAIN_GameInfo_EnteredValue) || (decimal)Strings.Val(DataGridView_MAIN_GameInfo_EnteredValue) > NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Maximum | (decimal)Strings.Val(DataGridView_MAIN_GameInfo_EnteredValue) < NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum) {
							DataGridView_MAIN_GameInfo.Rows[e.RowIndex].ErrorText = "Value you have entered is not in valid numeric format." + Environment.NewLine + "Number must be greater than " + Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum) + " and less than " + Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Maximum) + ".";
 							if ((decimal)Strings.Val(DataGridView_MAIN_GameInfo_EnteredValue) > NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Maximum) {
									DataGridView_MAIN_GameInfo_EnteredValue = Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Maximum);
							} else {
								if ((decimal)Strings.Val(DataGridView_MAIN_GameInfo_EnteredValue) < NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum) {
									DataGridView_MAIN_GameInfo_EnteredValue = Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum);
								}
							}
						}
						//
						break;
					// Favorite row: the text is turned directly into the display words
					// StringToBeTranslated[20] or [19], following the same rules CellValidated
					// uses. This makes the added item match the one CellValidated later looks up.
					case 5:
						//* True/False
						if (DataGridView_MAIN_GameInfo_EnteredValue == "1") {
							DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
						} else {
							if (DataGridView_MAIN_GameInfo_EnteredValue.ToLower() == "true") {
								DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
							} else {
								if (DataGridView_MAIN_GameInfo_EnteredValue == StringToBeTranslated[20]) {
									DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[20];
								} else {
									DataGridView_MAIN_GameInfo_EnteredValue = StringToBeTranslated[19];
								}
							}
						}
						//
						break;
				}
				//
				if (!string.IsNullOrEmpty(DataGridView_MAIN_GameInfo_EnteredValue)) {
					// Empty text is never added as an item, and text that is already present is
					// not added twice.
					if (!DataGridView_MAIN_GameInfo_ComboBoxCell.Items.Contains(DataGridView_MAIN_GameInfo_EnteredValue)) {
						DataGridView_MAIN_GameInfo_ComboBoxCell.Items.Add(DataGridView_MAIN_GameInfo_EnteredValue);
					}
				}
			}
		}
		
		/// <summary>
		/// Chooses the combo editing style by row, and only for the value column. Rows 0 and 11
		/// become a plain text box with no list. Row 5 becomes a fixed drop-down list limited to
		/// its items. Every other row gets an editable drop-down.
		/// </summary>
		private void DataGridView_MAIN_GameInfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			//*
			//* DataGridView_MAIN_GameInfo.EditingControlShowing
			//* DataGridView_MAIN_GameInfo_EditingControlShowing
			//*
			if (DataGridView_MAIN_GameInfo.CurrentCellAddress.X == DataGridView_MAIN_GameInfo.Columns[0].DisplayIndex) {
				//
				ComboBox _ComboBox = (ComboBox)e.Control;
				//
				if (_ComboBox != null) {
					switch (DataGridView_MAIN_GameInfo.CurrentCellAddress.Y) {
						case 0:
						case 11:
							// exe_Comment
							//* String
							_ComboBox.DropDownStyle = ComboBoxStyle.Simple;
							// Clearing the items means no suggestions are listed while rows 0 and
							// 11 are being typed into.
							_ComboBox.Items.Clear();
							return;
						case 5:
							// exe_Information_Favorite
							//* True/False
							_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
							return;
					}
					//
					_ComboBox.DropDownStyle = ComboBoxStyle.DropDown;
				}
			}
		}

#endregion
#region DataGridView_MAIN_Groups...

		/// <summary>
		/// KeyDown and KeyPress work as a pair: KeyDown records whether the key was Enter, and
		/// KeyPress, which follows it, reads that flag. The flag is reset on every key, so only a
		/// press that started as Enter gets through.
		/// </summary>
		private void DataGridView_MAIN_Groups_KeyDown(object sender, KeyEventArgs e) {
			//*
			//* DataGridView_MAIN_Groups.KeyDown
			//* DataGridView_MAIN_Groups_KeyDown
			//*
			DataGridView_MAIN_Groups_EnterPressed = false;
			//
			if (e.KeyCode == Keys.Return) {
				DataGridView_MAIN_Groups_EnterPressed = true;
				return;
			}
			DataGridView_MAIN_Groups_EnterPressed = false;
		}

		private void DataGridView_MAIN_Groups_KeyPress(object sender, KeyPressEventArgs e) {
			//*
			//* DataGridView_MAIN_Groups.KeyPress
			//* DataGridView_MAIN_Groups_KeyPress
			//*
			if (!DataGridView_MAIN_Groups_EnterPressed) {
				// Every character except Enter is marked handled, so typing in the groups grid
				// does nothing.
				e.Handled = true;
				return;
			}
			//
			//* Catch at DataGridView_MAIN_Groups
			SetActiveGroup();
		}

		/// <summary>
		/// A left double-click activates the group, the same as Enter, and any exception is
		/// ignored.
		/// </summary>
		private void DataGridView_MAIN_Groups_MouseDoubleClick(object sender, MouseEventArgs e) {
			//*
			//* DataGridView_MAIN_Groups.MouseDoubleClick
			//* DataGridView_MAIN_Groups_MouseDoubleClick
			//*
			try {
				if (e.Button == MouseButtons.Left) {
					//* Catch at DataGridView_MAIN_Groups
					SetActiveGroup();
				}
			} catch {
			}
		}
  
#endregion
#region DataGridView_MAIN_LIST...	  
  
		/// <summary>
		/// Event-handler form that forwards to the parameterless overload, so this can be attached
		/// to events.
		/// </summary>
		private void DataGridView_MAIN_LIST_BindIconsToNames (object sender,  System.EventArgs e) {
			//*
			//* DataGridView_MAIN_LIST_BindIconsToNames
			//*
			DataGridView_MAIN_LIST_BindIconsToNames();
		}
		/// <summary>
		/// Rebuilds SortedIcon_MainList so that index i holds the icon for the row now shown at
		/// position i. Column 0 holds an index into Icon_MainList. For example, if row 3 has 7 in
		/// column 0, SortedIcon_MainList[3] becomes Icon_MainList[7]. CellPainting looks icons up
		/// by row index, so this has to run after the row order changes. IconNumbers and
		/// SortedIcon_MainList must have at least RowCount slots.
		/// </summary>
		private void DataGridView_MAIN_LIST_BindIconsToNames() {
			int i = 0;
			//
			for (i = 0; i <= DataGridView_MAIN_LIST.RowCount - 1; i++) {
				IconNumbers[i] = (int)DataGridView_MAIN_LIST.Rows[i].Cells[0].Value;
				SortedIcon_MainList[i] = Icon_MainList[IconNumbers[i]];
			}
			//
			DataGridView_MAIN_LIST.Refresh();
		}

		/// <summary>
		/// Paints each data cell itself. It lets the default parts paint first, then fills the cell
		/// with either the selection or the normal background, optionally draws grid lines, and
		/// draws the text. In column 2 it also draws the row icon and an optional row number.
		/// e.Handled stops the grid from painting over this.
		/// </summary>
		private void DataGridView_MAIN_LIST_CellPainting (object sender,  System.Windows.Forms.DataGridViewCellPaintingEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.CellPainting
			//* DataGridView_MAIN_LIST_CellPainting
			//*
			if (e.RowIndex >= 0 && DataGridView_MAIN_LIST.Visible) {
				//
				Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);
				SolidBrush bkgrnd = new SolidBrush(DataGridView_MAIN_LIST.DefaultCellStyle.BackColor);
				SolidBrush gridBrush = new SolidBrush(DataGridView_MAIN_LIST.GridColor);
				Pen gridLinePen = new Pen(gridBrush);
				// A square one cell-height minus 4 on each side, used as the icon's box.
				Rectangle rct = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y + 2, e.CellBounds.Height - 4, e.CellBounds.Height - 4);
				SolidBrush forecolorBrush = null;
				SolidBrush selBackBrush = new SolidBrush(DataGridView_MAIN_LIST.DefaultCellStyle.SelectionBackColor);
				//
				DataGridView dt = (DataGridView)sender;
				// Built-in borders are turned off, so grid lines appear only when the menu option
				// draws them below.
				dt.CellBorderStyle = DataGridViewCellBorderStyle.None;
				//
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
				//
				e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				//
				try {
					if (DataGridView_MAIN_LIST.Rows[e.RowIndex].Selected) {
						//
						forecolorBrush = new SolidBrush(DataGridView_MAIN_LIST.DefaultCellStyle.SelectionForeColor);
						e.Graphics.FillRectangle(selBackBrush, e.CellBounds);
						//
					} else {
						//
						forecolorBrush = new SolidBrush(DataGridView_MAIN_LIST.DefaultCellStyle.ForeColor);
						e.Graphics.FillRectangle(bkgrnd, e.CellBounds);
						//
					}
					//
					if (ToolStripMenuItem_MAIN_View_ShowGridInDetails.Checked) {
						// Draws the bottom and right edges one pixel inside the cell. Adjacent
						// cells together form the grid.
						e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
						e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
					}
					//
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					//
					try {
						if (DataGridView_MAIN_LIST.Columns[2].Index == e.ColumnIndex && ToolStripMenuItem_MAIN_View_ShowIconsInDetails.Checked) {
							if (ToolStripMenuItem_MAIN_showLineNumbersInDetails.Checked) {

								// The row number is drawn at the left edge. Icon and text are
								// shifted by the digit count of RowCount times the font size in
								// points, plus 4. For example, 250 rows with a 9-point font give 3
								// × 9 + 4 = 31, so every row lines up whatever the length of its
								// own number.
								e.Graphics.DrawString(Convert.ToString(e.RowIndex + 1) + ". ", e.CellStyle.Font, forecolorBrush, (float)(e.CellBounds.X), (float)(e.CellBounds.Y + 2), StringFormat.GenericDefault);
								e.Graphics.DrawIcon(SortedIcon_MainList[e.RowIndex], new Rectangle(rct.Left + (int)(Convert.ToString(DataGridView_MAIN_LIST.RowCount).Length * e.CellStyle.Font.SizeInPoints + 4.0F), rct.Top, rct.Width, rct.Height));
								//
								if (e.Value != null) {
									//
									e.Graphics.DrawString(Convert.ToString(e.Value), e.CellStyle.Font, forecolorBrush, (float)(e.CellBounds.X + e.CellBounds.Height + 2 + (Convert.ToString(DataGridView_MAIN_LIST.RowCount).Length * e.CellStyle.Font.SizeInPoints + 4.0F)), (float)(e.CellBounds.Y + 2), StringFormat.GenericDefault);
									//
								}
								//			
							} else {
								//
								e.Graphics.DrawIcon(SortedIcon_MainList[e.RowIndex], rct);
								//
								if (e.Value != null) {
									//
									e.Graphics.DrawString(Convert.ToString(e.Value), e.CellStyle.Font, forecolorBrush, (float)(e.CellBounds.X + e.CellBounds.Height + 2), (float)(e.CellBounds.Y + 2), StringFormat.GenericDefault);
									//
								}
								//
							}
						} else {
							//
							if (e.Value != null) {
								// Columns other than column 2, or any column when icons are
								// hidden, get plain text at the left edge and no icon.
								e.Graphics.DrawString((string)e.Value, e.CellStyle.Font, forecolorBrush, (float)(e.CellBounds.X), (float)(e.CellBounds.Y + 2), StringFormat.GenericDefault);
							}
							//
						}
					} catch {
					}
					//
					e.Handled = true;
				} finally {
					//
					selBackBrush.Dispose();
					// The brushes and pen are created on every paint call, so they are released
					// here whether or not drawing succeeded.
					forecolorBrush.Dispose();
					gridLinePen.Dispose();
					gridBrush.Dispose();
					bkgrnd.Dispose();
					//
				}
			}
		}

		private void DataGridView_MAIN_LIST_ColumnDisplayIndexChanged (object sender , DataGridViewColumnEventArgs e){
			//*
			//* DataGridView_MAIN_LIST.ColumnDisplayIndexChanged
			//* DataGridView_MAIN_LIST_ColumnDisplayIndexChanged
 			//*
		}

		/// <summary>
		/// Rebinds icons, sorts the list, then records the clicked column as a byte and updates the
		/// sort menu's check marks from it.
		/// </summary>
		private void DataGridView_MAIN_LIST_ColumnHeaderClick(object sender, DataGridViewCellMouseEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.ColumnHeaderMouseClick
			//* DataGridView_MAIN_LIST_ColumnHeaderClick
			//*
			DataGridView_MAIN_LIST_BindIconsToNames ();
			ListView_MAIN_LIST_Sorting ();
			//
			MainListCurrentlySortedColumn = (byte)e.ColumnIndex;
			//
			DataGridView_MAIN_LIST_ColumnHeaderClick1 ();
		}
		/// <summary>
		/// Unchecks every sort-by item except the ascending, descending and separator items. It
		/// then checks a direction from the column's sort glyph and checks the field item for the
		/// column. Exceptions in the loop are ignored.
		/// </summary>
		private void DataGridView_MAIN_LIST_ColumnHeaderClick1() {
			//*
			//* DataGridView_MAIN_LIST_ColumnHeaderClick1
			//*
			try {
				//
				foreach (ToolStripMenuItem mnuItem in ContextMenuStrip_MAIN_LIST_SortBy.Items) {
					//
					if (mnuItem.Name != ToolStripMenuItem_MAIN_SortBy_Ascending.Name && mnuItem.Name != ToolStripMenuItem_MAIN_SortBy_Descending.Name && mnuItem.Name != ToolStripSeparator21.Name) {
						//
						mnuItem.Checked = false;
					}
				}
			} catch {
			}
			//
			if (DataGridView_MAIN_LIST.Columns[MainListCurrentlySortedColumn].HeaderCell.SortGlyphDirection == SortOrder.Ascending) {
				ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = true;
			} else {
				ToolStripMenuItem_MAIN_SortBy_Descending.Checked = true;
			}
			//
			switch (MainListCurrentlySortedColumn) {
				// The column numbers here match the ones CellValidated compares against. Columns
				// not listed, such as 0 or 1, leave no field item checked.
				case 18:
					//* Developer
					ToolStripMenuItem_MAIN_SortBy_Developer.Checked = true;
					break;
				case 15:
					//* Genre
					ToolStripMenuItem_MAIN_SortBy_Genre.Checked = true;
					break;
				case 16:
					//* Language
					ToolStripMenuItem_MAIN_SortBy_Language.Checked = true;
					break;
				case 22:
					//* Location
					ToolStripMenuItem_MAIN_SortBy_Location.Checked = true;
					break;
				case 2:
					//* Name
					ToolStripMenuItem_MAIN_SortBy_Name.Checked = true;
					break;
				case 3:
					//* OS
					ToolStripMenuItem_MAIN_SortBy_OS.Checked = true;
					break;
				case 10:
					//* Path
					ToolStripMenuItem_MAIN_SortBy_Path.Checked = true;
					break;
				case 19:
					//* Publisher
					ToolStripMenuItem_MAIN_SortBy_Publisher.Checked = true;
					break;
				case 17:
					//* Rating
					ToolStripMenuItem_MAIN_SortBy_Rating.Checked = true;
					break;
				case 21:
					//* www
					ToolStripMenuItem_MAIN_SortBy_www.Checked = true;
					break;
				case 14:
					//* Year
					ToolStripMenuItem_MAIN_SortBy_Year.Checked = true;
					break;
				case 20:
					//* Favorite
					ToolStripMenuItem_MAIN_SortBy_Favorite.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Invalidates the list so that the custom-painted icons and offsets are redrawn at the new
		/// widths.
		/// </summary>
		private void DataGridView_MAIN_LIST_ColumnWidthChanged (object sender, DataGridViewColumnEventArgs e){
			//*
			//* DataGridView_MAIN_LIST.ColumnWidthChanged
			//* DataGridView_MAIN_LIST_ColumnWidthChanged
 			//*
			DataGridView_MAIN_LIST.Invalidate();
		}

		/// <summary>
		/// Invalidates the previously current row so its selection look is repainted, then records
		/// the new row. After that it updates the menus, the details view sync, the status label,
		/// and the tab-specific content.
		/// </summary>
		private void DataGridView_MAIN_LIST_CurrentCellChanged(object sender, System.EventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.CurrentCellChanged
			//* DataGridView_MAIN_LIST_CurrentCellChanged
			//*
			if (oldRowIndex != - 1) {
				// oldRowIndex is -1 when no row has been recorded yet.
				DataGridView_MAIN_LIST.InvalidateRow(oldRowIndex);
			}
			//
			// [MainForm CurrentCell. Row index]
			oldRowIndex = DataGridView_MAIN_LIST.CurrentCellAddress.Y;
			//
			ProgramInitialization_EnableOrDisableMenuItems();
			//
			try {

				if (ToolStripMenuItem_MAIN_View_Details.Checked) {
					Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
				}
			} catch {
			}
			//
			ToolStripStatusLabel1.Text = GetProfileNameFrom_MAIN_LIST_Column2();
			//
			if (TabControl_MAIN.SelectedTab == TabPage_PROFILE) {
				//
				if (MultiSelect_MouseDownWasPressed) {
					// While a multi-select mouse drag is in progress, the method returns here.
					// This skips loading the profile, the preview update and the
					// FirstDisplayedProfileIndex update.
					return;
				}
				//
				if (TemporaryDoNotLoadGconFile == false) {
					PreparationToReadFromGconf();
				}
				//
			} else {
				//
				if (TabControl_MAIN.SelectedTab == TabPage_GALLERY) {
					if (mySplitter6.Visible) {
						ListView_GALLERY_View();
					}
				}
				//
			}
			//
			DataGridView_MAIN_LIST_CurrentCellUpdate();
			//
			try {
				//
				if (DataGridView_MAIN_LIST.RowCount > 0) {
					// FirstDisplayedProfileIndex is recorded only when neither suppression flag is
					// set.
					if (TemporaryDoNotSelectProfile == false) {
						if (TemporaryDoNotLoadGconFile == false) {
							FirstDisplayedProfileIndex = DataGridView_MAIN_LIST.CurrentRow.Index;
						}
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Does nothing on the explorer, settings and wizard tabs. On tabs other than All Games,
		/// only column 2 is shown and it fills the width. On All Games, columns are sized to their
		/// contents and the sorting and visibility settings are applied again.
		/// </summary>
		private void DataGridView_MAIN_LIST_ColumnVisibility() {
			//*
			//* DataGridView_MAIN_LIST_ColumnVisibility
			//*
			if (TabControl_MAIN.SelectedTab == TabPage_EXPLORER || TabControl_MAIN.SelectedTab == TabPage_SETTINGS || TabControl_MAIN.SelectedTab == TabPage_WIZARD) return;
			//
			ApplyColumnsSortingVisibility();
			//
			if (TabControl_MAIN.SelectedTab != TabPage_All_Games) {
				//
				foreach (DataGridViewColumn dv in DataGridView_MAIN_LIST.Columns) {
					//
					if (dv.Index != 2) {
						dv.Visible = false;
					} else {
						dv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						dv.Visible = true;
					}
				}
			} else {
				//
				DataGridView_MAIN_LIST.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
				DataGridView_MAIN_LIST.AllowUserToResizeColumns = true;
				DataGridView_MAIN_LIST.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
				ApplyColumnsSortingVisibility();
			}
		}

		/// <summary>
		/// Runs only on the All Games tab, and only when column 1 holds a gcon file name. The
		/// docked state of each splitter decides what is loaded: the comment reader, the preview
		/// image, the screenshot timer, and the info grid. Any exception ends the update silently.
		/// </summary>
		private void DataGridView_MAIN_LIST_CurrentCellUpdate() {
			//*
			//* DataGridView_MAIN_LIST_CurrentCellUpdate
			//*
			bool MainForm_ReadGconfOnlyWhenLoaded = true;
			//
			try {
				//
				if (!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1()) && TabControl_MAIN.SelectedTab.Name == TabPage_All_Games.Name) {
					//* Load gcon file
					//
					if (!mySplitter2.splitterIsDocked) {
						//
						PreparationToReadFromGconf_CommentReader(false);
						//
					}
					//
					if (!mySplitter1.splitterIsDocked) {
						//
   						if (!mySplitter3.splitterIsDocked) {
							//
   							if (CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots.Checked == MainForm_ReadGconfOnlyWhenLoaded) {
								//
								if (!string.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(12))) {
									//
									try {
										// The local flag is always true, so this branch is taken
										// when cycling screenshots is checked. The image comes
										// from the path in column 12, or falls back to the row's
										// icon.
										PictureBox_MAIN_LIST_Left.Image = DrawBitmapInPreviewPanel(GetPictureFromFile(Get_MAIN_LIST_CurrentCellValueFromColumn(12)));
									} catch {
									}
									//
								} else {
									//
									try {
											PictureBox_MAIN_LIST_Left.Image = SortedIcon_MainList[DataGridView_MAIN_LIST.CurrentCell.RowIndex].ToBitmap();
									} catch {
									}
									//
								}
								//
    							if (GetOSVersionFrom_MAIN_LIST_Column3() == "DOS") {
	   								//* Load screenshot (only, if the game is DOS game). This will start the timer for thumbnail cycle.
									PreparationToReadCapturesDirectory();
									// Only DOS games load their captures and start Timer1 to cycle
									// thumbnails. For other games the timer is stopped.
									Timer1.Start();
									//
								} else {
									Timer1.Stop();
								}
								//
	   						} else {
								//
									Timer1.Stop();
								if (!string.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(12))) {
									//
									try {
										PictureBox_MAIN_LIST_Left.Image = DrawBitmapInPreviewPanel(GetPictureFromFile(Get_MAIN_LIST_CurrentCellValueFromColumn(12)));
									} catch {
									}
									//
								} else {
									//
									try {
										PictureBox_MAIN_LIST_Left.Image = SortedIcon_MainList[DataGridView_MAIN_LIST.CurrentCell.RowIndex].ToBitmap();
									} catch {
									}
									//
								}
								//
	   						}
							//
						} else {
							// When mySplitter3 is docked, no preview is shown, so the timer is
							// stopped.
							Timer1.Stop();
						}
						//
						UpdateCells_DataGridView_MAIN_GameInfo();
						//
					}
					//
				}
				//
			} catch {
			}
		}

		/// <summary>
		/// Disposes the image the preview box is showing and returns bmp unchanged. Call it as the
		/// right-hand side of the assignment to PictureBox_MAIN_LIST_Left.Image, so the disposed
		/// image is replaced at once. The argument is built before the old image is disposed.
		/// </summary>
		public Bitmap DrawBitmapInPreviewPanel(Bitmap bmp) {
			//*
			//* DrawBitmapInPreviewPanel
			//*
			Image tmpImage = PictureBox_MAIN_LIST_Left.Image;
			//
			if (tmpImage != null) {
				//
				tmpImage.Dispose();
			}
			//
			return bmp;
		}

		/// <summary>
		/// Delete removes the selected program from the list. Return sets EnterPressed for
		/// KeyPress, which fires next.
		/// </summary>
		private void DataGridView_MAIN_LIST_KeyEnter_(object sender, KeyEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.KeyDown
			//* DataGridView_MAIN_LIST_KeyDown
			//*
			EnterPressed = false;
			//
			if (e.KeyCode == Keys.Delete) {
				//
				RemoveProgramFromList(true);
				//
			}
			//
			if (e.KeyCode == Keys.Return) {
				EnterPressed = true;
				return;
			}
			//
			EnterPressed = false;
		}

		private void DataGridView_MAIN_LIST_KeyPress(object sender, KeyPressEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.KeyPress
			//* DataGridView_MAIN_LIST_KeyPress
			//*
			if (!EnterPressed) {
				// Non-Enter characters are swallowed, and Enter runs the current program.
				e.Handled = true;
				return;
			}
			//
			PrepareProgramFileToRun();
		}

		/// <summary>
		/// The program runs only on a left double-click over a real cell. Header and outside
		/// positions have a -1 index in mouseLocation.
		/// </summary>
		private void DataGridView_MAIN_LIST_MouseDoubleClick(object sender, MouseEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.MouseDoubleClick
			//* DataGridView_MAIN_LIST_MouseDoubleClick
			//*
			try {
				//
				if (mouseLocation.RowIndex > -1 && mouseLocation.ColumnIndex > -1) {
					//
					if (e.Button == MouseButtons.Left) {
						//
						PrepareProgramFileToRun();
					}
					//
				}
			} catch {
			}
		}

		/// <summary>
		/// Makes the cell under the mouse current for any button, which raises CurrentCellChanged.
		/// This is skipped on the profile tab while multi-edit is checked, so the current row stays
		/// put.
		/// </summary>
		private void DataGridView_MAIN_LIST_MouseRightClick2_MouseUp(object sender, MouseEventArgs e) {
			//*
			//* DataGridView_MAIN_LIST.MouseUp
			//* DataGridView_MAIN_LIST_MouseRightClick2_MouseUp 
			//*
			if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name && CheckBox_MultiEdit.Checked) {
				return;
			}
			//
			try {
				// Requires a non-empty list and a cell position, since indexing the grid at -1 or
				// with no rows would throw.
				if (mouseLocation.RowIndex > -1 && mouseLocation.ColumnIndex > -1 && DataGridView_MAIN_LIST.RowCount > 0) {
					//
					DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[mouseLocation.ColumnIndex, mouseLocation.RowIndex];
					//
				}
			} catch {
			}
			//
		}
  
#endregion


#endregion
}

}
