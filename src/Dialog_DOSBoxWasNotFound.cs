/*
 * Asks the user for the DOSBox folder, with a browse button and a checkbox to stop the prompt
 * appearing again. The text box may hold a path relative to the application directory. Browsing
 * resolves it to a full path to seed the folder picker, then stores the picked folder back in
 * relative-or-full form. OK and Cancel close the dialog with the matching result, and the designer
 * maps Enter and Esc to them. A static reference tracks the newest instance and carries the
 * checkbox state forward.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class Dialog_DOSBoxWasNotFound : myForm
    {
        private static Dialog_DOSBoxWasNotFound Dialog_DOSBoxWasNotFoundRef;
        public static Dialog_DOSBoxWasNotFound dialog_DOSBoxWasNotFoundRef
        {
            get
            {
                return Dialog_DOSBoxWasNotFoundRef;
            }
        }
        public Dialog_DOSBoxWasNotFound()
            : base(false, false, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);
            // Each translation builds the dialog anew; the settings save reads the user's choice from the newest.
            if (Dialog_DOSBoxWasNotFoundRef != null) CheckBox1.Checked = Dialog_DOSBoxWasNotFoundRef.CheckBox1.Checked;
            Dialog_DOSBoxWasNotFoundRef = this;
            FormClosed += Dialog5_FormClosed;
            Load += Dialog5_Load;
            // TopMost keeps the prompt above all other non-topmost windows, including the main
            // form.
            TopMost = true;
        }
        private void Dialog5_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        private void Button1_Click(object sender, EventArgs e)
        {
            string path;
            path = MainForm.mainFormRef.MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox1.Text);
            // When the resolved folder does not exist, for example when the box is empty or the
            // folder was deleted, the picker starts in Program Files instead.
            if (!Directory.Exists(path))
                path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            FolderBrowserDialog1.SelectedPath = path;
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The text is replaced only when the picker returns OK, so cancelling keeps the
                // previous path.
                TextBox1.Text = MainForm.mainFormRef.MakePathRelativeOrFull_To_ApplicationDirectory(FolderBrowserDialog1.SelectedPath);
            }
        }
        private void Dialog5_Load(object sender, EventArgs e)
        {
            this.Hide();

        }

        #region Buttons
        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        private void OK_Button_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();

        }
        #endregion
    }
}
