using System;

namespace ValviLix
{
    // Renames and removes templates. (pending: their issue is still open)
    public partial class MainForm
    {
        private void RenameTemplate()
        {
            throw new NotImplementedException();
        }

        private void RemoveTemplate()
        {
            throw new NotImplementedException();
        }
    }
}
