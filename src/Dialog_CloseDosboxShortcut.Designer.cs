using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_CloseDosboxShortcut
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
            label1 = new System.Windows.Forms.Label();
            checkBox_DoNotShowThisMessageAgain = new myCheckBox();
            Close_Button = new myButton();
            pnlContainer.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Controls.Add(this.label1);
            _with1.Controls.Add(this.checkBox_DoNotShowThisMessageAgain);
            _with1.Controls.Add(this.Close_Button);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(460, 200);
            _with1.TabIndex = 0;
            var _with2 = label1;
            _with2.Location = new System.Drawing.Point(16, 16);
            _with2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with2.Name = "label1";
            _with2.Size = new System.Drawing.Size(428, 110);
            _with2.TabIndex = 2;
            _with2.Text = "You can switch between fullscreen and window mode by pressing Alt + Enter and you can close DOSBox at any time by pressing Ctrl + F9. \r\n \r\nYou can find all DOSBox special keys in the Help menu...";
            var _with3 = checkBox_DoNotShowThisMessageAgain;
            _with3.AutoSize = true;
            _with3.Location = new System.Drawing.Point(16, 165);
            _with3.Margin = new System.Windows.Forms.Padding(4);
            _with3.Name = "checkBox_DoNotShowThisMessageAgain";
            _with3.Size = new System.Drawing.Size(230, 21);
            _with3.TabIndex = 1;
            _with3.Text = "Do not show this message again.";
            _with3.UseVisualStyleBackColor = true;
            var _with4 = Close_Button;
            _with4.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with4.Location = new System.Drawing.Point(355, 160);
            _with4.Margin = new System.Windows.Forms.Padding(4);
            _with4.Name = "Close_Button";
            _with4.Size = new System.Drawing.Size(89, 28);
            _with4.TabIndex = 0;
            _with4.Text = "Close";
            _with4.Click += Close_Button_Click;
            AcceptButton = Close_Button;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 200);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog_CloseDosboxShortcut";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Did You know...";
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.Label label1;
        internal myCheckBox checkBox_DoNotShowThisMessageAgain;
        internal myButton Close_Button;
    }
}
