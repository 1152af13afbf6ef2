using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_LoadTemplate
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
            Label1 = new System.Windows.Forms.Label();
            ComboBox1 = new myComboBox();
            Label3 = new System.Windows.Forms.Label();
            ComboBox2 = new myComboBox();
            Label2 = new System.Windows.Forms.Label();
            ListView1 = new listView();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            Label4 = new System.Windows.Forms.Label();
            TextBox1 = new textBox();
            pnlContainer.SuspendLayout();
            TableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            var _with1 = pnlContainer;
            _with1.Controls.Add(this.TableLayoutPanel1);
            _with1.Controls.Add(this.Label1);
            _with1.Controls.Add(this.ComboBox1);
            _with1.Controls.Add(this.Label3);
            _with1.Controls.Add(this.ComboBox2);
            _with1.Controls.Add(this.Label2);
            _with1.Controls.Add(this.ListView1);
            _with1.Controls.Add(this.Label4);
            _with1.Controls.Add(this.TextBox1);
            _with1.Dock = DockStyle.Fill;
            _with1.Location = new System.Drawing.Point(0, 0);
            _with1.Name = "pnlContainer";
            _with1.Size = new System.Drawing.Size(460, 440);
            _with1.TabIndex = 0;
            var _with2 = TableLayoutPanel1;
            _with2.Anchor = (AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with2.ColumnCount = 2;
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with2.Controls.Add(this.OK_Button, 0, 0);
            _with2.Controls.Add(this.Cancel_Button, 1, 0);
            _with2.Location = new System.Drawing.Point(253, 396);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "TableLayoutPanel1";
            _with2.RowCount = 1;
            _with2.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            _with2.Size = new System.Drawing.Size(195, 36);
            _with2.TabIndex = 5;
            var _with3 = OK_Button;
            _with3.Anchor = System.Windows.Forms.AnchorStyles.None;
            _with3.Location = new System.Drawing.Point(4, 4);
            _with3.Margin = new System.Windows.Forms.Padding(4);
            _with3.Name = "OK_Button";
            _with3.Size = new System.Drawing.Size(89, 28);
            _with3.TabIndex = 0;
            _with3.Text = "Load";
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
            var _with5 = Label1;
            _with5.AutoSize = true;
            _with5.Location = new System.Drawing.Point(16, 15);
            _with5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with5.Name = "Label1";
            _with5.Size = new System.Drawing.Size(132, 17);
            _with5.TabIndex = 6;
            _with5.Text = "Load settings from:";
            var _with6 = ComboBox1;
            _with6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _with6.Items.AddRange(new object[] { "Template", "Profile" });
            _with6.Location = new System.Drawing.Point(16, 36);
            _with6.Margin = new System.Windows.Forms.Padding(4);
            _with6.Name = "ComboBox1";
            _with6.Size = new System.Drawing.Size(205, 24);
            _with6.TabIndex = 0;
            var _with7 = Label3;
            _with7.AutoSize = true;
            _with7.Location = new System.Drawing.Point(239, 15);
            _with7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with7.Name = "Label3";
            _with7.Size = new System.Drawing.Size(75, 17);
            _with7.TabIndex = 7;
            _with7.Text = "Select OS:";
            var _with8 = ComboBox2;
            _with8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _with8.Items.AddRange(new object[] { "DOS", "WINDOWS" });
            _with8.Location = new System.Drawing.Point(239, 36);
            _with8.Margin = new System.Windows.Forms.Padding(4);
            _with8.Name = "ComboBox2";
            _with8.Size = new System.Drawing.Size(205, 24);
            _with8.TabIndex = 1;
            var _with9 = Label2;
            _with9.AutoSize = true;
            _with9.Location = new System.Drawing.Point(16, 72);
            _with9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with9.Name = "Label2";
            _with9.Size = new System.Drawing.Size(34, 17);
            _with9.TabIndex = 8;
            _with9.Text = "List:";
            var _with10 = ListView1;
            _with10.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1 });
            _with10.FullRowSelect = true;
            _with10.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            _with10.HideSelection = false;
            _with10.Location = new System.Drawing.Point(16, 93);
            _with10.Margin = new System.Windows.Forms.Padding(4);
            _with10.MultiSelect = false;
            _with10.Name = "ListView1";
            _with10.Size = new System.Drawing.Size(428, 230);
            _with10.TabIndex = 2;
            _with10.View = System.Windows.Forms.View.Details;
            var _with11 = ColumnHeader1;
            _with11.Text = "List";
            _with11.Width = 340;
            var _with12 = Label4;
            _with12.AutoSize = true;
            _with12.Location = new System.Drawing.Point(16, 335);
            _with12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _with12.Name = "Label4";
            _with12.Size = new System.Drawing.Size(94, 17);
            _with12.TabIndex = 9;
            _with12.Text = "Profile name:";
            var _with13 = TextBox1;
            _with13.Location = new System.Drawing.Point(16, 356);
            _with13.Margin = new System.Windows.Forms.Padding(4);
            _with13.Name = "TextBox1";
            _with13.Size = new System.Drawing.Size(428, 22);
            _with13.TabIndex = 3;
            AcceptButton = OK_Button;
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Cancel_Button;
            ClientSize = new System.Drawing.Size(460, 440);
            this.Controls.Add(this.pnlContainer);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Dialog_LoadTemplate";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Load template";
            Load += Dialog_LoadTemplate_Load;
            TableLayoutPanel1.ResumeLayout(false);
            pnlContainer.ResumeLayout(false);
            pnlContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        internal myPanel pnlContainer;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;
        internal System.Windows.Forms.Label Label1;
        internal myComboBox ComboBox1;
        internal System.Windows.Forms.Label Label3;
        internal myComboBox ComboBox2;
        internal System.Windows.Forms.Label Label2;
        internal listView ListView1;
        internal System.Windows.Forms.ColumnHeader ColumnHeader1;
        internal System.Windows.Forms.Label Label4;
        internal textBox TextBox1;
    }
}
