namespace AppCtrl
{
    partial class doCalib
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(doCalib));
            this.topLine = new System.Windows.Forms.PictureBox();
            this.Stop = new Icon_Library.Switch();
            this.progress = new System.Windows.Forms.PictureBox();
            this.Log = new System.Windows.Forms.TextBox();
            this.totop = new Icon_Library.Switch();
            this.help_icon = new System.Windows.Forms.PictureBox();
            this.warning_help = new System.Windows.Forms.Label();
            this.Title = new System.Windows.Forms.Label();
            this.progress_label = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress_label)).BeginInit();
            this.SuspendLayout();
            // 
            // topLine
            // 
            this.topLine.BackColor = System.Drawing.Color.LightGray;
            this.topLine.Location = new System.Drawing.Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new System.Drawing.Size(800, 1);
            this.topLine.TabIndex = 15;
            this.topLine.TabStop = false;
            // 
            // Stop
            // 
            this.Stop.BackColor = System.Drawing.Color.Transparent;
            this.Stop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Stop.BackgroundImage")));
            this.Stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Stop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Stop.Language = 0;
            this.Stop.Location = new System.Drawing.Point(711, 540);
            this.Stop.Name = "Stop";
            this.Stop.Size = new System.Drawing.Size(57, 35);
            this.Stop.SwitchType = 6;
            this.Stop.TabIndex = 33;
            this.Stop.MouseEnter += new System.EventHandler(this.Stop_MouseEnter);
            this.Stop.MouseLeave += new System.EventHandler(this.Stop_MouseLeave);
            this.Stop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Stop_MouseUp);
            // 
            // progress
            // 
            this.progress.BackColor = System.Drawing.Color.Transparent;
            this.progress.BackgroundImage = global::AppCtrl.Properties.Resources.projector_b;
            this.progress.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.progress.Location = new System.Drawing.Point(220, 75);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(135, 135);
            this.progress.TabIndex = 34;
            this.progress.TabStop = false;
            this.progress.Paint += new System.Windows.Forms.PaintEventHandler(this.progress_Paint);
            // 
            // Log
            // 
            this.Log.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.Log.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Log.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.Log.Location = new System.Drawing.Point(400, 105);
            this.Log.Multiline = true;
            this.Log.Name = "Log";
            this.Log.ReadOnly = true;
            this.Log.Size = new System.Drawing.Size(360, 400);
            this.Log.TabIndex = 35;
            // 
            // totop
            // 
            this.totop.BackColor = System.Drawing.Color.Transparent;
            this.totop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("totop.BackgroundImage")));
            this.totop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.totop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.totop.Language = 0;
            this.totop.Location = new System.Drawing.Point(32, 540);
            this.totop.Name = "totop";
            this.totop.Size = new System.Drawing.Size(57, 35);
            this.totop.SwitchType = 5;
            this.totop.TabIndex = 42;
            this.totop.MouseEnter += new System.EventHandler(this.totop_MouseEnter);
            this.totop.MouseLeave += new System.EventHandler(this.totop_MouseLeave);
            this.totop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.totop_MouseUp);
            // 
            // help_icon
            // 
            this.help_icon.BackColor = System.Drawing.Color.Transparent;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button40_a;
            this.help_icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.help_icon.Location = new System.Drawing.Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new System.Drawing.Size(30, 30);
            this.help_icon.TabIndex = 44;
            this.help_icon.TabStop = false;
            this.help_icon.Visible = false;
            // 
            // warning_help
            // 
            this.warning_help.AutoSize = true;
            this.warning_help.BackColor = System.Drawing.Color.Transparent;
            this.warning_help.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.warning_help.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.warning_help.Location = new System.Drawing.Point(185, 551);
            this.warning_help.Name = "warning_help";
            this.warning_help.Size = new System.Drawing.Size(83, 14);
            this.warning_help.TabIndex = 43;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.BackColor = System.Drawing.Color.Transparent;
            this.Title.Font = new System.Drawing.Font("Arial", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Title.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Title.Location = new System.Drawing.Point(15, 20);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(59, 26);
            this.Title.TabIndex = 45;
            this.Title.Text = "Title";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progress_label
            // 
            this.progress_label.BackColor = System.Drawing.Color.Transparent;
            this.progress_label.Location = new System.Drawing.Point(32, 75);
            this.progress_label.Name = "progress_label";
            this.progress_label.Size = new System.Drawing.Size(180, 450);
            this.progress_label.TabIndex = 46;
            this.progress_label.TabStop = false;
            this.progress_label.Paint += new System.Windows.Forms.PaintEventHandler(this.progress_label_Paint);
            // 
            // doCalib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.progress_label);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.totop);
            this.Controls.Add(this.Log);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.Stop);
            this.Controls.Add(this.topLine);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "doCalib";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.doCalib_FormClosing);
            this.Load += new System.EventHandler(this.doCalib_Load);
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progress_label)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox topLine;
        private Icon_Library.Switch Stop;
        private System.Windows.Forms.PictureBox progress;
        private System.Windows.Forms.TextBox Log;
        private Icon_Library.Switch totop;
        private System.Windows.Forms.PictureBox help_icon;
        private System.Windows.Forms.Label warning_help;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.PictureBox progress_label;
    }
}
