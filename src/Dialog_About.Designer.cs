using System;
using System.Drawing;
using System.Windows.Forms;
namespace ValviLix
{
    public partial class Dialog_About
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_About));

            TableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            OK_Button = new myButton();
            Cancel_Button = new myButton();
            TabControl1 = new myTabControl();
            TabPage1 = new System.Windows.Forms.TabPage();
            LinkLabel2 = new System.Windows.Forms.LinkLabel();
            LinkLabel1 = new System.Windows.Forms.LinkLabel();
            Label4 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label_Version = new System.Windows.Forms.Label();
            Label1 = new System.Windows.Forms.Label();
            PictureBox1 = new System.Windows.Forms.PictureBox();
            TabPage2 = new System.Windows.Forms.TabPage();
            TabPage3 = new System.Windows.Forms.TabPage();
            RichTextBox1 = new richTextBox();
            RichTextBox2 = new richTextBox();
            TableLayoutPanel1.SuspendLayout();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PictureBox1).BeginInit();
            TabPage2.SuspendLayout();
            TabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel1
            // 
            var _with1 = TableLayoutPanel1;
            _with1.Anchor = (System.Windows.Forms.AnchorStyles)((int)System.Windows.Forms.AnchorStyles.Bottom | (int)System.Windows.Forms.AnchorStyles.Right);
            _with1.ColumnCount = 2;
            _with1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.0f));
            _with1.Controls.Add(this.OK_Button, 1, 0);
            _with1.Controls.Add(this.Cancel_Button, 0, 0);
            _with1.Location = new System.Drawing.Point(371, 385);
            _with1.Margin = new System.Windows.Forms.Padding(4);
            _with1.Name = "TableLayoutPanel1";
            _with1.RowCount = 1;
            _with1.RowStyles.Add(new RowStyle(SizeType.Percent, 50.0f));
            _with1.Size = new System.Drawing.Size(195, 36);
            _with1.TabIndex = 3;
            _with1.BackColor = Color.Transparent;
            // 
            // OK_Button
            // 
            var _with2 = OK_Button;
            _with2.Anchor = AnchorStyles.None;
            _with2.DialogResult = System.Windows.Forms.DialogResult.OK;
            _with2.Location = new System.Drawing.Point(101, 4);
            _with2.Margin = new System.Windows.Forms.Padding(4);
            _with2.Name = "OK_Button";
            _with2.Size = new System.Drawing.Size(89, 28);
            _with2.TabIndex = 0;
            _with2.Text = "OK";
            // 
            // Cancel_Button
            // 
            var _with3 = Cancel_Button;
            _with3.Anchor = AnchorStyles.None;
            _with3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _with3.Location = new System.Drawing.Point(4, 4);
            _with3.Margin = new System.Windows.Forms.Padding(4);
            _with3.Name = "Cancel_Button";
            _with3.Size = new System.Drawing.Size(89, 28);
            _with3.TabIndex = 1;
            _with3.Text = "Cancel";
            _with3.Visible = false;
            // 
            // TabControl1
            // 
            var _with4 = TabControl1;
            _with4.Controls.Add(this.TabPage1);
            _with4.Controls.Add(this.TabPage2);
            _with4.Controls.Add(this.TabPage3);
            _with4.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            _with4.ItemSize = new System.Drawing.Size(0, 37);
            _with4.Location = new System.Drawing.Point(12, 12);
            _with4.Margin = new System.Windows.Forms.Padding(4);
            _with4.Name = "TabControl1";
            _with4.Padding = new System.Drawing.Point(9, 0);
            _with4.SelectedIndex = 0;
            _with4.Size = new System.Drawing.Size(555, 330);
            _with4.TabIndex = 4;
            _with4.DisplayStyle = TabStyle.Default;
            _with4.Dock = DockStyle.Top;

            // 
            // TabPage1
            // 
            var _with5 = TabPage1;
            _with5.Controls.Add(this.LinkLabel2);
            _with5.Controls.Add(this.LinkLabel1);
            _with5.Controls.Add(this.Label4);
            _with5.Controls.Add(this.Label3);
            _with5.Controls.Add(this.Label_Version);
            _with5.Controls.Add(this.Label1);
            _with5.Controls.Add(this.PictureBox1);
            _with5.Location = new System.Drawing.Point(4, 41);
            _with5.Margin = new System.Windows.Forms.Padding(4);
            _with5.Name = "TabPage1";
            _with5.Padding = new System.Windows.Forms.Padding(4);
            _with5.Size = new System.Drawing.Size(547, 270);
            _with5.TabIndex = 0;
            _with5.Text = "About";
            _with5.UseVisualStyleBackColor = true;
            // 
            // LinkLabel2
            // 
            LinkLabel2.AutoSize = true;
            LinkLabel2.Location = new System.Drawing.Point(43, 187);
            LinkLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            LinkLabel2.Name = "LinkLabel2";
            LinkLabel2.Size = new System.Drawing.Size(187, 17);
            LinkLabel2.TabIndex = 3;
            LinkLabel2.TabStop = true;
            LinkLabel2.Text = "author.contact@mailhost.example";
            // 
            // LinkLabel1
            // 
            LinkLabel1.AutoSize = true;
            LinkLabel1.Location = new System.Drawing.Point(43, 236);
            LinkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            LinkLabel1.Name = "LinkLabel1";
            LinkLabel1.Size = new System.Drawing.Size(183, 17);
            LinkLabel1.TabIndex = 2;
            LinkLabel1.TabStop = true;
            LinkLabel1.Text = "http://homepage.example";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Label4.Location = new System.Drawing.Point(43, 98);
            Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(145, 23);
            Label4.TabIndex = 1;
            Label4.Text = "For DOSBox v0.74";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new System.Drawing.Font("Segoe UI", 8.0f);
            Label3.Location = new System.Drawing.Point(43, 167);
            Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(98, 19);
            Label3.TabIndex = 1;
            Label3.Text = "by John Sample";
            // 
            // Label_Version
            // 
            Label_Version.AutoSize = true;
            Label_Version.Font = new System.Drawing.Font("Segoe UI", 12.0f);
            Label_Version.Location = new System.Drawing.Point(381, 238);
            Label_Version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label_Version.Name = "Label_Version";
            Label_Version.Size = new System.Drawing.Size(77, 28);
            Label_Version.TabIndex = 1;
            Label_Version.Text = "Version";
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Segoe UI", 32.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            Label1.Location = new System.Drawing.Point(32, 30);
            Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(328, 72);
            Label1.TabIndex = 1;
            Label1.Text = "ValviLix";

            // 
            // PictureBox1
            // 
            PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            PictureBox1.Image = (Image)resources.GetObject("PictureBox1.Image");
            PictureBox1.Location = new System.Drawing.Point(395, 138);
            PictureBox1.Margin = new System.Windows.Forms.Padding(4);
            PictureBox1.Name = "PictureBox1";
            PictureBox1.Size = new System.Drawing.Size(96, 98);
            PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PictureBox1.TabIndex = 0;
            PictureBox1.TabStop = false;
            // 
            // TabPage2
            // 
            var _with6 = TabPage2;
            _with6.Controls.Add(this.RichTextBox1);
            _with6.Location = new System.Drawing.Point(4, 41);
            _with6.Margin = new System.Windows.Forms.Padding(4);
            _with6.Name = "TabPage2";
            _with6.Padding = new System.Windows.Forms.Padding(4);
            _with6.Size = new System.Drawing.Size(547, 270);
            _with6.TabIndex = 1;
            _with6.Text = "Licence";
            _with6.UseVisualStyleBackColor = true;
            // 
            // TabPage3
            // 
            var _with7 = TabPage3;
            _with7.Controls.Add(this.RichTextBox2);
            _with7.Location = new System.Drawing.Point(4, 41);
            _with7.Margin = new System.Windows.Forms.Padding(4);
            _with7.Name = "TabPage3";
            _with7.Padding = new System.Windows.Forms.Padding(4);
            _with7.Size = new System.Drawing.Size(547, 270);
            _with7.TabIndex = 1;
            _with7.Text = "Used Components";
            _with7.UseVisualStyleBackColor = true;
            // 
            // RichTextBox1
            // 
            var _with8 = RichTextBox1;
            _with8.BackColor = System.Drawing.Color.LemonChiffon;
            _with8.Dock = DockStyle.Fill;
            _with8.ForeColor = System.Drawing.Color.Black;
            _with8.Location = new System.Drawing.Point(4, 4);
            _with8.Margin = new System.Windows.Forms.Padding(4);
            _with8.Name = "RichTextBox1";
            _with8.ReadOnly = true;
            _with8.Size = new System.Drawing.Size(539, 262);
            _with8.TabIndex = 1;
            _with8.Text = resources.GetString("RichTextBox1.Text");
            // 
            // RichTextBox2
            // 
            var _with9 = RichTextBox2;
            _with9.BackColor = System.Drawing.Color.LemonChiffon;
            _with9.Dock = DockStyle.Fill;
            _with9.ForeColor = System.Drawing.Color.Black;
            _with9.Location = new System.Drawing.Point(4, 4);
            _with9.Margin = new System.Windows.Forms.Padding(4);
            _with9.Name = "RichTextBox2";
            _with9.ReadOnly = true;
            _with9.Size = new System.Drawing.Size(539, 262);
            _with9.TabIndex = 1;
            _with9.Text = resources.GetString("RichTextBox2.Text");
            // 
            // Dialog_About
            // 
            var _with10 = this;
            _with10.AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            _with10.AutoScaleMode = AutoScaleMode.Font;
            _with10.ClientSize = new System.Drawing.Size(580, 425);
            _with10.Controls.Add(this.TableLayoutPanel1);
            _with10.Controls.Add(this.TabControl1);
            _with10.FormBorderStyle = FormBorderStyle.FixedDialog;
            _with10.Margin = new System.Windows.Forms.Padding(4);
            _with10.MaximizeBox = false;
            _with10.MinimizeBox = false;
            _with10.Name = "Dialog_About";
            _with10.ShowInTaskbar = false;
            _with10.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            _with10.Text = "About";
            TableLayoutPanel1.ResumeLayout(false);
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.PictureBox1).EndInit();
            TabPage2.ResumeLayout(false);
            TabPage3.ResumeLayout(false);
            TabPage3.PerformLayout();
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label_Version;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.TableLayoutPanel TableLayoutPanel1;
        internal myButton OK_Button;
        internal myButton Cancel_Button;

        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TabPage TabPage3;
        internal richTextBox RichTextBox1;
        internal richTextBox RichTextBox2;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.LinkLabel LinkLabel1;
        internal System.Windows.Forms.LinkLabel LinkLabel2;
        internal myTabControl TabControl1;
    }
}
