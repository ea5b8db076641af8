/*
 * Shows a splash form with a title label and a picture, then closes itself after eight seconds.
 * The constructor starts the timer, and the timer's tick closes the form. The Closing handler
 * cancels that close and disposes the form instead. Each resize lays out the two controls for
 * landscape or portrait, except the first resize after a mouse press, which keeps the current
 * layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

namespace CompactCleaner
{
    public class Welcome : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// When false, the next Resize skips the layout switch, and Resize then sets it back to
        /// true.
        /// </summary>
        private bool ModeChange = true;

        public Welcome()
        {
            InitializeComponent();
            // Starts the countdown (Interval 8000 ms) once the controls exist.
            this.timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick cannot fire again while the form closes.
            this.timer1.Enabled = false;
            this.Close();
        }

        private void Welcome_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled and the form is disposed directly, so disposal ends the form
            // rather than the normal close.
            e.Cancel = true;
            base.Dispose();
            return;
        }

        private void Welcome_MouseDown(object sender, MouseEventArgs e)
        {
            this.ModeChange = false;
        }

        private void Welcome_Resize(object sender, EventArgs e)
        {
            if (this.ModeChange)
            {
                Rectangle rect = Screen.PrimaryScreen.Bounds;
                // Landscape is chosen only when width exceeds height, so a square screen gets the
                // portrait layout.
                if (rect.Width > Screen.PrimaryScreen.Bounds.Height)
                {
                    this.Landscape();
                }
                else
                {
                    this.Portrait();
                }
            }
            // Resets the flag so that only the single resize following a mouse press is skipped.
            this.ModeChange = true;
        }

        private void Landscape()
        {
            // Label spans x 45 to 268; the 150-pixel picture sits at x 84.
            this.label1.Location = new Point(45, 6);
            this.label1.Size = new Size(223, 51);
            this.pictureBox1.Location = new Point(84, 30);
            this.pictureBox1.Size = new Size(150, 150);
        }

        private void Portrait()
        {
            // Same values as InitializeComponent.
            this.label1.Location = new Point(0, 12);
            this.label1.Size = new Size(240, 51);
            this.pictureBox1.Location = new Point(0, 72);
            this.pictureBox1.Size = new Size(240, 193);
        }


        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when no designer component was added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Welcome));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.imageList = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(0, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 51);
            this.label1.Text = "Compact Cleaner";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 193);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // timer1
            // 
            this.timer1.Interval = 8000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // imageList
            // 
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            // 
            // Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Welcome";
            this.Text = "Welcome";
            this.Resize += new System.EventHandler(this.Welcome_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Welcome_Closing);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Welcome_MouseDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
