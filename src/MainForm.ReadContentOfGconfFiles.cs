using System;

namespace ValviLix
{
    // Reads a profile file into the profile editor. (pending: their issue is still open)
    public partial class MainForm
    {
        private void ReadContentOfGconfFiles(string gconFileWithPath)
        {
            throw new NotImplementedException();
        }
    }
}
