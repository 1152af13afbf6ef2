using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_MultiprofileSavingProgress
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
            TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            OK_Button = new myButton();
            Cancel_Button = new myButton();
            Label2 = new System.Windows.Forms.Label();
            Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile = new System.Windows.Forms.Label();
            Label__Dialog_MultiprofileSavingProgress_Progress = new System.Windows.Forms.Label();
            ProgressBar__Dialog_MultiprofileSavingProgress = new System.Windows.Forms.ProgressBar();
            pnlContainer.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Controls.Add(this.TableLayoutPanel1);
            _with1.Controls.Add(this.Label2);
            _with1.Controls.Add(this.Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile);
            _with1.Controls.Add(this.Label__Dialog_MultiprofileSavingProgress_Progress);
            _with1.Controls.Add(this.ProgressBar__Dialog_MultiprofileSavingProgress);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(480, 180);
            _with1.TabIndex = 0;
            var _with2 = TableLayoutPanel1;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.ColumnCount = 2;
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.Controls.Add(this.OK_Button, 0, 0);
            _with2.Controls.Add(this.Cancel_Button, 1, 0);
            _with2.Location = new System.Drawing.Point(273, 136);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "TableLayoutPanel1";
            _with2.RowCount = 1;
            _with2.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            _with2.Size = new System.Drawing.Size(195, 36);
            _with2.TabIndex = 2;
            var _with3 = OK_Button;
            _with3.Anchor = System.Windows.Forms.AnchorStyles.None;
            _with3.Location = new System.Drawing.Point(4, 4);
            _with3.Margin = new System.Windows.Forms.Padding(4);
            _with3.Name = "OK_Button";
            _with3.Size = new System.Drawing.Size(89, 28);
            _with3.TabIndex = 0;
            _with3.Text = "OK";
            _with3.Click += OK_Button_Click;
            var _with4 = Cancel_Button;
            _with4.Anchor = System.Windows.Forms.AnchorStyles.None;
            _with4.Location = new System.Drawing.Point(101, 4);
            _with4.Margin = new System.Windows.Forms.Padding(4);
            _with4.Name = "Cancel_Button";
            _with4.Size = new System.Drawing.Size(89, 28);
            _with4.TabIndex = 1;
            _with4.Text = "Close";
            _with4.Click += Cancel_Button_Click;
            var _with5 = Label2;
            _with5.AutoSize = true;
            _with5.Location = new System.Drawing.Point(16, 15);
            _with5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with5.Name = "Label2";
            _with5.Size = new System.Drawing.Size(135, 17);
            _with5.TabIndex = 3;
            _with5.Text = "Currently is saving:";
            var _with6 = Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile;
            _with6.AutoEllipsis = true;
            _with6.Location = new System.Drawing.Point(16, 36);
            _with6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with6.Name = "Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile";
            _with6.Size = new System.Drawing.Size(448, 20);
            _with6.TabIndex = 4;
            _with6.Text = "Currently saving profile:";
            var _with7 = Label__Dialog_MultiprofileSavingProgress_Progress;
            _with7.AutoSize = true;
            _with7.Location = new System.Drawing.Point(16, 68);
            _with7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with7.Name = "Label__Dialog_MultiprofileSavingProgress_Progress";
            _with7.Size = new System.Drawing.Size(69, 17);
            _with7.TabIndex = 5;
            _with7.Text = "Progress:";
            var _with8 = ProgressBar__Dialog_MultiprofileSavingProgress;
            _with8.Location = new System.Drawing.Point(16, 90);
            _with8.Margin = new System.Windows.Forms.Padding(4);
            _with8.Name = "ProgressBar__Dialog_MultiprofileSavingProgress";
            _with8.Size = new System.Drawing.Size(448, 24);
            _with8.TabIndex = 6;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(480, 180);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog_MultiprofileSavingProgress";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Multiple profiles are saving, please wait...";
            TableLayoutPanel1.ResumeLayout(false);
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile;
        internal System.Windows.Forms.Label Label__Dialog_MultiprofileSavingProgress_Progress;
        internal System.Windows.Forms.ProgressBar ProgressBar__Dialog_MultiprofileSavingProgress;
    }
}
