namespace ValviLix
{
    /// <summary>
    /// Asks where the shortcut of a profile is made: on the desktop, in a Start Menu folder, or
    /// both.
    /// </summary>
    public partial class Dialog_CreateShortcut : myForm
    {
        private static Dialog_CreateShortcut Dialog_CreateShortcutRef;
        public static Dialog_CreateShortcut dialog_CreateShortcutRef
        {
            get
            {
                return Dialog_CreateShortcutRef;
            }
        }
        public Dialog_CreateShortcut()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            Dialog_CreateShortcutRef = this;
        }
        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void OK_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
