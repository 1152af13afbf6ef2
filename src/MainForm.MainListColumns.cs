using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Gives a main-list column a new display index as .NET does: the columns between its old
        /// and new place move one step aside. Mono's DataGridView only sorts the columns by their
        /// display index, so the column and the one that held the index tie and come out in either
        /// order; there every column is sent in turn to the end, past the last index, in the new order.
        /// </summary>
        private void SetColumnDisplayIndex(DataGridViewColumn column, int displayIndex)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                column.DisplayIndex = displayIndex;
                return;
            }

            List<DataGridViewColumn> columns = DataGridView_MAIN_LIST.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            columns.Remove(column);
            columns.Insert(displayIndex, column);
            foreach (DataGridViewColumn c in columns)
            {
                c.DisplayIndex = columns.Count;
            }
        }
    }
}
