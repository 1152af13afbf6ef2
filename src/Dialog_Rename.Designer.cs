using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_Rename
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
            Rename = new System.Windows.Forms.Label();
            TextBox1 = new textBox();
            TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(580, 140);
            _with1.TabIndex = 11;
            _with1.Dock = DockStyle.Fill;

            _with1.Controls.Add(this.TableLayoutPanel1);
            _with1.Controls.Add(this.Rename);
            _with1.Controls.Add(this.TextBox1);


            var _with2 = TableLayoutPanel1;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.ColumnCount = 2;
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.Controls.Add(this.OK_Button, 0, 0);
            _with2.Controls.Add(this.Cancel_Button, 1, 0);
            _with2.Location = new System.Drawing.Point(377, 100);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "TableLayoutPanel1";
            _with2.RowCount = 1;
            _with2.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            _with2.Size = new System.Drawing.Size(195, 36);
            _with2.TabIndex = 3;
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
            _with4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _with4.Location = new System.Drawing.Point(101, 4);
            _with4.Margin = new System.Windows.Forms.Padding(4);
            _with4.Name = "Cancel_Button";
            _with4.Size = new System.Drawing.Size(89, 28);
            _with4.TabIndex = 1;
            _with4.Text = "Cancel";
            _with4.Click += Cancel_Button_Click;
            var _with5 = Rename;
            _with5.AutoSize = true;
            _with5.Location = new System.Drawing.Point(24, 15);
            _with5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with5.Name = "Rename";
            _with5.Size = new System.Drawing.Size(78, 17);
            _with5.TabIndex = 4;
            _with5.Text = "New name:";
            var _with6 = TextBox1;
            _with6.Location = new System.Drawing.Point(25, 34);
            _with6.Margin = new System.Windows.Forms.Padding(4);
            _with6.Name = "TextBox1";
            _with6.Size = new System.Drawing.Size(541, 22);
            _with6.TabIndex = 5;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(615, 170);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog3";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Rename";
            TableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;
        internal System.Windows.Forms.Label Rename;
        internal myPanel pnlContainer;
        internal textBox TextBox1;
    }
}
