/*
 * A form is coloured by walking its control tree recursively. Each element gets the colours chosen
 * for its kind, and then its context menu and child controls are visited the same way. Tool strips
 * recurse into their items, and items recurse into sub-menus that already exist. The colours come
 * from the form's colour fields. Picking an entry in the Themes list passes that theme's file to
 * applyTheme.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        #region Theme
        /// <summary>
        /// Colours the form (null: the main form) and everything on it with the loaded theme.
        /// </summary>
        public void applySelectedTheme(Form form)
        {
            applySelectedThemeTo(form ?? this);
            // Context menus that no control carries are reached through the main form's components.
            if (form == null && components != null)
                foreach (object component in components.Components)
                    if (component is ContextMenuStrip)
                        applySelectedThemeTo(component);
        }

        private void applySelectedThemeTo(object element)
        {
            // This is null for tool strip items, which are not controls. Any such element must
            // match a case above default, because the default branch uses control.
            Control control = element as Control;
            switch (element)
            {
                // The program's own buttons are styled by CustomizeButton instead of taking plain
                // colours. Their children are still walked below.
                case myButton button:
                    CustomizeButton(ref button);
                    break;
                case DataGridView grid:
                    grid.BackgroundColor = windowColor;
                    grid.GridColor = gridColor;
                    grid.DefaultCellStyle.BackColor = windowColor;
                    grid.DefaultCellStyle.ForeColor = windowTextColor;
                    grid.DefaultCellStyle.SelectionBackColor = selectionColor;
                    grid.DefaultCellStyle.SelectionForeColor = selectionForeColor;
                    grid.ColumnHeadersDefaultCellStyle.BackColor = backColor;
                    grid.ColumnHeadersDefaultCellStyle.ForeColor = foreColor;
                    grid.RowHeadersDefaultCellStyle.BackColor = backColor;
                    grid.RowHeadersDefaultCellStyle.ForeColor = foreColor;
                    break;
                // Input and list controls take the window colours rather than the form's back
                // colour.
                case TextBoxBase _:
                case ListBox _:
                case ListView _:
                case TreeView _:
                case ComboBox _:
                case UpDownBase _:
                    control.BackColor = windowColor;
                    control.ForeColor = windowTextColor;
                    break;
                case Label _:
                case CheckBox _:
                case RadioButton _:
                    control.ForeColor = labelColor;
                    break;
                // Pictures keep their own colours, but their children are still visited.
                case PictureBox _:
                    break;
                // Menus and context menus land here too, since they derive from ToolStrip. Their
                // items are not in Controls, so they are walked here.
                case ToolStrip toolStrip:
                    toolStrip.BackColor = menuColor;
                    toolStrip.ForeColor = menuTextColor;
                    foreach (ToolStripItem item in toolStrip.Items)
                        applySelectedThemeTo(item);
                    break;
                case ToolStripItem item:
                    item.BackColor = menuColor;
                    item.ForeColor = menuTextColor;
                    // Asking for DropDown would create one, so only existing sub-menus are coloured.
                    if (item is ToolStripDropDownItem dropDownItem && dropDownItem.HasDropDownItems)
                        applySelectedThemeTo(dropDownItem.DropDown);
                    break;
                default:
                    control.BackColor = backColor;
                    control.ForeColor = foreColor;
                    break;
            }
            // Whatever case matched, a control then has its context menu and every child coloured.
            if (control != null)
            {
                if (control.ContextMenuStrip != null)
                    applySelectedThemeTo(control.ContextMenuStrip);
                foreach (Control child in control.Controls)
                    applySelectedThemeTo(child);
            }
        }

        /// <summary>
        /// The list shows theme names without an extension. "Dark" opens themesDirectory\Dark.ini.
        /// </summary>
        private void listBox_OPTIONS_Themes_Click(object sender, EventArgs e)
        {
            applyTheme(themesDirectory + "\\" + (string)listBox_OPTIONS_Themes.SelectedItem + ".ini");
        }
        #endregion Theme
    }
}
