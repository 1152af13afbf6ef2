namespace ValviLix
{
    /// <summary>
    /// Picks a template or a profile to load settings from. MainForm.ShowTemplateDialog fills
    /// ListView1 from the choices in ComboBox1 and ComboBox2; the caller reads the selection
    /// after OK.
    /// </summary>
    public partial class Dialog_LoadTemplate : myForm
    {
        private static Dialog_LoadTemplate Dialog_LoadTemplateRef;
        public static Dialog_LoadTemplate dialog_LoadTemplateRef
        {
            get
            {
                return Dialog_LoadTemplateRef;
            }
        }
        public Dialog_LoadTemplate()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            Dialog_LoadTemplateRef = this;
        }
        private void Dialog_LoadTemplate_Load(System.Object sender, System.EventArgs e)
        {
            MainForm.mainFormRef.ShowTemplateDialog();
            // Hooked only now, so the callers' presetting of the combos before ShowDialog does
            // not fill the list.
            ComboBox1.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
            ComboBox2.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }

        private void ComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            MainForm.mainFormRef.ShowTemplateDialog();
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
