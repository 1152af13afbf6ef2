/*
 * Shows an About window with the running assembly's file version, a homepage link and a mail link.
 * The constructor builds the controls and applies the main form's theme. It then stores itself in
 * the static reference, recolours both links to the theme's label colour and wires the click and
 * Load handlers. The version label is filled only when the form loads.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class Dialog_About : myForm
    {
        private static Dialog_About Dialog_AboutRef;
        public static Dialog_About dialog_AboutRef
        {
            get
            {
                return Dialog_AboutRef;
            }
        }
        public Dialog_About()
            : base(true, false, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);
            // The static field keeps the most recently constructed instance, and dialog_AboutRef
            // returns it; it stays null until one is built.
            Dialog_AboutRef = this;
            LinkLabel1.LinkColor = ThemedColors.LabelColor;
            LinkLabel2.LinkColor = ThemedColors.LabelColor;

            OK_Button.Click += OK_Button_Click;
            LinkLabel1.Click += LinkLabel1_Click;
            LinkLabel2.Click += LinkLabel2_Click;
            Load += Dialog_About_Load;

        }
        private void Dialog_About_Load(object sender, System.EventArgs e)
        {
            Assembly myAssemblyInfo = Assembly.GetExecutingAssembly();
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(myAssemblyInfo.Location);
            Label_Version.Text = string.Format(MainForm.StringToBeTranslated[170], versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart);


        }

        private void LinkLabel1_Click(System.Object sender, System.EventArgs e)
        {
            // A failed launch of the default handler is swallowed, leaving the dialog open with no
            // message.
            try
            {
                Process.Start(LinkLabel1.Text);
            }
            catch
            {
            }
        }
        private void LinkLabel2_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The mailto prefix makes the shell hand the label text to the default mail client
                // as the recipient.
                Process.Start("mailto:" + LinkLabel2.Text);
            }
            catch
            {
            }
        }
        private void OK_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

    }
}
