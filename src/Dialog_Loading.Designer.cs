using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_Loading
    {
        private System.ComponentModel.IContainer components;

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlContainer = new myPanel();
            ProgressBar_Dialog_Loading = new System.Windows.Forms.ProgressBar();
            pnlContainer.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Controls.Add(this.ProgressBar_Dialog_Loading);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(400, 60);
            _with1.TabIndex = 0;
            var _with2 = ProgressBar_Dialog_Loading;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Left | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.Location = new System.Drawing.Point(16, 18);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "ProgressBar_Dialog_Loading";
            _with2.Size = new System.Drawing.Size(368, 24);
            _with2.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(400, 60);
            ControlBox = false;
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog_Loading";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Loading...";
            pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.ProgressBar ProgressBar_Dialog_Loading;
    }
}
