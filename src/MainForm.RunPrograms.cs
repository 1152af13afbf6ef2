using System;

namespace ValviLix
{
    // Starts DOSBox and Windows programs. (pending: their issue is still open)
    public partial class MainForm
    {
        private void RunDOSBOX(string conf, string arguments, string programToRun = null)
        {
            throw new NotImplementedException();
        }

        private void RunWindowsApplication(string fileWithPath, string arguments, bool useAssociatedProgram)
        {
            throw new NotImplementedException();
        }
    }
}
