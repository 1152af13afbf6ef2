using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        #region Translation
        /// <summary>
        /// Sets the texts for the given language file, starting from the English texts. The file
        /// itself is not read yet.
        /// </summary>
        private void ApplyTranslation(string languageIni)
        {
            ResetTranslation();
        }
        #endregion Translation
    }
}
