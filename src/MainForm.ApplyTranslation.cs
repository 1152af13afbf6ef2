using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        #region Translation
        /// <summary>
        /// Sets the English texts, then the texts of the language file: one "key=text" a line, a
        /// line break written as \r\n. A key names a control of this form (a combo box takes its
        /// items split at "|"), "TreeViewName.NodeKey", "DialogClass" or "DialogClass.ControlName"
        /// (the dialog ResetTranslation has just built), or "String_N" for StringToBeTranslated[N].
        /// </summary>
        private void ApplyTranslation(string languageIni)
        {
            ResetTranslation();
            if (!File.Exists(languageIni)) return;

            const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            WizardIsRestoringLayout = true;
            foreach (string line in File.ReadAllLines(languageIni))
            {
                int equals = line.IndexOf('=');
                if (equals < 1) continue;
                string[] names = line.Substring(0, equals).Split('.');
                string text = line.Substring(equals + 1).Replace("\\r\\n", "\r\n");

                if (names[0].StartsWith("String_"))
                {
                    StringToBeTranslated[Convert.ToInt32(names[0].Substring(7))] = text;
                    continue;
                }
                object target = GetType().GetField(names[0], fields)?.GetValue(this);
                if (target == null)
                {
                    Type dialog = GetType().Assembly.GetType("ValviLix." + names[0]);
                    if (dialog == null) continue;
                    target = dialog.GetProperties(BindingFlags.Public | BindingFlags.Static).First(property => property.PropertyType == dialog).GetValue(null);
                }
                if (names.Length > 1)
                {
                    if (target is TreeView)
                    {
                        applyTreeViewText((TreeView)target, names[1], text);
                        continue;
                    }
                    target = target.GetType().GetField(names[1], fields)?.GetValue(target);
                }
                switch (target)
                {
                    case ComboBox comboBox:
                        string[] items = text.Split('|');
                        if (comboBox.DataSource != null)
                        {
                            comboBox.DataSource = items;
                        }
                        else
                        {
                            comboBox.Items.Clear();
                            comboBox.Items.AddRange(items);
                        }
                        break;
                    case ToolTip toolTip:
                        toolTip.ToolTipTitle = text;
                        break;
                    case null:
                        break;
                    default:
                        target.GetType().GetProperty("Text").SetValue(target, text);
                        break;
                }
            }
            WizardIsRestoringLayout = false;
            ProcessesAfterTranslating();
        }

        private void ListBox_OPTIONS_Languages_Click(object sender, EventArgs e)
        {
            ApplyTranslation(LanguagesDirectory + "\\" + (string)ListBox_OPTIONS_Languages.SelectedItem + ".ini");
            // The main list's columns are named by their translated titles: the column options list
            // takes the new names, as the start-up does after the language line.
            LoadColumns_FromDataGridViewMainList_ToOptionsMainList();
        }
        #endregion Translation
    }
}
