/*
 * Drives the multi-edit category tree, where the code toggles nodes itself and the tree never
 * keeps a native selection. MouseUp stores the node under the pointer in CompareNode. BeforeSelect
 * cancels every selection and toggles a node only when it matches CompareNode. NodeMouseClick
 * flips a node, then recomputes its parent and grandparent as unchecked, checked or mixed through
 * image indexes 3, 2 and 1, and may refresh the game list selection. The remember path resets the
 * Remember_ fields with ClearCategories and then walks the tree deepest-first; the apply path
 * walks it in the same order without resetting.
 */
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Every branch sets e.Cancel, so no node ever becomes the selected node. The middle branch
        /// is the only one that toggles, and only for the node MouseUp last stored in CompareNode.
        /// While CompareNode is the ProfileSetup node, nothing is toggled here, which leaves that
        /// node to MouseUp.
        /// </summary>
        private void TreeView_MultiEditCategories_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (CompareNode != null && CompareNode.Name == "Node_MULTIEDIT_ProfileSetup")
            {
                e.Cancel = true;
            }
            else if (e.Node == CompareNode)
            {
                TreeView_MultiEditCategories_NodeMouseClick(e.Node);
                e.Cancel = true;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Hands the changed node first to the profile setup tab update and then to the picture box
        /// update, in that order.
        /// </summary>
        private void TreeView_MultiEditCategories_CheckedChanged(object sender, TreeViewEventArgs e)
        {
            Update_TabControl_PROFILE_ProfileSetup_AfterCheckedChanged_TreeView_MultiEditCategories(e.Node);
            Update_PictureBoxesCheckedMultiEditCategories(e.Node);
        }

        /// <summary>
        /// Puts the remembered settings back to fixed starting values before a remember pass. Most
        /// strings become empty and most flags false, while each volume pair starts at 100 on both
        /// sides.
        /// </summary>
        private void TreeView_MultiEditCategories_ClearCategories()
        {
            Remember_Genre = string.Empty;
            Remember_Developer = string.Empty;
            Remember_Publisher = string.Empty;
            Remember_WWW = string.Empty;
            Remember_Comment = string.Empty;
            // Uses the year control's Minimum rather than zero, so the reset value stays inside
            // that control's range.
            Remember_Year = (ushort)NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum;
            Remember_GameLocation = string.Empty;
            Remember_Gamelanguage = string.Empty;
            Remember_Favorite = false;
            Remember_Rating = string.Empty;
            Remember_DosCompatibility = string.Empty;
            Remember_WinCompatibility = string.Empty;
            Remember_WinCompatibilityCompatibility256Colors = false;
            Remember_WinCompatibilityCompatibilityRunIn640X480 = false;
            Remember_WinCompatibilityCompatibilityDisableVisualThemes = false;
            Remember_WinCompatibilityCompatibilityTurnOffAdvancedTextServices = false;
            Remember_GamePicture = string.Empty;
            Remember_fullresolution = string.Empty;
            Remember_windowresolution = string.Empty;
            Remember_aspect = false;
            Remember_output = string.Empty;
            Remember_fullscreen = false;
            Remember_fulldouble = false;
            Remember_frameskip = string.Empty;
            Remember_machine = string.Empty;
            Remember_scaler = string.Empty;
            Remember_memsize = string.Empty;
            Remember_xms = false;
            Remember_ems = false;
            Remember_umb = false;
            Remember_loadfix_Checked = false;
            Remember_loadfix = 0;
            Remember_dos32a = false;
            Remember_core = 0;
            Remember_cycles = string.Empty;
            // Set to null rather than to a default choice, as are the four serverOrClient_Checked
            // fields below.
            Remember_cycles_mode = null;
            Remember_cycles_AdvancedSetup = false;
            Remember_cycles_PMStartPercentMAX = 80;
            Remember_cycles_RMStartCycles = "3500";
            Remember_cycleup = 500;
            Remember_cycledown = 20;
            Remember_keyboardlayout = string.Empty;
            Remember_usescancodes = false;
            Remember_mapperfile = string.Empty;
            Remember_keyb_Checked = false;
            Remember_keyb = string.Empty;
            Remember_nosound = false;
            Remember_blocksize = string.Empty;
            Remember_prebuffer = string.Empty;
            Remember_rate = string.Empty;
            Remember_volumeMASTER_left = 100;
            Remember_volumeMASTER_right = 100;
            Remember_volumeSB_TANDY_left = 100;
            Remember_volumeSB_TANDY_right = 100;
            Remember_volumeGUS_left = 100;
            Remember_volumeGUS_right = 100;
            Remember_volumeSPEAKER_left = 100;
            Remember_volumeSPEAKER_right = 100;
            Remember_volumeDISNEY_left = 100;
            Remember_volumeDISNEY_right = 100;
            Remember_volumeMPU401_left = 100;
            Remember_volumeMPU401_right = 100;
            Remember_volumeCDAUDIO_left = 100;
            Remember_volumeCDAUDIO_right = 100;
            Remember_sbtypeNONE = false;
            Remember_mixer = true;
            Remember_sbtype = string.Empty;
            Remember_sbbase = string.Empty;
            Remember_irq = string.Empty;
            Remember_dma = string.Empty;
            Remember_hdma = string.Empty;
            Remember_oplmode = string.Empty;
            Remember_oplemu = string.Empty;
            Remember_oplrate = string.Empty;
            Remember_gus = true;
            Remember_gusrate = string.Empty;
            Remember_gusbase = string.Empty;
            Remember_gusirq = string.Empty;
            Remember_gusdma = string.Empty;
            Remember_ultradir = string.Empty;
            Remember_pcspeaker = true;
            Remember_pcrate = string.Empty;
            Remember_tandy = true;
            Remember_tandy_AUTO = true;
            Remember_tandyrate = string.Empty;
            Remember_disney = true;
            Remember_mpu401NONE = false;
            Remember_mpu401 = string.Empty;
            Remember_device = string.Empty;
            Remember_config = string.Empty;
            Remember_joysticktype_NONE = false;
            Remember_joysticktype = string.Empty;
            Remember_timed = false;
            Remember_autofire = false;
            Remember_swap34 = false;
            Remember_buttonwrap = false;
            Remember_serial1Disabled = false;
            Remember_serial1 = string.Empty;
            Remember_serial1_irq = string.Empty;
            Remember_serial1_modem_listentoconnections = false;
            Remember_serial1_modem_listenport = 5000;
            Remember_serial1_nullmodem_port = 23;
            Remember_serial1_nullmodem_serverOrClient_Checked = null;
            Remember_serial1_nullmodem_server = string.Empty;
            Remember_serial1_nullmodem_RXdelay = 100;
            Remember_serial1_nullmodem_TXdelay = 12;
            Remember_serial1_nullmodem_transparent = false;
            Remember_serial1_nullmodem_telnet = false;
            Remember_serial1_nullmodem_usedtr = false;
            Remember_serial1_nullmodem_inhsocket = false;
            Remember_serial1_directserial_realport = string.Empty;
            Remember_serial1_directserial_RXdelay = 100;
            Remember_Serial2Disabled = false;
            Remember_Serial2 = string.Empty;
            Remember_Serial2_irq = string.Empty;
            Remember_Serial2_modem_listentoconnections = false;
            Remember_Serial2_modem_listenport = 5000;
            Remember_Serial2_nullmodem_port = 23;
            Remember_serial2_nullmodem_serverOrClient_Checked = null;
            Remember_Serial2_nullmodem_server = string.Empty;
            Remember_Serial2_nullmodem_RXdelay = 100;
            Remember_Serial2_nullmodem_TXdelay = 12;
            Remember_Serial2_nullmodem_transparent = false;
            Remember_Serial2_nullmodem_telnet = false;
            Remember_Serial2_nullmodem_usedtr = false;
            Remember_Serial2_nullmodem_inhsocket = false;
            Remember_Serial2_directserial_realport = string.Empty;
            Remember_Serial2_directserial_RXdelay = 100;
            Remember_Serial3Disabled = false;
            Remember_Serial3 = string.Empty;
            Remember_Serial3_irq = string.Empty;
            Remember_Serial3_modem_listentoconnections = false;
            Remember_Serial3_modem_listenport = 5000;
            Remember_Serial3_nullmodem_port = 23;
            Remember_serial3_nullmodem_serverOrClient_Checked = null;
            Remember_Serial3_nullmodem_server = string.Empty;
            Remember_Serial3_nullmodem_RXdelay = 100;
            Remember_Serial3_nullmodem_TXdelay = 12;
            Remember_Serial3_nullmodem_transparent = false;
            Remember_Serial3_nullmodem_telnet = false;
            Remember_Serial3_nullmodem_usedtr = false;
            Remember_Serial3_nullmodem_inhsocket = false;
            Remember_Serial3_directserial_realport = string.Empty;
            Remember_Serial3_directserial_RXdelay = 100;
            Remember_Serial4Disabled = false;
            Remember_Serial4 = string.Empty;
            Remember_Serial4_irq = string.Empty;
            Remember_Serial4_modem_listentoconnections = false;
            Remember_Serial4_modem_listenport = 5000;
            Remember_Serial4_nullmodem_port = 23;
            Remember_serial4_nullmodem_serverOrClient_Checked = null;
            Remember_Serial4_nullmodem_server = string.Empty;
            Remember_Serial4_nullmodem_RXdelay = 100;
            Remember_Serial4_nullmodem_TXdelay = 12;
            Remember_Serial4_nullmodem_transparent = false;
            Remember_Serial4_nullmodem_telnet = false;
            Remember_Serial4_nullmodem_usedtr = false;
            Remember_Serial4_nullmodem_inhsocket = false;
            Remember_Serial4_directserial_realport = string.Empty;
            Remember_Serial4_directserial_RXdelay = 100;
            Remember_ipx = false;
            Remember_ipxNET = false;
            Remember_ipxNETClientAddress = string.Empty;
            Remember_ipxNETCLIENTSelected = false;
            Remember_ipxNETSERVERSelected = true;
            Remember_ipxNETPORT = 213;
            Remember_autolock = true;
            Remember_sensitivity = 100;
            // Read from the current value of the max sensitivity control, so this reset keeps what
            // that control shows instead of a constant.
            Remember_sensitivityMAX = (ushort)NumericUpDown_PROFILE_SDL_max_sensitivity.Value;
            Remember_closeOnExit = true;
            Remember_closeOnExit_WaitForAKeyPress = false;
            Remember_showConsoleWindow = true;
            Remember_waitonerror = true;
            Remember_priorityACTIVE = 3;
            Remember_priorityMINIMIZED = 0;
            Remember_language = string.Empty;
            Remember_captures = string.Empty;
            // A one-element array whose only entry is null, not an empty array. Code reading it
            // sees Length 1.
            Remember_mount = new ListViewItem[1];
            Remember_Autoexec_DOSVariables = string.Empty;
            Remember_Autoexec = string.Empty;
            Remember_Autoexec_Finally = string.Empty;            
        }

        /// <summary>
        /// Calls ApplyCategories on the first three levels of the tree, children before parents:
        /// each grandchild, then its level-1 parent, then the top node. Nodes below level 2 are not
        /// visited.
        /// </summary>
        private void TreeView_MultiEditCategories_GetNodesAndApplyCheckedSavingCategories()
        {
            foreach (TreeNode TreeNodes_TopNode in TreeView_MultiEditCategories.Nodes)
            {
                foreach (TreeNode TreeNodes_SubNode in TreeNodes_TopNode.Nodes)
                {
                    foreach (TreeNode TreeNodes_SubNode2 in TreeNodes_SubNode.Nodes)
                    {
                        TreeView_MultiEditCategories_ApplyCategories(TreeNodes_SubNode2);
                    }
                    TreeView_MultiEditCategories_ApplyCategories(TreeNodes_SubNode);
                }
                TreeView_MultiEditCategories_ApplyCategories(TreeNodes_TopNode);
            }
        }

        /// <summary>
        /// Clears Checked on the first three levels in the same deepest-first order. ImageIndex is
        /// left as it was.
        /// </summary>
        private void TreeView_MultiEditCategories_UncheckAllNodes()
        {
            foreach (TreeNode TreeNodes_TopNode in TreeView_MultiEditCategories.Nodes)
            {
                foreach (TreeNode TreeNodes_SubNode in TreeNodes_TopNode.Nodes)
                {
                    foreach (TreeNode TreeNodes_SubNode2 in TreeNodes_SubNode.Nodes)
                    {
                        TreeNodes_SubNode2.Checked = false;
                    }
                    TreeNodes_SubNode.Checked = false;
                }
                TreeNodes_TopNode.Checked = false;
            }
        }

        /// <summary>
        /// Resetting first means a field that no visited node's RememberCategories call sets keeps
        /// the ClearCategories default, not a value from an earlier pass.
        /// </summary>
        private void TreeView_MultiEditCategories_GetNodesAndRememberCheckedSavingCategories()
        {
            TreeView_MultiEditCategories_ClearCategories();
            // The same three-level, deepest-first walk as the apply path, so each node is
            // remembered after its children.
            foreach (TreeNode TreeNodes_TopNode in TreeView_MultiEditCategories.Nodes)
            {
                foreach (TreeNode TreeNodes_SubNode in TreeNodes_TopNode.Nodes)
                {
                    foreach (TreeNode TreeNodes_SubNode2 in TreeNodes_SubNode.Nodes)
                    {
                        TreeView_MultiEditCategories_RememberCategories(TreeNodes_SubNode2);
                    }
                    TreeView_MultiEditCategories_RememberCategories(TreeNodes_SubNode);
                }
                TreeView_MultiEditCategories_RememberCategories(TreeNodes_TopNode);
            }
        }

        /// <summary>
        /// Records the node under the pointer even when there is none. BeforeSelect then compares
        /// against this value.
        /// </summary>
        private void TreeView_MultiEditCategories_MouseUp(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null over empty space. The Name access below then throws, and the
            // empty catch ends the handler with CompareNode left null.
            CompareNode = TreeView_MultiEditCategories.GetNodeAt(e.X, e.Y);
            try
            {
                // Only the ProfileSetup node is toggled from here, and only for clicks more than
                // 25 pixels from the tree's left edge. Clicks at x 25 or less do nothing in this
                // handler.
                if (CompareNode.Name == "Node_MULTIEDIT_ProfileSetup" && e.X > 25)
                {
                    TreeView_MultiEditCategories_NodeMouseClick(CompareNode);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles one node, then recomputes the icon and Checked state of up to two ancestors.
        /// Image 3 means unchecked, 2 means checked, and 1 means a checked node with at least one
        /// unchecked or mixed child.
        /// </summary>
        private void TreeView_MultiEditCategories_NodeMouseClick(TreeNode ClickedNode)
        {
            bool bCheckedParentNode = false;

            // The parent's state is captured before anything changes, for level-2 nodes only. The
            // refresh switch at the end compares against it.
            if (ClickedNode.Level == 2)
            {
                bCheckedParentNode = ClickedNode.Parent.Checked;
            }

            // Suspends redrawing so the several icon and check changes below appear at once.
            // EndUpdate at the end of the method resumes it.
            TreeView_MultiEditCategories.BeginUpdate();
            // The clicked node always ends with image 2 or 3, never 1, and
            // CheckOrUncheckAllChildNodes receives the same new state.
            if (ClickedNode.Checked)
            {
                ClickedNode.ImageIndex = 3;
                ClickedNode.SelectedImageIndex = 3;
                ClickedNode.Checked = false;
                CheckOrUncheckAllChildNodes(ClickedNode, false);
            }
            else
            {
                ClickedNode.ImageIndex = 2;
                ClickedNode.SelectedImageIndex = 2;
                ClickedNode.Checked = true;
                CheckOrUncheckAllChildNodes(ClickedNode, true);
            }

            // The parent becomes unchecked with image 3 when HasCheckedChildNodes finds no checked
            // child. Otherwise it is checked with image 2, then downgraded to 1 below if the scan
            // finds a gap.
            TreeNode temp = null;
            if (ClickedNode.Parent != null)
            {
                temp = ClickedNode.Parent;
                if (!HasCheckedChildNodes(temp))
                {
                    temp.ImageIndex = 3;
                    temp.SelectedImageIndex = 3;
                    temp.Checked = false;
                }
                else
                {
                    temp.ImageIndex = 2;
                    temp.SelectedImageIndex = 2;
                    temp.Checked = true;
                    foreach (TreeNode TreeNodes_SubNode in temp.Nodes)
                    {
                        // Example: a parent has three children and two are checked. Clicking the
                        // third checks it, the scan finds no unchecked child and no image 1, and
                        // the parent stays at 2. Unchecking one instead makes the scan stop at it,
                        // giving the parent image 1 and a picture box update.
                        if (TreeNodes_SubNode.Checked == false || TreeNodes_SubNode.ImageIndex == 1)
                        {
                            temp.ImageIndex = 1;
                            temp.SelectedImageIndex = 1;
                            Update_PictureBoxesCheckedMultiEditCategories(temp);
                            break;
                        }
                    }
                }

                // The grandparent is recomputed after the parent. Its scan reads the image just
                // set on temp, so a mixed parent marks the grandparent mixed too. Reversing these
                // two blocks would lose that.
                if (temp.Parent != null)
                {
                    if (!HasCheckedChildNodes(temp.Parent))
                    {
                        temp.Parent.ImageIndex = 3;
                        temp.Parent.SelectedImageIndex = 3;
                        temp.Parent.Checked = false;
                    }
                    else
                    {
                        temp.Parent.Checked = true;
                        temp.Parent.ImageIndex = 2;
                        temp.Parent.SelectedImageIndex = 2;
                        foreach (TreeNode TreeNodes_SubNode in temp.Parent.Nodes)
                        {
                            // The picture box update runs only for an ancestor that ends mixed,
                            // not for one that ends fully checked or unchecked.
                            if (TreeNodes_SubNode.ImageIndex == 1 || TreeNodes_SubNode.Checked == false)
                            {
                                temp.Parent.ImageIndex = 1;
                                temp.Parent.SelectedImageIndex = 1;
                                Update_PictureBoxesCheckedMultiEditCategories(temp.Parent);
                                break;
                            }
                        }
                    }
                }
            }

            // Refreshes the game list selection only in multi-edit mode and only after a node was
            // checked, never after an unchecking. Levels 0 and 1 always refresh.
            if (CheckBox_MultiEdit.Checked == true && ClickedNode.Checked == true)
            {
                switch (ClickedNode.Level)
                {
                    case 0:
                        DataGridView_PROFILE_RIGHT_SPLITTOP_GameList_SelectionChanged2();
                        break;
                    case 1:
                        DataGridView_PROFILE_RIGHT_SPLITTOP_GameList_SelectionChanged2();
                        break;
                    case 2:
                        // A level-2 node refreshes only when its click turned the parent from
                        // unchecked to checked. Example: all siblings are unchecked and one is
                        // clicked. The parent becomes checked while bCheckedParentNode is false,
                        // so the refresh runs. If a sibling was already checked, the parent was
                        // checked before and nothing refreshes. Nodes deeper than level 2 match no
                        // case.
                        if (ClickedNode.Parent.Checked == true && bCheckedParentNode == false)
                        {
                            DataGridView_PROFILE_RIGHT_SPLITTOP_GameList_SelectionChanged2();
                        }
                        break;
                }
            }
            TreeView_MultiEditCategories.EndUpdate();
        }
    }
}
