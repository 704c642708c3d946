namespace AppCtrl
{
    partial class createProfile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(createProfile));
            this.Title = new System.Windows.Forms.Label();
            this.topLine = new System.Windows.Forms.PictureBox();
            this.totop = new Icon_Library.Switch();
            this.Wizard = new System.Windows.Forms.Label();
            this.help_icon = new System.Windows.Forms.PictureBox();
            this.warning_help = new System.Windows.Forms.Label();
            this.red_y = new System.Windows.Forms.TextBox();
            this.red_x = new System.Windows.Forms.TextBox();
            this.green_x = new System.Windows.Forms.TextBox();
            this.green_y = new System.Windows.Forms.TextBox();
            this.blue_x = new System.Windows.Forms.TextBox();
            this.blue_y = new System.Windows.Forms.TextBox();
            this.white_x = new System.Windows.Forms.TextBox();
            this.white_y = new System.Windows.Forms.TextBox();
            this.white_name = new System.Windows.Forms.Label();
            this.red_name = new System.Windows.Forms.Label();
            this.green_name = new System.Windows.Forms.Label();
            this.blue_name = new System.Windows.Forms.Label();
            this.x_name = new System.Windows.Forms.Label();
            this.y_name = new System.Windows.Forms.Label();
            this.color_space = new System.Windows.Forms.GroupBox();
            this.cs_preset_name = new System.Windows.Forms.Label();
            this.cs_line = new System.Windows.Forms.PictureBox();
            this.cs_box = new System.Windows.Forms.ComboBox();
            this.color_temp = new System.Windows.Forms.GroupBox();
            this.ct_preset_name = new System.Windows.Forms.Label();
            this.ct_line = new System.Windows.Forms.PictureBox();
            this.ct_box = new System.Windows.Forms.ComboBox();
            this.y_name1 = new System.Windows.Forms.Label();
            this.x_name1 = new System.Windows.Forms.Label();
            this.gamma = new System.Windows.Forms.GroupBox();
            this.gm_preset_name = new System.Windows.Forms.Label();
            this.gm_line = new System.Windows.Forms.PictureBox();
            this.gm_box = new System.Windows.Forms.ComboBox();
            this.info = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.author = new System.Windows.Forms.TextBox();
            this.author_name = new System.Windows.Forms.Label();
            this.filter_box = new System.Windows.Forms.ComboBox();
            this.filter_name = new System.Windows.Forms.Label();
            this.profilename = new System.Windows.Forms.TextBox();
            this.profilename_name = new System.Windows.Forms.Label();
            this.do_button = new Icon_Library.Switch();
            this.saveColorProfDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).BeginInit();
            this.color_space.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cs_line)).BeginInit();
            this.color_temp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ct_line)).BeginInit();
            this.gamma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gm_line)).BeginInit();
            this.info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.Title.TabIndex = 54;
            this.Title.Text = "Title";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topLine
            // 
            this.topLine.BackColor = System.Drawing.Color.LightGray;
            this.topLine.Location = new System.Drawing.Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new System.Drawing.Size(800, 1);
            this.topLine.TabIndex = 53;
            this.topLine.TabStop = false;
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
            this.totop.SwitchType = (short)(5);
            this.totop.TabIndex = 55;
            this.totop.TabStop = false;
            this.totop.MouseEnter += new System.EventHandler(this.totop_MouseEnter);
            this.totop.MouseLeave += new System.EventHandler(this.totop_MouseLeave);
            this.totop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.totop_MouseUp);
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
            this.Wizard.TabIndex = 56;
            this.Wizard.Text = "Wizard";
            // 
            // help_icon
            // 
            this.help_icon.BackColor = System.Drawing.Color.Transparent;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button40_a;
            this.help_icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.help_icon.Location = new System.Drawing.Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new System.Drawing.Size(30, 30);
            this.help_icon.TabIndex = 58;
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
            this.warning_help.TabIndex = 57;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            // 
            // red_y
            // 
            this.red_y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.red_y.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.red_y.ForeColor = System.Drawing.Color.Black;
            this.red_y.Location = new System.Drawing.Point(58, 88);
            this.red_y.MaxLength = 6;
            this.red_y.Name = "red_y";
            this.red_y.ShortcutsEnabled = false;
            this.red_y.Size = new System.Drawing.Size(75, 26);
            this.red_y.TabIndex = 61;
            this.red_y.Text = "0.330";
            this.red_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.red_y.WordWrap = false;
            this.red_y.TextChanged += new System.EventHandler(this.red_y_TextChanged);
            this.red_y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.red_y_KeyUp);
            // 
            // red_x
            // 
            this.red_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.red_x.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.red_x.ForeColor = System.Drawing.Color.Black;
            this.red_x.Location = new System.Drawing.Point(58, 53);
            this.red_x.MaxLength = 6;
            this.red_x.Name = "red_x";
            this.red_x.ShortcutsEnabled = false;
            this.red_x.Size = new System.Drawing.Size(75, 26);
            this.red_x.TabIndex = 60;
            this.red_x.Text = "0.640";
            this.red_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.red_x.WordWrap = false;
            this.red_x.TextChanged += new System.EventHandler(this.red_x_TextChanged);
            this.red_x.KeyUp += new System.Windows.Forms.KeyEventHandler(this.red_x_KeyUp);
            // 
            // green_x
            // 
            this.green_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.green_x.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.green_x.ForeColor = System.Drawing.Color.Black;
            this.green_x.Location = new System.Drawing.Point(139, 54);
            this.green_x.MaxLength = 6;
            this.green_x.Name = "green_x";
            this.green_x.ShortcutsEnabled = false;
            this.green_x.Size = new System.Drawing.Size(75, 26);
            this.green_x.TabIndex = 62;
            this.green_x.Text = "0.300";
            this.green_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.green_x.WordWrap = false;
            this.green_x.TextChanged += new System.EventHandler(this.green_x_TextChanged);
            this.green_x.KeyUp += new System.Windows.Forms.KeyEventHandler(this.green_x_KeyUp);
            // 
            // green_y
            // 
            this.green_y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))));
            this.green_y.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.green_y.ForeColor = System.Drawing.Color.Black;
            this.green_y.Location = new System.Drawing.Point(139, 88);
            this.green_y.MaxLength = 6;
            this.green_y.Name = "green_y";
            this.green_y.ShortcutsEnabled = false;
            this.green_y.Size = new System.Drawing.Size(75, 26);
            this.green_y.TabIndex = 63;
            this.green_y.Text = "0.600";
            this.green_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.green_y.WordWrap = false;
            this.green_y.TextChanged += new System.EventHandler(this.green_y_TextChanged);
            this.green_y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.green_y_KeyUp);
            // 
            // blue_x
            // 
            this.blue_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.blue_x.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.blue_x.ForeColor = System.Drawing.Color.Black;
            this.blue_x.Location = new System.Drawing.Point(220, 54);
            this.blue_x.MaxLength = 6;
            this.blue_x.Name = "blue_x";
            this.blue_x.ShortcutsEnabled = false;
            this.blue_x.Size = new System.Drawing.Size(75, 26);
            this.blue_x.TabIndex = 64;
            this.blue_x.Text = "0.150";
            this.blue_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.blue_x.WordWrap = false;
            this.blue_x.TextChanged += new System.EventHandler(this.blue_x_TextChanged);
            this.blue_x.KeyUp += new System.Windows.Forms.KeyEventHandler(this.blue_x_KeyUp);
            // 
            // blue_y
            // 
            this.blue_y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.blue_y.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.blue_y.ForeColor = System.Drawing.Color.Black;
            this.blue_y.Location = new System.Drawing.Point(220, 88);
            this.blue_y.MaxLength = 6;
            this.blue_y.Name = "blue_y";
            this.blue_y.ShortcutsEnabled = false;
            this.blue_y.Size = new System.Drawing.Size(75, 26);
            this.blue_y.TabIndex = 65;
            this.blue_y.Text = "0.060";
            this.blue_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.blue_y.WordWrap = false;
            this.blue_y.TextChanged += new System.EventHandler(this.blue_y_TextChanged);
            this.blue_y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.blue_y_KeyUp);
            // 
            // white_x
            // 
            this.white_x.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.white_x.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.white_x.ForeColor = System.Drawing.Color.Black;
            this.white_x.Location = new System.Drawing.Point(71, 53);
            this.white_x.MaxLength = 6;
            this.white_x.Name = "white_x";
            this.white_x.ShortcutsEnabled = false;
            this.white_x.Size = new System.Drawing.Size(75, 26);
            this.white_x.TabIndex = 66;
            this.white_x.Text = "0.3127";
            this.white_x.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.white_x.WordWrap = false;
            this.white_x.TextChanged += new System.EventHandler(this.white_x_TextChanged);
            this.white_x.KeyUp += new System.Windows.Forms.KeyEventHandler(this.white_x_KeyUp);
            // 
            // white_y
            // 
            this.white_y.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.white_y.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.white_y.ForeColor = System.Drawing.Color.Black;
            this.white_y.Location = new System.Drawing.Point(71, 88);
            this.white_y.MaxLength = 6;
            this.white_y.Name = "white_y";
            this.white_y.ShortcutsEnabled = false;
            this.white_y.Size = new System.Drawing.Size(75, 26);
            this.white_y.TabIndex = 67;
            this.white_y.Text = "0.3290";
            this.white_y.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.white_y.WordWrap = false;
            this.white_y.TextChanged += new System.EventHandler(this.white_y_TextChanged);
            this.white_y.KeyUp += new System.Windows.Forms.KeyEventHandler(this.white_y_KeyUp);
            // 
            // white_name
            // 
            this.white_name.BackColor = System.Drawing.Color.Transparent;
            this.white_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.white_name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.white_name.Location = new System.Drawing.Point(71, 27);
            this.white_name.Name = "white_name";
            this.white_name.Size = new System.Drawing.Size(75, 23);
            this.white_name.TabIndex = 68;
            this.white_name.Text = "White";
            this.white_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // red_name
            // 
            this.red_name.BackColor = System.Drawing.Color.Transparent;
            this.red_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.red_name.ForeColor = System.Drawing.Color.Red;
            this.red_name.Location = new System.Drawing.Point(55, 27);
            this.red_name.Name = "red_name";
            this.red_name.Size = new System.Drawing.Size(75, 23);
            this.red_name.TabIndex = 69;
            this.red_name.Text = "Red";
            this.red_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // green_name
            // 
            this.green_name.BackColor = System.Drawing.Color.Transparent;
            this.green_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.green_name.ForeColor = System.Drawing.Color.Lime;
            this.green_name.Location = new System.Drawing.Point(136, 27);
            this.green_name.Name = "green_name";
            this.green_name.Size = new System.Drawing.Size(75, 23);
            this.green_name.TabIndex = 70;
            this.green_name.Text = "Green";
            this.green_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // blue_name
            // 
            this.blue_name.BackColor = System.Drawing.Color.Transparent;
            this.blue_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.blue_name.ForeColor = System.Drawing.Color.Blue;
            this.blue_name.Location = new System.Drawing.Point(217, 27);
            this.blue_name.Name = "blue_name";
            this.blue_name.Size = new System.Drawing.Size(75, 23);
            this.blue_name.TabIndex = 71;
            this.blue_name.Text = "Blue";
            this.blue_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // x_name
            // 
            this.x_name.BackColor = System.Drawing.Color.Transparent;
            this.x_name.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.x_name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.x_name.Location = new System.Drawing.Point(14, 52);
            this.x_name.Name = "x_name";
            this.x_name.Size = new System.Drawing.Size(38, 23);
            this.x_name.TabIndex = 72;
            this.x_name.Text = "x";
            this.x_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // y_name
            // 
            this.y_name.BackColor = System.Drawing.Color.Transparent;
            this.y_name.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.y_name.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.y_name.Location = new System.Drawing.Point(14, 88);
            this.y_name.Name = "y_name";
            this.y_name.Size = new System.Drawing.Size(38, 23);
            this.y_name.TabIndex = 73;
            this.y_name.Text = "y";
            this.y_name.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // color_space
            // 
            this.color_space.BackColor = System.Drawing.Color.Transparent;
            this.color_space.Controls.Add(this.cs_preset_name);
            this.color_space.Controls.Add(this.cs_line);
            this.color_space.Controls.Add(this.cs_box);
            this.color_space.Controls.Add(this.y_name);
            this.color_space.Controls.Add(this.x_name);
            this.color_space.Controls.Add(this.blue_name);
            this.color_space.Controls.Add(this.red_y);
            this.color_space.Controls.Add(this.green_name);
            this.color_space.Controls.Add(this.red_x);
            this.color_space.Controls.Add(this.red_name);
            this.color_space.Controls.Add(this.green_y);
            this.color_space.Controls.Add(this.green_x);
            this.color_space.Controls.Add(this.blue_x);
            this.color_space.Controls.Add(this.blue_y);
            this.color_space.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.color_space.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.color_space.Location = new System.Drawing.Point(35, 145);
            this.color_space.Name = "color_space";
            this.color_space.Size = new System.Drawing.Size(320, 180);
            this.color_space.TabIndex = 74;
            this.color_space.TabStop = false;
            this.color_space.Text = " Color Space ";
            // 
            // cs_preset_name
            // 
            this.cs_preset_name.AutoSize = true;
            this.cs_preset_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cs_preset_name.Location = new System.Drawing.Point(15, 140);
            this.cs_preset_name.Name = "cs_preset_name";
            this.cs_preset_name.Size = new System.Drawing.Size(50, 14);
            this.cs_preset_name.TabIndex = 77;
            this.cs_preset_name.Text = "preset";
            // 
            // cs_line
            // 
            this.cs_line.BackColor = System.Drawing.Color.DimGray;
            this.cs_line.Location = new System.Drawing.Point(10, 127);
            this.cs_line.Name = "cs_line";
            this.cs_line.Size = new System.Drawing.Size(300, 1);
            this.cs_line.TabIndex = 76;
            this.cs_line.TabStop = false;
            // 
            // cs_box
            // 
            this.cs_box.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cs_box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cs_box.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cs_box.ForeColor = System.Drawing.Color.DimGray;
            this.cs_box.FormattingEnabled = true;
            this.cs_box.Items.AddRange(new object[] {
            "Custom",
            "HDTV",
            "NTSC",
            "PAL",
            "DCI",
            "sRGB",
            "Adobe RGB"});
            this.cs_box.Location = new System.Drawing.Point(185, 137);
            this.cs_box.Name = "cs_box";
            this.cs_box.Size = new System.Drawing.Size(110, 21);
            this.cs_box.TabIndex = 75;
            this.cs_box.TabStop = false;
            this.cs_box.SelectedIndexChanged += new System.EventHandler(this.cs_box_SelectedIndexChanged);
            // 
            // color_temp
            // 
            this.color_temp.BackColor = System.Drawing.Color.Transparent;
            this.color_temp.Controls.Add(this.ct_preset_name);
            this.color_temp.Controls.Add(this.white_x);
            this.color_temp.Controls.Add(this.ct_line);
            this.color_temp.Controls.Add(this.white_y);
            this.color_temp.Controls.Add(this.ct_box);
            this.color_temp.Controls.Add(this.y_name1);
            this.color_temp.Controls.Add(this.x_name1);
            this.color_temp.Controls.Add(this.white_name);
            this.color_temp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.color_temp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.color_temp.Location = new System.Drawing.Point(362, 145);
            this.color_temp.Name = "color_temp";
            this.color_temp.Size = new System.Drawing.Size(200, 180);
            this.color_temp.TabIndex = 78;
            this.color_temp.TabStop = false;
            this.color_temp.Text = " Color Temp ";
            // 
            // ct_preset_name
            // 
            this.ct_preset_name.AutoSize = true;
            this.ct_preset_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ct_preset_name.Location = new System.Drawing.Point(10, 140);
            this.ct_preset_name.Name = "ct_preset_name";
            this.ct_preset_name.Size = new System.Drawing.Size(50, 14);
            this.ct_preset_name.TabIndex = 77;
            this.ct_preset_name.Text = "preset";
            // 
            // ct_line
            // 
            this.ct_line.BackColor = System.Drawing.Color.DimGray;
            this.ct_line.Location = new System.Drawing.Point(10, 127);
            this.ct_line.Name = "ct_line";
            this.ct_line.Size = new System.Drawing.Size(180, 1);
            this.ct_line.TabIndex = 76;
            this.ct_line.TabStop = false;
            // 
            // ct_box
            // 
            this.ct_box.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ct_box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ct_box.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ct_box.ForeColor = System.Drawing.Color.DimGray;
            this.ct_box.FormattingEnabled = true;
            this.ct_box.Items.AddRange(new object[] {
            "Custom",
            "D50 ",
            "D55",
            "D65",
            "D75",
            "D93",
            "illuminant A",
            "illuminant B",
            "illuminant C",
            "illuminant E",
            "DCI"});
            this.ct_box.Location = new System.Drawing.Point(71, 137);
            this.ct_box.Name = "ct_box";
            this.ct_box.Size = new System.Drawing.Size(110, 21);
            this.ct_box.TabIndex = 75;
            this.ct_box.TabStop = false;
            this.ct_box.SelectedIndexChanged += new System.EventHandler(this.ct_box_SelectedIndexChanged);
            // 
            // y_name1
            // 
            this.y_name1.BackColor = System.Drawing.Color.Transparent;
            this.y_name1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.y_name1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.y_name1.Location = new System.Drawing.Point(27, 89);
            this.y_name1.Name = "y_name1";
            this.y_name1.Size = new System.Drawing.Size(38, 23);
            this.y_name1.TabIndex = 73;
            this.y_name1.Text = "y";
            this.y_name1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // x_name1
            // 
            this.x_name1.BackColor = System.Drawing.Color.Transparent;
            this.x_name1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.x_name1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.x_name1.Location = new System.Drawing.Point(27, 52);
            this.x_name1.Name = "x_name1";
            this.x_name1.Size = new System.Drawing.Size(38, 23);
            this.x_name1.TabIndex = 72;
            this.x_name1.Text = "x";
            this.x_name1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gamma
            // 
            this.gamma.BackColor = System.Drawing.Color.Transparent;
            this.gamma.Controls.Add(this.gm_preset_name);
            this.gamma.Controls.Add(this.gm_line);
            this.gamma.Controls.Add(this.gm_box);
            this.gamma.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gamma.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gamma.Location = new System.Drawing.Point(570, 145);
            this.gamma.Name = "gamma";
            this.gamma.Size = new System.Drawing.Size(200, 180);
            this.gamma.TabIndex = 79;
            this.gamma.TabStop = false;
            this.gamma.Text = " Gamma ";
            // 
            // gm_preset_name
            // 
            this.gm_preset_name.AutoSize = true;
            this.gm_preset_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gm_preset_name.Location = new System.Drawing.Point(9, 140);
            this.gm_preset_name.Name = "gm_preset_name";
            this.gm_preset_name.Size = new System.Drawing.Size(50, 14);
            this.gm_preset_name.TabIndex = 78;
            this.gm_preset_name.Text = "preset";
            // 
            // gm_line
            // 
            this.gm_line.BackColor = System.Drawing.Color.DimGray;
            this.gm_line.Location = new System.Drawing.Point(10, 127);
            this.gm_line.Name = "gm_line";
            this.gm_line.Size = new System.Drawing.Size(180, 1);
            this.gm_line.TabIndex = 76;
            this.gm_line.TabStop = false;
            // 
            // gm_box
            // 
            this.gm_box.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gm_box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gm_box.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gm_box.ForeColor = System.Drawing.Color.DimGray;
            this.gm_box.FormattingEnabled = true;
            this.gm_box.Items.AddRange(new object[] {
            "1.8",
            "1.9",
            "2.0",
            "2.1",
            "2.2",
            "2.3",
            "2.4",
            "2.5",
            "2.6"});
            this.gm_box.Location = new System.Drawing.Point(71, 137);
            this.gm_box.Name = "gm_box";
            this.gm_box.Size = new System.Drawing.Size(110, 21);
            this.gm_box.TabIndex = 75;
            this.gm_box.TabStop = false;
            this.gm_box.SelectedIndexChanged += new System.EventHandler(this.gm_box_SelectedIndexChanged);
            // 
            // info
            // 
            this.info.BackColor = System.Drawing.Color.Transparent;
            this.info.Controls.Add(this.pictureBox1);
            this.info.Controls.Add(this.author);
            this.info.Controls.Add(this.author_name);
            this.info.Controls.Add(this.filter_box);
            this.info.Controls.Add(this.filter_name);
            this.info.Controls.Add(this.profilename);
            this.info.Controls.Add(this.profilename_name);
            this.info.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.info.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.info.Location = new System.Drawing.Point(35, 345);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(320, 159);
            this.info.TabIndex = 80;
            this.info.TabStop = false;
            this.info.Text = " Information";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox1.Location = new System.Drawing.Point(22, 111);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 1);
            this.pictureBox1.TabIndex = 78;
            this.pictureBox1.TabStop = false;
            // 
            // author
            // 
            this.author.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.author.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.author.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.author.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.author.Location = new System.Drawing.Point(85, 126);
            this.author.MaxLength = 32;
            this.author.Name = "author";
            this.author.Size = new System.Drawing.Size(210, 14);
            this.author.TabIndex = 82;
            this.author.TabStop = false;
            this.author.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.author.TextChanged += new System.EventHandler(this.author_TextChanged);
            // 
            // author_name
            // 
            this.author_name.AutoSize = true;
            this.author_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.author_name.Location = new System.Drawing.Point(15, 126);
            this.author_name.Name = "author_name";
            this.author_name.Size = new System.Drawing.Size(53, 14);
            this.author_name.TabIndex = 81;
            this.author_name.Text = "Author";
            // 
            // filter_box
            // 
            this.filter_box.BackColor = System.Drawing.Color.WhiteSmoke;
            this.filter_box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filter_box.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filter_box.ForeColor = System.Drawing.Color.DimGray;
            this.filter_box.FormattingEnabled = true;
            this.filter_box.Items.AddRange(new object[] {
            "Normal",
            "Wide"});
            this.filter_box.Location = new System.Drawing.Point(185, 71);
            this.filter_box.Name = "filter_box";
            this.filter_box.Size = new System.Drawing.Size(110, 21);
            this.filter_box.TabIndex = 78;
            this.filter_box.TabStop = false;
            this.filter_box.SelectedIndexChanged += new System.EventHandler(this.filter_box_SelectedIndexChanged);
            // 
            // filter_name
            // 
            this.filter_name.AutoSize = true;
            this.filter_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.filter_name.Location = new System.Drawing.Point(15, 74);
            this.filter_name.Name = "filter_name";
            this.filter_name.Size = new System.Drawing.Size(82, 14);
            this.filter_name.TabIndex = 80;
            this.filter_name.Text = "Filter Type";
            // 
            // profilename
            // 
            this.profilename.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.profilename.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.profilename.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.profilename.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.profilename.Location = new System.Drawing.Point(185, 36);
            this.profilename.MaxLength = 12;
            this.profilename.Name = "profilename";
            this.profilename.Size = new System.Drawing.Size(110, 17);
            this.profilename.TabIndex = 79;
            this.profilename.TabStop = false;
            this.profilename.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.profilename.TextChanged += new System.EventHandler(this.profilename_TextChanged);
            // 
            // profilename_name
            // 
            this.profilename_name.AutoSize = true;
            this.profilename_name.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.profilename_name.Location = new System.Drawing.Point(15, 36);
            this.profilename_name.Name = "profilename_name";
            this.profilename_name.Size = new System.Drawing.Size(94, 14);
            this.profilename_name.TabIndex = 78;
            this.profilename_name.Text = "Profile Name";
            // 
            // do_button
            // 
            this.do_button.BackColor = System.Drawing.Color.Transparent;
            this.do_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("do_button.BackgroundImage")));
            this.do_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.do_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.do_button.Language = 0;
            this.do_button.Location = new System.Drawing.Point(657, 540);
            this.do_button.Name = "do_button";
            this.do_button.Size = new System.Drawing.Size(113, 35);
            this.do_button.SwitchType = (short)(3);
            this.do_button.TabIndex = 81;
            this.do_button.TabStop = false;
            this.do_button.MouseEnter += new System.EventHandler(this.do_button_MouseEnter);
            this.do_button.MouseLeave += new System.EventHandler(this.do_button_MouseLeave);
            this.do_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.do_button_MouseUp);
            // 
            // saveColorProfDialog
            // 
            this.saveColorProfDialog.DefaultExt = "prof";
            this.saveColorProfDialog.Filter = "\"Color Profile Data (*.prof) |*.prof|All Files|*.*\"";
            this.saveColorProfDialog.Title = "Save color profile data";
            this.saveColorProfDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveColorProfDialog_FileOk);
            // 
            // createProfile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.do_button);
            this.Controls.Add(this.info);
            this.Controls.Add(this.gamma);
            this.Controls.Add(this.color_temp);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.totop);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.topLine);
            this.Controls.Add(this.color_space);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "createProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.createProfile_FormClosing);
            this.Load += new System.EventHandler(this.createProfile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).EndInit();
            this.color_space.ResumeLayout(false);
            this.color_space.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cs_line)).EndInit();
            this.color_temp.ResumeLayout(false);
            this.color_temp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ct_line)).EndInit();
            this.gamma.ResumeLayout(false);
            this.gamma.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gm_line)).EndInit();
            this.info.ResumeLayout(false);
            this.info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.PictureBox topLine;
        private Icon_Library.Switch totop;
        private System.Windows.Forms.Label Wizard;
        private System.Windows.Forms.PictureBox help_icon;
        private System.Windows.Forms.Label warning_help;
        private System.Windows.Forms.TextBox red_y;
        private System.Windows.Forms.TextBox red_x;
        private System.Windows.Forms.TextBox green_x;
        private System.Windows.Forms.TextBox green_y;
        private System.Windows.Forms.TextBox blue_x;
        private System.Windows.Forms.TextBox blue_y;
        private System.Windows.Forms.TextBox white_x;
        private System.Windows.Forms.TextBox white_y;
        private System.Windows.Forms.Label white_name;
        private System.Windows.Forms.Label red_name;
        private System.Windows.Forms.Label green_name;
        private System.Windows.Forms.Label blue_name;
        private System.Windows.Forms.Label x_name;
        private System.Windows.Forms.Label y_name;
        private System.Windows.Forms.GroupBox color_space;
        private System.Windows.Forms.ComboBox cs_box;
        private System.Windows.Forms.Label cs_preset_name;
        private System.Windows.Forms.PictureBox cs_line;
        private System.Windows.Forms.GroupBox color_temp;
        private System.Windows.Forms.Label ct_preset_name;
        private System.Windows.Forms.PictureBox ct_line;
        private System.Windows.Forms.ComboBox ct_box;
        private System.Windows.Forms.Label y_name1;
        private System.Windows.Forms.Label x_name1;
        private System.Windows.Forms.GroupBox gamma;
        private System.Windows.Forms.PictureBox gm_line;
        private System.Windows.Forms.ComboBox gm_box;
        private System.Windows.Forms.GroupBox info;
        private System.Windows.Forms.Label profilename_name;
        private System.Windows.Forms.TextBox profilename;
        private Icon_Library.Switch do_button;
        private System.Windows.Forms.Label gm_preset_name;
        private System.Windows.Forms.ComboBox filter_box;
        private System.Windows.Forms.Label filter_name;
        private System.Windows.Forms.SaveFileDialog saveColorProfDialog;
        private System.Windows.Forms.TextBox author;
        private System.Windows.Forms.Label author_name;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
