using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_CreateShortcut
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
            CheckBox1 = new myCheckBox();
            CheckBox2 = new myCheckBox();
            Label2 = new System.Windows.Forms.Label();
            TextBox2 = new textBox();
            pnlContainer.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Controls.Add(this.TableLayoutPanel1);
            _with1.Controls.Add(this.CheckBox1);
            _with1.Controls.Add(this.CheckBox2);
            _with1.Controls.Add(this.Label2);
            _with1.Controls.Add(this.TextBox2);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(400, 190);
            _with1.TabIndex = 0;
            var _with2 = TableLayoutPanel1;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.ColumnCount = 2;
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.Controls.Add(this.OK_Button, 0, 0);
            _with2.Controls.Add(this.Cancel_Button, 1, 0);
            _with2.Location = new System.Drawing.Point(193, 146);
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
            var _with5 = CheckBox1;
            _with5.AutoSize = true;
            _with5.Checked = true;
            _with5.CheckState = System.Windows.Forms.CheckState.Checked;
            _with5.Location = new System.Drawing.Point(20, 16);
            _with5.Margin = new System.Windows.Forms.Padding(4);
            _with5.Name = "CheckBox1";
            _with5.Size = new System.Drawing.Size(170, 21);
            _with5.TabIndex = 0;
            _with5.Text = "Create on the desktop";
            _with5.UseVisualStyleBackColor = true;
            var _with6 = CheckBox2;
            _with6.AutoSize = true;
            _with6.Location = new System.Drawing.Point(20, 45);
            _with6.Margin = new System.Windows.Forms.Padding(4);
            _with6.Name = "CheckBox2";
            _with6.Size = new System.Drawing.Size(165, 21);
            _with6.TabIndex = 1;
            _with6.Text = "Create in start menu";
            _with6.UseVisualStyleBackColor = true;
            var _with7 = Label2;
            _with7.AutoSize = true;
            _with7.Location = new System.Drawing.Point(40, 76);
            _with7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with7.Name = "Label2";
            _with7.Size = new System.Drawing.Size(115, 17);
            _with7.TabIndex = 4;
            _with7.Text = "Programs folder:";
            var _with8 = TextBox2;
            _with8.Location = new System.Drawing.Point(40, 97);
            _with8.Margin = new System.Windows.Forms.Padding(4);
            _with8.Name = "TextBox2";
            _with8.Size = new System.Drawing.Size(344, 22);
            _with8.TabIndex = 2;
            _with8.Text = "ValviLix";
            AcceptButton = OK_Button;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Cancel_Button;
            ClientSize = new System.Drawing.Size(400, 190);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog_CreateShortcut";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Create shortcut";
            TableLayoutPanel1.ResumeLayout(false);
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;
        internal myCheckBox CheckBox1;
        internal myCheckBox CheckBox2;
        internal System.Windows.Forms.Label Label2;
        internal textBox TextBox2;
    }
}
