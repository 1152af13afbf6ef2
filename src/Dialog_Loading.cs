namespace ValviLix
{
    /// <summary>
    /// Shows the progress of loading the profiles into the main list. MainForm fills and closes
    /// it.
    /// </summary>
    public partial class Dialog_Loading : myForm
    {
        private static Dialog_Loading Dialog_LoadingRef;
        public static Dialog_Loading dialog_LoadingRef
        {
            get
            {
                return Dialog_LoadingRef;
            }
        }
        public Dialog_Loading()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            Dialog_LoadingRef = this;
        }
    }
}
