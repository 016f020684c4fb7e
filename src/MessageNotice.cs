/*
 * Fixed dialog that shows the given notice text, read-only with a vertical scroll bar, until its
 * button closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace braderex
{
    /// <summary>
    /// 系统公示
    /// </summary>
    public class MessageNotice : Form
    {
        public MessageNotice(string text)
        {
            InitializeComponent();
            textBox1.Text = text;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private TextBox textBox1;
        private Button button1;

        private void InitializeComponent()
        {
            this.textBox1 = new TextBox();
            this.button1 = new Button();
            this.SuspendLayout();
            this.textBox1.Location = new Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Size = new Size(400, 200);
            this.textBox1.Name = "textBox1";
            this.button1.Location = new Point(337, 222);
            this.button1.Size = new Size(75, 27);
            this.button1.Name = "button1";
            this.button1.Text = "确定";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.ClientSize = new Size(424, 261);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "MessageNotice";
            this.Text = "系统公示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
