/*
 * Shows one detail panel of the options page for the tree node just selected. Every panel that is
 * visible is hidden first, then the node's Name picks the one panel to show. The templates and
 * main-list panels also reload their contents each time their node is chosen; the other panels are
 * only made visible.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// The switch keys on the node's Name, not on its displayed Text, so changing a node's
        /// label does not change which panel it opens.
        /// </summary>
        private void TreeView_OPTIONS_OptionCategories_AfterSelect(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Hide all other details panel
            if (Panel_OPTIONS_Information.Visible)
            {
                Panel_OPTIONS_Information.Visible = false;
            }

            if (Panel_OPTIONS_Variables.Visible)
            {
                Panel_OPTIONS_Variables.Visible = false;
            }

            if (Panel_OPTIONS_ApplicationPaths.Visible)
            {
                Panel_OPTIONS_ApplicationPaths.Visible = false;
            }

            if (Panel_OPTIONS_ReadmeViewer.Visible)
            {
                Panel_OPTIONS_ReadmeViewer.Visible = false;
            }

            if (Panel_OPTIONS_AdvancedOptions.Visible)
            {
                Panel_OPTIONS_AdvancedOptions.Visible = false;
            }

            if (Panel_OPTIONS_Templates.Visible)
            {
                Panel_OPTIONS_Templates.Visible = false;
            }

            if (Panel_OPTIONS_MainList.Visible)
            {
                Panel_OPTIONS_MainList.Visible = false;
            }

            if (Panel_OPTIONS_Languages.Visible)
            {
                Panel_OPTIONS_Languages.Visible = false;
            }

            if (Panel_OPTIONS_Themes.Visible)
            {
                Panel_OPTIONS_Themes.Visible = false;
            }

            // A Name that matches no case leaves every panel hidden, because the hiding above has
            // already run.
            string TreeNode = e.Node.Name;

            switch (TreeNode)
            {
                case "Node_OPTIONS_Themes":
                    // Show current details panel
                    Panel_OPTIONS_Themes.Visible = true;
                    break;
                case "Node_OPTIONS_Templates":
                    // Show current details panel
                    Panel_OPTIONS_Templates.Visible = true;

                    // Update Templates
                    Options_LoadTemplatesToWindow();
                    break;
                case "Node_OPTIONS_Languages":
                    // Show current details panel
                    Panel_OPTIONS_Languages.Visible = true;

                    break;
                case "Node_OPTIONS_Variables":
                    // Show current details panel
                    Panel_OPTIONS_Variables.Visible = true;
                    break;
                case "Node_OPTIONS_MainList":
                    // Show current details panel
                    Panel_OPTIONS_MainList.Visible = true;
                    // The column settings are copied from the main grid on each visit, so edits
                    // made to the grid's columns since the last visit show up here.
                    LoadColumns_FromDataGridViewMainList_ToOptionsMainList();
                    break;
                case "Node_OPTIONS_AdvancedOptions":
                    // Show current details panel
                    Panel_OPTIONS_AdvancedOptions.Visible = true;
                    break;
                case "Node_OPTIONS_ApplicationPaths":
                    // Show current details panel
                    Panel_OPTIONS_ApplicationPaths.Visible = true;
                    break;
                case "Node_OPTIONS_ReadmeViewer":
                    // Show current details panel
                    Panel_OPTIONS_ReadmeViewer.Visible = true;
                    break;
                case "Node_OPTIONS_Information":
                    // Show current details panel
                    Panel_OPTIONS_Information.Visible = true;
                    break;
            }
        }
    }
}
