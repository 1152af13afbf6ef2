/*
 * Fills the game-info grid, one combo-box cell per row in column 0, with values from the main
 * list. Rows 0 and 1 take the profile name and OS version from their getters; rows 2 to 11 take
 * main-list columns 21, 15, 14, 20, 17, 18, 19, 22, 16 and 10 in that order. Every row follows the
 * same steps: fetch the value, turn null into empty, add it to the cell's Items if missing, then
 * select that item as the Value. Each row sits in its own try block, so an exception in one row
 * leaves that cell unchanged while the remaining rows still update. This method only adds items
 * and never removes them.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        private void UpdateCells_DataGridView_MAIN_GameInfo()
        {
            // Variables
            DataGridViewComboBoxCell DataGridViewCell1 = null;
            // ComboValue is reused by every row; each block overwrites it before reading it.
            string ComboValue = null;

            // The cast throws if the grid has no row 0 or its cell 0 is not a combo-box cell; the
            // outer catch then skips this row only.
            try
            {
                // Item 0
                // ComboBox composed from strings and other components - profile name
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[0].Cells[0];
                ComboValue = GetProfileNameFrom_MAIN_LIST_Column2();
                // A null from the getter becomes an empty string, so an empty entry can be listed
                // and selected instead of a null Value.
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                // A DataGridViewComboBoxCell reports a data error when its Value is not among its
                // Items, so an unlisted value is added first; string comparison here is
                // case-sensitive, so "DOS" and "dos" become two separate items.
                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    // IndexOf returns the first equal item, so the Value becomes the stored item
                    // equal to ComboValue; if the assignment throws, the inner catch leaves the
                    // old Value in place.
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            // Row 1 repeats the row 0 steps, using the OS version getter as its source.
            try
            {
                // Item 1
                // ComboBox composed from strings and other components - operating system version
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[1].Cells[0];
                ComboValue = GetOSVersionFrom_MAIN_LIST_Column3();
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 2
                // ComboBox composed from strings and other components - web site
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[2].Cells[0];
                // From row 2 on, the value comes from a main-list column given by number, so these
                // pairs must follow the main grid's column layout; for example, row 2 reads column
                // 21 and row 4 reads column 14.
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(21);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 3
                // ComboBox composed from strings and other components - genre
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[3].Cells[0];
                // Row 3 reads column 15, one step below row 4's column 14, so grid row order does
                // not follow column order.
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(15);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 4
                // ComboBox composed from strings and other components - year
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[4].Cells[0];
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(14);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 5
                // ComboBox composed from strings and other components - favorite game
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[5].Cells[0];
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(20);
                // The favorite value is reduced to one of two translated strings: "1", any casing
                // of "true", or text already equal to string 20 gives string 20; anything else,
                // including an empty cell or "0", gives string 19.
                if (ComboValue == "1" | Strings.LCase(ComboValue) == "true" | ComboValue == StringToBeTranslated[20])
                {
                    ComboValue = StringToBeTranslated[20];
                }
                else
                {
                    ComboValue = StringToBeTranslated[19];
                }

                // After the reduction above, ComboValue is one of the two translated strings, so
                // this check only changes it if the chosen string is null.
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                // Because the row holds only a translated string, an item is added here only when
                // that exact string is not yet listed.
                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 6
                // ComboBox composed from strings and other components - rating
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[6].Cells[0];
                // Rows 6, 7 and 8 read columns 17, 18 and 19 in turn, using the same steps as row
                // 0.
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(17);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 7
                // ComboBox composed from strings and other components - developer
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[7].Cells[0];
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(18);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 8
                // ComboBox composed from strings and other components - publisher
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[8].Cells[0];
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(19);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 9
                // ComboBox composed from strings and other components - game location
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[9].Cells[0];
                // Row 9 reads column 22 while row 10 reads column 16, another place where grid
                // rows and main-list columns do not follow the same order.
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(22);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 10
                // ComboBox composed from strings and other components - language
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[10].Cells[0];
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(16);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }

            try
            {
                // Item 11
                // ComboBox composed from strings and other components - game path
                DataGridViewCell1 = (DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[11].Cells[0];
                // Row 11 is the last one filled, so the grid needs at least 12 rows; with fewer,
                // the cast for each missing row throws and that row is skipped.
                ComboValue = Get_MAIN_LIST_CurrentCellValueFromColumn(10);
                if (string.IsNullOrEmpty(ComboValue))
                {
                    ComboValue = string.Empty;
                }

                if (!DataGridViewCell1.Items.Contains(ComboValue))
                {
                    DataGridViewCell1.Items.Add(ComboValue);
                }

                try
                {
                    DataGridViewCell1.Value = DataGridViewCell1.Items[DataGridViewCell1.Items.IndexOf(ComboValue)];
                }
                catch
                {
                }
            }
            catch
            {
            }
        }
    }
}
