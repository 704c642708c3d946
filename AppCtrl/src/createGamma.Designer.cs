namespace AppCtrl
{
    partial class createGamma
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(createGamma));
            this.timerGraph = new System.Windows.Forms.Timer(this.components);
            this.help_icon = new System.Windows.Forms.PictureBox();
            this.warning_help = new System.Windows.Forms.Label();
            this.Title = new System.Windows.Forms.Label();
            this.topLine = new System.Windows.Forms.PictureBox();
            this.Wizard = new System.Windows.Forms.Label();
            this.gboxAdjust = new System.Windows.Forms.GroupBox();
            this.listCorrection = new System.Windows.Forms.ListBox();
            this.point_cursor = new System.Windows.Forms.PictureBox();
            this.label_100 = new System.Windows.Forms.Label();
            this.label_50 = new System.Windows.Forms.Label();
            this.label_0 = new System.Windows.Forms.Label();
            this.label_0_0 = new System.Windows.Forms.Label();
            this.label_0_512 = new System.Windows.Forms.Label();
            this.label_0_1023 = new System.Windows.Forms.Label();
            this.labelOutputValue = new System.Windows.Forms.Label();
            this.labelInputValue = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.labelInput = new System.Windows.Forms.Label();
            this.pbxGraph = new System.Windows.Forms.PictureBox();
            this.sliderOutput = new Icon_Library.Custom_slider();
            this.sliderInput = new Icon_Library.Custom_slider();
            this.gboxColor = new System.Windows.Forms.GroupBox();
            this.swBlue = new Icon_Library.Switch();
            this.swGreen = new Icon_Library.Switch();
            this.swRed = new Icon_Library.Switch();
            this.swWhite = new Icon_Library.Switch();
            this.menuCorrection = new Icon_Library.Menu_text();
            this.swSave = new Icon_Library.Switch();
            this.swReset = new Icon_Library.Switch();
            this.menuTarget = new Icon_Library.Menu_text();
            this.totop = new Icon_Library.Switch();
            this.listTarget = new System.Windows.Forms.ListBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).BeginInit();
            this.gboxAdjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.point_cursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraph)).BeginInit();
            this.gboxColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerGraph
            // 
            this.timerGraph.Enabled = true;
            this.timerGraph.Tick += new System.EventHandler(this.timerGraph_Tick);
            // 
            // help_icon
            // 
            this.help_icon.BackColor = System.Drawing.Color.Transparent;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button40_a;
            this.help_icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.help_icon.Location = new System.Drawing.Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new System.Drawing.Size(30, 30);
            this.help_icon.TabIndex = 59;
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
            this.warning_help.TabIndex = 60;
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
            this.Title.TabIndex = 61;
            this.Title.Text = "Title";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topLine
            // 
            this.topLine.BackColor = System.Drawing.Color.LightGray;
            this.topLine.Location = new System.Drawing.Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new System.Drawing.Size(800, 1);
            this.topLine.TabIndex = 62;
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
            this.Wizard.TabIndex = 63;
            this.Wizard.Text = "Wizard";
            // 
            // gboxAdjust
            // 
            this.gboxAdjust.BackColor = System.Drawing.Color.Transparent;
            this.gboxAdjust.Controls.Add(this.listCorrection);
            this.gboxAdjust.Controls.Add(this.point_cursor);
            this.gboxAdjust.Controls.Add(this.label_100);
            this.gboxAdjust.Controls.Add(this.label_50);
            this.gboxAdjust.Controls.Add(this.label_0);
            this.gboxAdjust.Controls.Add(this.label_0_0);
            this.gboxAdjust.Controls.Add(this.label_0_512);
            this.gboxAdjust.Controls.Add(this.label_0_1023);
            this.gboxAdjust.Controls.Add(this.labelOutputValue);
            this.gboxAdjust.Controls.Add(this.labelInputValue);
            this.gboxAdjust.Controls.Add(this.labelOutput);
            this.gboxAdjust.Controls.Add(this.labelInput);
            this.gboxAdjust.Controls.Add(this.pbxGraph);
            this.gboxAdjust.Controls.Add(this.sliderOutput);
            this.gboxAdjust.Controls.Add(this.sliderInput);
            this.gboxAdjust.Controls.Add(this.gboxColor);
            this.gboxAdjust.Controls.Add(this.menuCorrection);
            this.gboxAdjust.Location = new System.Drawing.Point(20, 155);
            this.gboxAdjust.Name = "gboxAdjust";
            this.gboxAdjust.Size = new System.Drawing.Size(760, 370);
            this.gboxAdjust.TabIndex = 64;
            this.gboxAdjust.TabStop = false;
            // 
            // listCorrection
            // 
            this.listCorrection.BackColor = System.Drawing.Color.Black;
            this.listCorrection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listCorrection.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listCorrection.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.listCorrection.FormattingEnabled = true;
            this.listCorrection.ItemHeight = 15;
            this.listCorrection.Items.AddRange(new object[] {
            "-"});
            this.listCorrection.Location = new System.Drawing.Point(191, 43);
            this.listCorrection.Name = "listCorrection";
            this.listCorrection.Size = new System.Drawing.Size(114, 15);
            this.listCorrection.TabIndex = 92;
            this.listCorrection.Visible = false;
            this.listCorrection.SelectedIndexChanged += new System.EventHandler(this.listCorrection_SelectedIndexChanged);
            // 
            // point_cursor
            // 
            this.point_cursor.Image = global::AppCtrl.Properties.Resources.pointer;
            this.point_cursor.Location = new System.Drawing.Point(500, 250);
            this.point_cursor.Name = "point_cursor";
            this.point_cursor.Size = new System.Drawing.Size(16, 16);
            this.point_cursor.TabIndex = 15;
            this.point_cursor.TabStop = false;
            // 
            // label_100
            // 
            this.label_100.AutoSize = true;
            this.label_100.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_100.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_100.Location = new System.Drawing.Point(700, 340);
            this.label_100.Name = "label_100";
            this.label_100.Size = new System.Drawing.Size(55, 17);
            this.label_100.TabIndex = 14;
            this.label_100.Text = "100(%)";
            // 
            // label_50
            // 
            this.label_50.AutoSize = true;
            this.label_50.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_50.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_50.Location = new System.Drawing.Point(565, 340);
            this.label_50.Name = "label_50";
            this.label_50.Size = new System.Drawing.Size(24, 17);
            this.label_50.TabIndex = 13;
            this.label_50.Text = "50";
            // 
            // label_0
            // 
            this.label_0.AutoSize = true;
            this.label_0.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_0.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_0.Location = new System.Drawing.Point(405, 340);
            this.label_0.Name = "label_0";
            this.label_0.Size = new System.Drawing.Size(16, 17);
            this.label_0.TabIndex = 12;
            this.label_0.Text = "0";
            // 
            // label_0_0
            // 
            this.label_0_0.AutoSize = true;
            this.label_0_0.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_0_0.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_0_0.Location = new System.Drawing.Point(388, 327);
            this.label_0_0.Name = "label_0_0";
            this.label_0_0.Size = new System.Drawing.Size(16, 17);
            this.label_0_0.TabIndex = 11;
            this.label_0_0.Text = "0";
            // 
            // label_0_512
            // 
            this.label_0_512.AutoSize = true;
            this.label_0_512.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_0_512.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_0_512.Location = new System.Drawing.Point(372, 175);
            this.label_0_512.Name = "label_0_512";
            this.label_0_512.Size = new System.Drawing.Size(32, 17);
            this.label_0_512.TabIndex = 10;
            this.label_0_512.Text = "512";
            // 
            // label_0_1023
            // 
            this.label_0_1023.AutoSize = true;
            this.label_0_1023.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_0_1023.ForeColor = System.Drawing.Color.Gainsboro;
            this.label_0_1023.Location = new System.Drawing.Point(364, 22);
            this.label_0_1023.Name = "label_0_1023";
            this.label_0_1023.Size = new System.Drawing.Size(40, 17);
            this.label_0_1023.TabIndex = 9;
            this.label_0_1023.Text = "1023";
            // 
            // labelOutputValue
            // 
            this.labelOutputValue.BackColor = System.Drawing.Color.Black;
            this.labelOutputValue.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputValue.ForeColor = System.Drawing.Color.Orange;
            this.labelOutputValue.Location = new System.Drawing.Point(77, 298);
            this.labelOutputValue.Name = "labelOutputValue";
            this.labelOutputValue.Size = new System.Drawing.Size(55, 22);
            this.labelOutputValue.TabIndex = 8;
            this.labelOutputValue.Text = "0";
            this.labelOutputValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelInputValue
            // 
            this.labelInputValue.BackColor = System.Drawing.Color.Black;
            this.labelInputValue.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInputValue.ForeColor = System.Drawing.Color.Orange;
            this.labelInputValue.Location = new System.Drawing.Point(77, 245);
            this.labelInputValue.Name = "labelInputValue";
            this.labelInputValue.Size = new System.Drawing.Size(55, 22);
            this.labelInputValue.TabIndex = 7;
            this.labelInputValue.Text = "0%";
            this.labelInputValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOutput
            // 
            this.labelOutput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutput.ForeColor = System.Drawing.Color.Orange;
            this.labelOutput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOutput.Location = new System.Drawing.Point(20, 300);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(60, 22);
            this.labelOutput.TabIndex = 6;
            this.labelOutput.Text = "Output";
            // 
            // labelInput
            // 
            this.labelInput.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInput.ForeColor = System.Drawing.Color.Orange;
            this.labelInput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInput.Location = new System.Drawing.Point(20, 247);
            this.labelInput.Name = "labelInput";
            this.labelInput.Size = new System.Drawing.Size(60, 22);
            this.labelInput.TabIndex = 5;
            this.labelInput.Text = "Input";
            // 
            // pbxGraph
            // 
            this.pbxGraph.BackColor = System.Drawing.Color.Black;
            this.pbxGraph.Location = new System.Drawing.Point(410, 30);
            this.pbxGraph.Name = "pbxGraph";
            this.pbxGraph.Size = new System.Drawing.Size(330, 307);
            this.pbxGraph.TabIndex = 4;
            this.pbxGraph.TabStop = false;
            this.pbxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxGraph_Paint);
            this.pbxGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxGraph_MouseDown);
            this.pbxGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbxGraph_MouseUp);
            // 
            // sliderOutput
            // 
            this.sliderOutput.BackColor = System.Drawing.Color.Transparent;
            this.sliderOutput.Location = new System.Drawing.Point(150, 298);
            this.sliderOutput.Maximum = 100;
            this.sliderOutput.Minimum = 0;
            this.sliderOutput.Name = "sliderOutput";
            this.sliderOutput.Size = new System.Drawing.Size(205, 20);
            this.sliderOutput.SliderEnabled = true;
            this.sliderOutput.SmallChange = 1;
            this.sliderOutput.TabIndex = 3;
            this.sliderOutput.Value = 0;
            this.sliderOutput.ValueList = null;
            this.sliderOutput.ValueChanged += new System.EventHandler(this.sliderOutput_ValueChanged);
            this.sliderOutput.LeftClick += new System.EventHandler(this.sliderOutput_LeftClick);
            this.sliderOutput.RightClick += new System.EventHandler(this.sliderOutput_RightClick);
            this.sliderOutput.SliderMouseUp += new System.EventHandler(this.sliderOutput_SliderMouseUp);
            // 
            // sliderInput
            // 
            this.sliderInput.BackColor = System.Drawing.Color.Transparent;
            this.sliderInput.Location = new System.Drawing.Point(150, 247);
            this.sliderInput.Maximum = 100;
            this.sliderInput.Minimum = 0;
            this.sliderInput.Name = "sliderInput";
            this.sliderInput.Size = new System.Drawing.Size(205, 20);
            this.sliderInput.SliderEnabled = true;
            this.sliderInput.SmallChange = 1;
            this.sliderInput.TabIndex = 2;
            this.sliderInput.Value = 0;
            this.sliderInput.ValueList = null;
            this.sliderInput.ValueChanged += new System.EventHandler(this.sliderInput_ValueChanged);
            // 
            // gboxColor
            // 
            this.gboxColor.Controls.Add(this.swBlue);
            this.gboxColor.Controls.Add(this.swGreen);
            this.gboxColor.Controls.Add(this.swRed);
            this.gboxColor.Controls.Add(this.swWhite);
            this.gboxColor.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxColor.ForeColor = System.Drawing.Color.Gainsboro;
            this.gboxColor.Location = new System.Drawing.Point(23, 97);
            this.gboxColor.Name = "gboxColor";
            this.gboxColor.Size = new System.Drawing.Size(320, 104);
            this.gboxColor.TabIndex = 1;
            this.gboxColor.TabStop = false;
            this.gboxColor.Text = "Color";
            // 
            // swBlue
            // 
            this.swBlue.BackColor = System.Drawing.Color.Transparent;
            this.swBlue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swBlue.BackgroundImage")));
            this.swBlue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.swBlue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swBlue.Language = 0;
            this.swBlue.Location = new System.Drawing.Point(241, 41);
            this.swBlue.Name = "swBlue";
            this.swBlue.Size = new System.Drawing.Size(57, 35);
            this.swBlue.SwitchType = 73;
            this.swBlue.TabIndex = 3;
            this.swBlue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swBlue_MouseUp);
            // 
            // swGreen
            // 
            this.swGreen.BackColor = System.Drawing.Color.Transparent;
            this.swGreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swGreen.BackgroundImage")));
            this.swGreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.swGreen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swGreen.Language = 0;
            this.swGreen.Location = new System.Drawing.Point(168, 41);
            this.swGreen.Name = "swGreen";
            this.swGreen.Size = new System.Drawing.Size(57, 35);
            this.swGreen.SwitchType = 72;
            this.swGreen.TabIndex = 2;
            this.swGreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swGreen_MouseUp);
            // 
            // swRed
            // 
            this.swRed.BackColor = System.Drawing.Color.Transparent;
            this.swRed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swRed.BackgroundImage")));
            this.swRed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.swRed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swRed.Language = 0;
            this.swRed.Location = new System.Drawing.Point(95, 41);
            this.swRed.Name = "swRed";
            this.swRed.Size = new System.Drawing.Size(57, 35);
            this.swRed.SwitchType = 71;
            this.swRed.TabIndex = 1;
            this.swRed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swRed_MouseUp);
            // 
            // swWhite
            // 
            this.swWhite.BackColor = System.Drawing.Color.Transparent;
            this.swWhite.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swWhite.BackgroundImage")));
            this.swWhite.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.swWhite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swWhite.Language = 0;
            this.swWhite.Location = new System.Drawing.Point(23, 41);
            this.swWhite.Name = "swWhite";
            this.swWhite.Size = new System.Drawing.Size(57, 35);
            this.swWhite.SwitchType = 70;
            this.swWhite.TabIndex = 0;
            this.swWhite.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swWhite_MouseUp);
            // 
            // menuCorrection
            // 
            this.menuCorrection.BackColor = System.Drawing.Color.Transparent;
            this.menuCorrection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuCorrection.BackgroundImage")));
            this.menuCorrection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.menuCorrection.Location = new System.Drawing.Point(23, 45);
            this.menuCorrection.MenuType = ((Icon_Library.Menu_text.MenuName)(10));
            this.menuCorrection.Name = "menuCorrection";
            this.menuCorrection.selectIndex = 0;
            this.menuCorrection.Size = new System.Drawing.Size(320, 25);
            this.menuCorrection.TabIndex = 0;
            this.menuCorrection.WindowText = null;
            this.menuCorrection.textBase_DClk += new System.EventHandler(this.menuCorrection_textBase_DClk);
            // 
            // swSave
            // 
            this.swSave.BackColor = System.Drawing.Color.Transparent;
            this.swSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swSave.BackgroundImage")));
            this.swSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.swSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swSave.Language = 0;
            this.swSave.Location = new System.Drawing.Point(650, 540);
            this.swSave.Name = "swSave";
            this.swSave.Size = new System.Drawing.Size(113, 35);
            this.swSave.SwitchType = 4;
            this.swSave.TabIndex = 67;
            this.swSave.MouseEnter += new System.EventHandler(this.swSave_MouseEnter);
            this.swSave.MouseLeave += new System.EventHandler(this.swSave_MouseLeave);
            this.swSave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swSave_MouseUp);
            // 
            // swReset
            // 
            this.swReset.BackColor = System.Drawing.Color.Transparent;
            this.swReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("swReset.BackgroundImage")));
            this.swReset.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.swReset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.swReset.Language = 0;
            this.swReset.Location = new System.Drawing.Point(480, 540);
            this.swReset.Name = "swReset";
            this.swReset.Size = new System.Drawing.Size(113, 35);
            this.swReset.SwitchType = 18;
            this.swReset.TabIndex = 66;
            this.swReset.MouseEnter += new System.EventHandler(this.swReset_MouseEnter);
            this.swReset.MouseLeave += new System.EventHandler(this.swReset_MouseLeave);
            this.swReset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.swReset_MouseUp);
            // 
            // menuTarget
            // 
            this.menuTarget.BackColor = System.Drawing.Color.Transparent;
            this.menuTarget.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuTarget.BackgroundImage")));
            this.menuTarget.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.menuTarget.Location = new System.Drawing.Point(43, 115);
            this.menuTarget.MenuType = ((Icon_Library.Menu_text.MenuName)(9));
            this.menuTarget.Name = "menuTarget";
            this.menuTarget.selectIndex = 0;
            this.menuTarget.Size = new System.Drawing.Size(320, 25);
            this.menuTarget.TabIndex = 65;
            this.menuTarget.WindowText = null;
            this.menuTarget.textBase_DClk += new System.EventHandler(this.menuTarget_textBase_DClk);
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
            this.totop.TabIndex = 0;
            this.totop.MouseEnter += new System.EventHandler(this.totop_MouseEnter);
            this.totop.MouseLeave += new System.EventHandler(this.totop_MouseLeave);
            this.totop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.totop_MouseUp);
            // 
            // listTarget
            // 
            this.listTarget.BackColor = System.Drawing.Color.Black;
            this.listTarget.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listTarget.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.listTarget.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.listTarget.FormattingEnabled = true;
            this.listTarget.ItemHeight = 15;
            this.listTarget.Items.AddRange(new object[] {
            "-"});
            this.listTarget.Location = new System.Drawing.Point(211, 115);
            this.listTarget.Name = "listTarget";
            this.listTarget.Size = new System.Drawing.Size(114, 15);
            this.listTarget.TabIndex = 91;
            this.listTarget.Visible = false;
            this.listTarget.SelectedIndexChanged += new System.EventHandler(this.listTarget_SelectedIndexChanged);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Gamma Data (*.jgd)|*.jgd|All Files|*.*";
            this.saveFileDialog.Title = "Save Gamma Data";
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_FileOk);
            // 
            // createGamma
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.listTarget);
            this.Controls.Add(this.swSave);
            this.Controls.Add(this.swReset);
            this.Controls.Add(this.menuTarget);
            this.Controls.Add(this.gboxAdjust);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.topLine);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.totop);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "createGamma";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.createGamma_FormClosing);
            this.Load += new System.EventHandler(this.createGamma_Load);
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).EndInit();
            this.gboxAdjust.ResumeLayout(false);
            this.gboxAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.point_cursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGraph)).EndInit();
            this.gboxColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Icon_Library.Switch totop;
        private System.Windows.Forms.Timer timerGraph;
        private System.Windows.Forms.PictureBox help_icon;
        private System.Windows.Forms.Label warning_help;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.PictureBox topLine;
        private System.Windows.Forms.Label Wizard;
        private System.Windows.Forms.GroupBox gboxAdjust;
        private Icon_Library.Menu_text menuTarget;
        private Icon_Library.Menu_text menuCorrection;
        private System.Windows.Forms.GroupBox gboxColor;
        private Icon_Library.Switch swReset;
        private Icon_Library.Switch swSave;
        private Icon_Library.Custom_slider sliderOutput;
        private Icon_Library.Custom_slider sliderInput;
        private System.Windows.Forms.Label label_100;
        private System.Windows.Forms.Label label_50;
        private System.Windows.Forms.Label label_0;
        private System.Windows.Forms.Label label_0_0;
        private System.Windows.Forms.Label label_0_512;
        private System.Windows.Forms.Label label_0_1023;
        private System.Windows.Forms.Label labelOutputValue;
        private System.Windows.Forms.Label labelInputValue;
        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Label labelInput;
        private System.Windows.Forms.PictureBox pbxGraph;
        private Icon_Library.Switch swBlue;
        private Icon_Library.Switch swGreen;
        private Icon_Library.Switch swRed;
        private Icon_Library.Switch swWhite;
        private System.Windows.Forms.PictureBox point_cursor;
        private System.Windows.Forms.ListBox listCorrection;
        private System.Windows.Forms.ListBox listTarget;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
