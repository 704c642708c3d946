namespace AppCtrl
{
    partial class envResult
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(envResult));
            this.Title = new System.Windows.Forms.Label();
            this.topLine = new System.Windows.Forms.PictureBox();
            this.Wizard = new System.Windows.Forms.Label();
            this.totop = new Icon_Library.Switch();
            this.help_icon = new System.Windows.Forms.PictureBox();
            this.warning_help = new System.Windows.Forms.Label();
            this.OK_CANCEL = new Icon_Library.Switch();
            this.env_flare_name = new System.Windows.Forms.Label();
            this.pt_offset_name = new System.Windows.Forms.Label();
            this.dl_offset_name = new System.Windows.Forms.Label();
            this.bl_offset_name = new System.Windows.Forms.Label();
            this.color_offset_name = new System.Windows.Forms.Label();
            this.sldr_darkLevel = new Icon_Library.Menu_slider();
            this.sldr_brightLevel = new Icon_Library.Menu_slider();
            this.sldr_color = new Icon_Library.Menu_slider();
            this.sldr_pictureToneW = new Icon_Library.Menu_slider();
            this.pictureMode = new Icon_Library.Menu_text();
            this.offset_pt = new System.Windows.Forms.Label();
            this.offset_dl = new System.Windows.Forms.Label();
            this.offset_bl = new System.Windows.Forms.Label();
            this.offset_cl = new System.Windows.Forms.Label();
            this.flare_level = new System.Windows.Forms.Label();
            this.er_line2 = new System.Windows.Forms.PictureBox();
            this.offset_name = new System.Windows.Forms.Label();
            this.menuList = new System.Windows.Forms.ListBox();
            this.loading_label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.er_line2)).BeginInit();
            this.SuspendLayout();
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
            this.Title.TabIndex = 16;
            this.Title.Text = "Title";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topLine
            // 
            this.topLine.BackColor = System.Drawing.Color.LightGray;
            this.topLine.Location = new System.Drawing.Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new System.Drawing.Size(800, 1);
            this.topLine.TabIndex = 17;
            this.topLine.TabStop = false;
            // 
            // Wizard
            // 
            this.Wizard.AutoSize = true;
            this.Wizard.BackColor = System.Drawing.Color.Transparent;
            this.Wizard.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Wizard.ForeColor = System.Drawing.Color.Gainsboro;
            this.Wizard.Location = new System.Drawing.Point(20, 70);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new System.Drawing.Size(45, 14);
            this.Wizard.TabIndex = 18;
            this.Wizard.Text = "Wizard";
            // 
            // totop
            // 
            this.totop.BackColor = System.Drawing.Color.Transparent;
            this.totop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("totop.BackgroundImage")));
            this.totop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.totop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.totop.Language = Icon_Library.Switch.LanguageType.Eng;
            this.totop.Location = new System.Drawing.Point(32, 540);
            this.totop.Name = "totop";
            this.totop.Size = new System.Drawing.Size(57, 35);
            this.totop.SwitchType = Icon_Library.Switch.SwType.totop;
            this.totop.TabIndex = 64;
            this.totop.TabStop = false;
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
            this.help_icon.TabIndex = 65;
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
            this.warning_help.TabIndex = 66;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            // 
            // OK_CANCEL
            // 
            this.OK_CANCEL.BackColor = System.Drawing.Color.Transparent;
            this.OK_CANCEL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK_CANCEL.BackgroundImage")));
            this.OK_CANCEL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.OK_CANCEL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OK_CANCEL.Language = Icon_Library.Switch.LanguageType.Eng;
            this.OK_CANCEL.Location = new System.Drawing.Point(657, 540);
            this.OK_CANCEL.Name = "OK_CANCEL";
            this.OK_CANCEL.Size = new System.Drawing.Size(113, 35);
            this.OK_CANCEL.SwitchType = Icon_Library.Switch.SwType.ok;
            this.OK_CANCEL.TabIndex = 67;
            this.OK_CANCEL.MouseEnter += new System.EventHandler(this.OK_CANCEL_MouseEnter);
            this.OK_CANCEL.MouseLeave += new System.EventHandler(this.OK_CANCEL_MouseLeave);
            this.OK_CANCEL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OK_CANCEL_MouseUp);
            // 
            // env_flare_name
            // 
            this.env_flare_name.BackColor = System.Drawing.Color.Transparent;
            this.env_flare_name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.env_flare_name.ForeColor = System.Drawing.Color.Silver;
            this.env_flare_name.Location = new System.Drawing.Point(53, 167);
            this.env_flare_name.Name = "env_flare_name";
            this.env_flare_name.Size = new System.Drawing.Size(226, 23);
            this.env_flare_name.TabIndex = 68;
            this.env_flare_name.Text = "環境光 (フレア) レベル";
            this.env_flare_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pt_offset_name
            // 
            this.pt_offset_name.BackColor = System.Drawing.Color.Transparent;
            this.pt_offset_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pt_offset_name.ForeColor = System.Drawing.Color.Silver;
            this.pt_offset_name.Location = new System.Drawing.Point(32, 300);
            this.pt_offset_name.Name = "pt_offset_name";
            this.pt_offset_name.Size = new System.Drawing.Size(231, 23);
            this.pt_offset_name.TabIndex = 69;
            this.pt_offset_name.Text = "Picture Tone -W";
            this.pt_offset_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dl_offset_name
            // 
            this.dl_offset_name.BackColor = System.Drawing.Color.Transparent;
            this.dl_offset_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dl_offset_name.ForeColor = System.Drawing.Color.Silver;
            this.dl_offset_name.Location = new System.Drawing.Point(32, 350);
            this.dl_offset_name.Name = "dl_offset_name";
            this.dl_offset_name.Size = new System.Drawing.Size(231, 23);
            this.dl_offset_name.TabIndex = 70;
            this.dl_offset_name.Text = "Dark Level ";
            this.dl_offset_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bl_offset_name
            // 
            this.bl_offset_name.BackColor = System.Drawing.Color.Transparent;
            this.bl_offset_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bl_offset_name.ForeColor = System.Drawing.Color.Silver;
            this.bl_offset_name.Location = new System.Drawing.Point(32, 400);
            this.bl_offset_name.Name = "bl_offset_name";
            this.bl_offset_name.Size = new System.Drawing.Size(231, 23);
            this.bl_offset_name.TabIndex = 71;
            this.bl_offset_name.Text = "Bright Level ";
            this.bl_offset_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // color_offset_name
            // 
            this.color_offset_name.BackColor = System.Drawing.Color.Transparent;
            this.color_offset_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.color_offset_name.ForeColor = System.Drawing.Color.Silver;
            this.color_offset_name.Location = new System.Drawing.Point(32, 450);
            this.color_offset_name.Name = "color_offset_name";
            this.color_offset_name.Size = new System.Drawing.Size(231, 23);
            this.color_offset_name.TabIndex = 72;
            this.color_offset_name.Text = "Color";
            this.color_offset_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sldr_darkLevel
            // 
            this.sldr_darkLevel.BackColor = System.Drawing.Color.Transparent;
            this.sldr_darkLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sldr_darkLevel.BackgroundImage")));
            this.sldr_darkLevel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.sldr_darkLevel.Enabled = false;
            this.sldr_darkLevel.Location = new System.Drawing.Point(439, 350);
            this.sldr_darkLevel.MenuType = Icon_Library.Menu_slider.MenuName.DarkLevel;
            this.sldr_darkLevel.Name = "sldr_darkLevel";
            this.sldr_darkLevel.selectIndex = 0;
            this.sldr_darkLevel.Size = new System.Drawing.Size(320, 25);
            this.sldr_darkLevel.sliderNum = 0;
            this.sldr_darkLevel.TabIndex = 73;
            //
            // sldr_brightLevel
            // 
            this.sldr_brightLevel.BackColor = System.Drawing.Color.Transparent;
            this.sldr_brightLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sldr_brightLevel.BackgroundImage")));
            this.sldr_brightLevel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.sldr_brightLevel.Enabled = false;
            this.sldr_brightLevel.Location = new System.Drawing.Point(439, 400);
            this.sldr_brightLevel.MenuType = Icon_Library.Menu_slider.MenuName.BrightLevel;
            this.sldr_brightLevel.Name = "sldr_brightLevel";
            this.sldr_brightLevel.selectIndex = 0;
            this.sldr_brightLevel.Size = new System.Drawing.Size(320, 25);
            this.sldr_brightLevel.sliderNum = 0;
            this.sldr_brightLevel.TabIndex = 74;
            //
            // sldr_color
            // 
            this.sldr_color.BackColor = System.Drawing.Color.Transparent;
            this.sldr_color.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sldr_color.BackgroundImage")));
            this.sldr_color.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.sldr_color.Enabled = false;
            this.sldr_color.Location = new System.Drawing.Point(439, 450);
            this.sldr_color.MenuType = Icon_Library.Menu_slider.MenuName.Color;
            this.sldr_color.Name = "sldr_color";
            this.sldr_color.selectIndex = 0;
            this.sldr_color.Size = new System.Drawing.Size(320, 25);
            this.sldr_color.sliderNum = 0;
            this.sldr_color.TabIndex = 75;
            //
            // sldr_pictureToneW
            // 
            this.sldr_pictureToneW.BackColor = System.Drawing.Color.Transparent;
            this.sldr_pictureToneW.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sldr_pictureToneW.BackgroundImage")));
            this.sldr_pictureToneW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.sldr_pictureToneW.Enabled = false;
            this.sldr_pictureToneW.Location = new System.Drawing.Point(439, 300);
            this.sldr_pictureToneW.MenuType = Icon_Library.Menu_slider.MenuName.PictureTone_W;
            this.sldr_pictureToneW.Name = "sldr_pictureToneW";
            this.sldr_pictureToneW.selectIndex = 0;
            this.sldr_pictureToneW.Size = new System.Drawing.Size(320, 25);
            this.sldr_pictureToneW.sliderNum = 0;
            this.sldr_pictureToneW.TabIndex = 76;
            //
            // pictureMode
            // 
            this.pictureMode.BackColor = System.Drawing.Color.Transparent;
            this.pictureMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureMode.BackgroundImage")));
            this.pictureMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureMode.Location = new System.Drawing.Point(439, 236);
            this.pictureMode.MenuType = Icon_Library.Menu_text.MenuName.PictureMode;
            this.pictureMode.Name = "pictureMode";
            this.pictureMode.selectIndex = 0;
            this.pictureMode.Size = new System.Drawing.Size(320, 25);
            this.pictureMode.TabIndex = 77;
            this.pictureMode.WindowText = null;
            this.pictureMode.textBase_DClk += new System.EventHandler(this.pictureMode_textBase_DClk);
            // 
            // offset_pt
            // 
            this.offset_pt.BackColor = System.Drawing.Color.Transparent;
            this.offset_pt.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offset_pt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.offset_pt.Location = new System.Drawing.Point(269, 300);
            this.offset_pt.Name = "offset_pt";
            this.offset_pt.Size = new System.Drawing.Size(76, 23);
            this.offset_pt.TabIndex = 78;
            this.offset_pt.Text = " + 3";
            this.offset_pt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // offset_dl
            // 
            this.offset_dl.BackColor = System.Drawing.Color.Transparent;
            this.offset_dl.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offset_dl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.offset_dl.Location = new System.Drawing.Point(269, 350);
            this.offset_dl.Name = "offset_dl";
            this.offset_dl.Size = new System.Drawing.Size(76, 23);
            this.offset_dl.TabIndex = 79;
            this.offset_dl.Text = " + 3";
            this.offset_dl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // offset_bl
            // 
            this.offset_bl.BackColor = System.Drawing.Color.Transparent;
            this.offset_bl.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offset_bl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.offset_bl.Location = new System.Drawing.Point(269, 400);
            this.offset_bl.Name = "offset_bl";
            this.offset_bl.Size = new System.Drawing.Size(76, 23);
            this.offset_bl.TabIndex = 80;
            this.offset_bl.Text = " + 3";
            this.offset_bl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // offset_cl
            // 
            this.offset_cl.BackColor = System.Drawing.Color.Transparent;
            this.offset_cl.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offset_cl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(154)))), ((int)(((byte)(0)))));
            this.offset_cl.Location = new System.Drawing.Point(269, 450);
            this.offset_cl.Name = "offset_cl";
            this.offset_cl.Size = new System.Drawing.Size(76, 23);
            this.offset_cl.TabIndex = 81;
            this.offset_cl.Text = " + 3";
            this.offset_cl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // flare_level
            // 
            this.flare_level.BackColor = System.Drawing.Color.Transparent;
            this.flare_level.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.flare_level.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.flare_level.Location = new System.Drawing.Point(274, 159);
            this.flare_level.Name = "flare_level";
            this.flare_level.Size = new System.Drawing.Size(117, 36);
            this.flare_level.TabIndex = 82;
            this.flare_level.Text = "0.67%";
            this.flare_level.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // er_line2
            // 
            this.er_line2.BackColor = System.Drawing.Color.Gray;
            this.er_line2.Location = new System.Drawing.Point(32, 205);
            this.er_line2.Name = "er_line2";
            this.er_line2.Size = new System.Drawing.Size(736, 1);
            this.er_line2.TabIndex = 83;
            this.er_line2.TabStop = false;
            // 
            // offset_name
            // 
            this.offset_name.BackColor = System.Drawing.Color.Transparent;
            this.offset_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.offset_name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.offset_name.Location = new System.Drawing.Point(294, 263);
            this.offset_name.Name = "offset_name";
            this.offset_name.Size = new System.Drawing.Size(74, 23);
            this.offset_name.TabIndex = 84;
            this.offset_name.Text = "オフセット";
            this.offset_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // menuList
            // 
            this.menuList.BackColor = System.Drawing.Color.Black;
            this.menuList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.menuList.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.menuList.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.menuList.FormattingEnabled = true;
            this.menuList.ItemHeight = 15;
            this.menuList.Items.AddRange(new object[] {
            "list"});
            this.menuList.Location = new System.Drawing.Point(690, 250);
            this.menuList.Name = "menuList";
            this.menuList.Size = new System.Drawing.Size(78, 30);
            this.menuList.TabIndex = 91;
            this.menuList.Visible = false;
            this.menuList.SelectedIndexChanged += new System.EventHandler(this.menuList_SelectedIndexChanged);
            // 
            // loading_label
            // 
            this.loading_label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loading_label.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.loading_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.loading_label.Location = new System.Drawing.Point(310, 350);
            this.loading_label.Name = "loading_label";
            this.loading_label.Size = new System.Drawing.Size(180, 50);
            this.loading_label.TabIndex = 92;
            this.loading_label.Text = "Loading . . .";
            this.loading_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.loading_label.Visible = false;
            // 
            // envResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.loading_label);
            this.Controls.Add(this.menuList);
            this.Controls.Add(this.offset_name);
            this.Controls.Add(this.er_line2);
            this.Controls.Add(this.flare_level);
            this.Controls.Add(this.offset_cl);
            this.Controls.Add(this.offset_bl);
            this.Controls.Add(this.offset_dl);
            this.Controls.Add(this.offset_pt);
            this.Controls.Add(this.pictureMode);
            this.Controls.Add(this.sldr_pictureToneW);
            this.Controls.Add(this.sldr_color);
            this.Controls.Add(this.sldr_brightLevel);
            this.Controls.Add(this.sldr_darkLevel);
            this.Controls.Add(this.color_offset_name);
            this.Controls.Add(this.bl_offset_name);
            this.Controls.Add(this.dl_offset_name);
            this.Controls.Add(this.pt_offset_name);
            this.Controls.Add(this.env_flare_name);
            this.Controls.Add(this.OK_CANCEL);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.totop);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.topLine);
            this.Controls.Add(this.Title);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "envResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.envResult_FormClosing);
            this.Load += new System.EventHandler(this.envResult_Load);
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.er_line2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.PictureBox topLine;
        private System.Windows.Forms.Label Wizard;
        private Icon_Library.Switch totop;
        private System.Windows.Forms.PictureBox help_icon;
        private System.Windows.Forms.Label warning_help;
        private Icon_Library.Switch OK_CANCEL;
        private System.Windows.Forms.Label env_flare_name;
        private System.Windows.Forms.Label pt_offset_name;
        private System.Windows.Forms.Label dl_offset_name;
        private System.Windows.Forms.Label bl_offset_name;
        private System.Windows.Forms.Label color_offset_name;
        private Icon_Library.Menu_slider sldr_darkLevel;
        private Icon_Library.Menu_slider sldr_brightLevel;
        private Icon_Library.Menu_slider sldr_color;
        private Icon_Library.Menu_slider sldr_pictureToneW;
        private Icon_Library.Menu_text pictureMode;
        private System.Windows.Forms.Label offset_pt;
        private System.Windows.Forms.Label offset_dl;
        private System.Windows.Forms.Label offset_bl;
        private System.Windows.Forms.Label offset_cl;
        private System.Windows.Forms.Label flare_level;
        private System.Windows.Forms.PictureBox er_line2;
        private System.Windows.Forms.Label offset_name;
        private System.Windows.Forms.ListBox menuList;
        private System.Windows.Forms.Label loading_label;

    }
}
