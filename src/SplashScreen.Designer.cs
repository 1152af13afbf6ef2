using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class SplashScreen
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
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            pnlContainer.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _with1.Controls.Add(this.Label1);
            _with1.Controls.Add(this.Label2);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(360, 140);
            _with1.TabIndex = 0;
            var _with2 = Label1;
            _with2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24.0f, System.Drawing.FontStyle.Bold);
            _with2.Location = new System.Drawing.Point(10, 20);
            _with2.Name = "Label1";
            _with2.Size = new System.Drawing.Size(338, 50);
            _with2.TabIndex = 0;
            _with2.Text = "ValviLix";
            _with2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            var _with3 = Label2;
            _with3.Location = new System.Drawing.Point(10, 85);
            _with3.Name = "Label2";
            _with3.Size = new System.Drawing.Size(338, 25);
            _with3.TabIndex = 1;
            _with3.Text = "Loading...";
            _with3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "SplashScreen";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "ValviLix";
            pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
    }
}
