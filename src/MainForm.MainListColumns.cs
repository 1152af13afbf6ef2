using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        private readonly Dictionary<DataGridViewColumn, int> ColumnsPlaced = new Dictionary<DataGridViewColumn, int>();

        /// <summary>
        /// Places a main-list column: the placed columns come first, in the order of the display
        /// indexes they were given, so the saved indexes give back the saved order in whatever
        /// order they are read. Mono's DataGridView does not move the other columns aside when a
        /// display index is set (two columns then share it and come out in either order), so there
        /// each column is sent in turn past the last index.
        /// </summary>
        private void SetColumnDisplayIndex(DataGridViewColumn column, int displayIndex)
        {
            ColumnsPlaced[column] = displayIndex;
            List<DataGridViewColumn> columns = ColumnsPlaced.OrderBy(c => c.Value).Select(c => c.Key).ToList();
            columns.AddRange(DataGridView_MAIN_LIST.Columns.Cast<DataGridViewColumn>().Except(columns).OrderBy(c => c.DisplayIndex));
            bool mono = Type.GetType("Mono.Runtime") != null;
            for (int i = 0; i < columns.Count; i++)
            {
                columns[i].DisplayIndex = mono ? columns.Count : i;
            }
        }
    }
}
