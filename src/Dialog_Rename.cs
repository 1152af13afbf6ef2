/*
 * Prompts for a new name in a single text box and closes with OK or Cancel. The static
 * dialog_RenameRef returns the most recently built instance.
 */
using System.Windows.Forms;

namespace ValviLix
{
    public partial class Dialog_Rename : myForm
    {
        private static Dialog_Rename Dialog_RenameRef;
        public static Dialog_Rename dialog_RenameRef
        {
            get
            {
                return Dialog_RenameRef;
            }
        }
        public Dialog_Rename()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            // Each new instance replaces the stored one, so the property returns null until the
            // first dialog is built.
            Dialog_RenameRef = this;

        }
        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();

        }

        private void Dialog3_Load(System.Object sender, System.EventArgs e)
        {
        }

        private void OK_Button_Click(System.Object sender, System.EventArgs e)
        {
            // This button has no DialogResult of its own in the layout, so this line is what makes
            // ShowDialog return OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void TextBox1_TextChanged(System.Object sender, System.EventArgs e)
        {
        }
    }
}
