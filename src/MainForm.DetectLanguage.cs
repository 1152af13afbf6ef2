/*
 * Applies a translation file chosen from the detected language code and selects the matching entry
 * in the language list box. It also has a helper that sets a tree node's text by key, searching
 * the top level and up to three levels below it.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        public static MainForm module_TranslationRef
        {
            get { return MainFormRef; }
        }

        private void applyTreeViewText(TreeView TempTreeView, string TempNodeName, string TempString)
        {
            try
            {
                // When the key is missing, IndexOfKey returns -1 and the indexer throws; the empty
                // catch swallows that, and the nested search below still runs either way.
                TempTreeView.Nodes[TempTreeView.Nodes.IndexOfKey(TempNodeName)].Text = TempString;
            }
            catch
            {
            }

            foreach (TreeNode TempTreeNode1 in TempTreeView.Nodes)
            {
                if (TempTreeNode1.Nodes.IndexOfKey(TempNodeName) > -1)
                {
                    TempTreeNode1.Nodes[TempTreeNode1.Nodes.IndexOfKey(TempNodeName)].Text = TempString;
                    // A match among a top-level node's children ends the whole method.
                    return;
                }
                else
                {
                    foreach (TreeNode TempTreeNode2 in TempTreeNode1.Nodes)
                    {
                        if (TempTreeNode2.Nodes.IndexOfKey(TempNodeName) > -1)
                        {
                            TempTreeNode2.Nodes[TempTreeNode2.Nodes.IndexOfKey(TempNodeName)].Text = TempString;
                            // This break only leaves the loop over the current top-level node's
                            // children, so the search goes on with the next top-level node.
                            break;
                        }

                        foreach (TreeNode TempTreeNode3 in TempTreeNode2.Nodes)
                        {
                            if (TempTreeNode3.Nodes.IndexOfKey(TempNodeName) > -1)
                            {
                                TempTreeNode3.Nodes[TempTreeNode3.Nodes.IndexOfKey(TempNodeName)].Text = TempString;
                                // Leaves only the innermost loop.
                                break;
                            }
                        }
                    }
                }
            }
        }

        public void DetectLanguage()
        {
            string TempSelectedLanguage = "English";
            // Case-insensitive prefix match, so "de-AT" selects German; any other value falls
            // through to English.
            if (DetectedLanguage.ToLower().StartsWith("sk"))
            {
                ApplyTranslation(LanguagesDirectory + "\\Slovak.ini");
                TempSelectedLanguage = "Slovak";
            }
            else if (DetectedLanguage.ToLower().StartsWith("de"))
            {
                ApplyTranslation(LanguagesDirectory + "\\German.ini");
                TempSelectedLanguage = "German";
            }
            else
            {
                ApplyTranslation(LanguagesDirectory + "\\English.ini");
            }
            // Selection is by item text, so it must equal an entry in the list box.
            ListBox_OPTIONS_Languages.SelectedItem = TempSelectedLanguage;
        }
    }
}
