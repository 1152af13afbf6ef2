using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_DOSBoxWasNotFound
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
            TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            pnlContainer = new myPanel();
            OK_Button = new myButton();
            Cancel_Button = new myButton();
            Label1 = new System.Windows.Forms.Label();
            TextBox1 = new textBox();
            Button1 = new myButton();
            Label2 = new System.Windows.Forms.Label();
            CheckBox1 = new myCheckBox();
            FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(580, 140);
            _with1.TabIndex = 11;
            _with1.Dock = DockStyle.Fill;

            _with1.Controls.Add(CheckBox1);
            _with1.Controls.Add(Button1);
            _with1.Controls.Add(TextBox1);
            _with1.Controls.Add(Label2);
            _with1.Controls.Add(Label1);
            _with1.Controls.Add(TableLayoutPanel1);
            // 
            // TableLayoutPanel1
            // 
            var _with2 = TableLayoutPanel1;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.ColumnCount = 2;
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.Controls.Add(OK_Button, 0, 0);
            _with2.Controls.Add(Cancel_Button, 1, 0);
            _with2.Location = new System.Drawing.Point(369, 93);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "TableLayoutPanel1";
            _with2.RowCount = 1;
            _with2.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            _with2.Size = new System.Drawing.Size(195, 36);
            _with2.TabIndex = 0;
            // 
            // OK_Button
            // 
            var _with3 = OK_Button;
            _with3.Anchor = AnchorStyles.None;
            _with3.Location = new System.Drawing.Point(4, 4);
            _with3.Margin = new System.Windows.Forms.Padding(4);
            _with3.Name = "OK_Button";
            _with3.Size = new System.Drawing.Size(89, 28);
            _with3.TabIndex = 0;
            _with3.Text = "OK";
            _with3.Click += OK_Button_Click;

            // 
            // Cancel_Button
            // 
            var _with4 = Cancel_Button;
            _with4.Anchor = AnchorStyles.None;
            _with4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _with4.Location = new System.Drawing.Point(101, 4);
            _with4.Margin = new System.Windows.Forms.Padding(4);
            _with4.Name = "Cancel_Button";
            _with4.Size = new System.Drawing.Size(89, 28);
            _with4.TabIndex = 1;
            _with4.Text = "Cancel";
            _with4.Click += Cancel_Button_Click;

            // 
            // Label1
            // 
            var _with5 = Label1;
            _with5.AutoSize = true;
            _with5.Location = new System.Drawing.Point(53, 20);
            _with5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with5.Name = "Label1";
            _with5.Size = new System.Drawing.Size(209, 17);
            _with5.TabIndex = 1;
            _with5.Text = "DOSBox was not found on path:";
            // 
            // TextBox1
            // 
            var _with6 = TextBox1;
            _with6.Location = new System.Drawing.Point(53, 39);
            _with6.Margin = new System.Windows.Forms.Padding(4);
            _with6.Name = "TextBox1";
            _with6.Size = new System.Drawing.Size(436, 22);
            _with6.TabIndex = 2;
            // 
            // Button1
            // 
            var _with7 = Button1;
            _with7.AutoSize = true;
            _with7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _with7.Location = new System.Drawing.Point(501, 39);
            _with7.Margin = new System.Windows.Forms.Padding(4);
            _with7.Name = "Button1";
            _with7.Size = new System.Drawing.Size(30, 27);
            _with7.TabIndex = 3;
            _with7.Text = "...";
            _with7.UseVisualStyleBackColor = true;
            _with7.Click += Button1_Click;

            // 
            // Label2
            // 
            var _with8 = Label2;
            _with8.AutoSize = true;
            _with8.Location = new System.Drawing.Point(53, 79);
            _with8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with8.Name = "Label2";
            _with8.Size = new System.Drawing.Size(277, 17);
            _with8.TabIndex = 1;
            _with8.Text = "Please select a correct path to the dosbox.";
            // 
            // CheckBox1
            // 
            var _with9 = CheckBox1;
            _with9.AutoSize = true;
            _with9.Location = new System.Drawing.Point(53, 112);
            _with9.Margin = new System.Windows.Forms.Padding(4);
            _with9.Name = "CheckBox1";
            _with9.Size = new System.Drawing.Size(284, 21);
            _with9.TabIndex = 4;
            _with9.Text = "Do not show this message again";
            _with9.UseVisualStyleBackColor = true;
            // 
            // Dialog_DOSBoxWasNotFound
            // 
            var _with10 = this;
            _with10.AcceptButton = OK_Button;
            _with10.AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            _with10.AutoScaleMode = AutoScaleMode.Font;
            _with10.CancelButton = Cancel_Button;
            _with10.ClientSize = new System.Drawing.Size(580, 210);
            _with10.Controls.Add(pnlContainer);
            _with10.FormBorderStyle = FormBorderStyle.FixedDialog;
            _with10.Margin = new System.Windows.Forms.Padding(4);
            _with10.MaximizeBox = false;
            _with10.MinimizeBox = false;
            _with10.Name = "Dialog5";
            _with10.ShowInTaskbar = false;
            _with10.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            _with10.Text = "DOSBox Path";
            TableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;
        internal System.Windows.Forms.Label Label1;
        internal textBox TextBox1;
        internal myButton Button1;
        internal System.Windows.Forms.Label Label2;
        internal myCheckBox CheckBox1;
        internal myPanel pnlContainer;
        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
    }
}
