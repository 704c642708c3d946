namespace Icon_Library
{
    partial class Menu_text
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
            this.textBase = new System.Windows.Forms.PictureBox();
            this.menu_name = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.textBase)).BeginInit();
            this.SuspendLayout();
            // 
            // textBase
            // 
            this.textBase.BackgroundImage = global::Icon_Library.Properties.Resources.text_base;
            this.textBase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.textBase.Location = new System.Drawing.Point(170, 3);
            this.textBase.Name = "textBase";
            this.textBase.Size = new System.Drawing.Size(139, 19);
            this.textBase.TabIndex = 0;
            this.textBase.TabStop = false;
            this.textBase.Paint += new System.Windows.Forms.PaintEventHandler(this.textBase_Paint);
            this.textBase.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBase_MouseDoubleClick);
            this.textBase.MouseEnter += new System.EventHandler(this.textBase_MouseEnter);
            this.textBase.MouseLeave += new System.EventHandler(this.textBase_MouseLeave);
            // 
            // menu_name
            // 
            this.menu_name.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.menu_name.ForeColor = System.Drawing.Color.Gainsboro;
            this.menu_name.Location = new System.Drawing.Point(5, 0);
            this.menu_name.Name = "menu_name";
            this.menu_name.Size = new System.Drawing.Size(155, 25);
            this.menu_name.TabIndex = 1;
            this.menu_name.Text = "Picture Mode";
            this.menu_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.menu_name.Paint += new System.Windows.Forms.PaintEventHandler(this.menu_name_Paint);
            this.menu_name.MouseEnter += new System.EventHandler(this.menu_name_MouseEnter);
            this.menu_name.MouseLeave += new System.EventHandler(this.menu_name_MouseLeave);
            // 
            // Menu_text
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Icon_Library.Properties.Resources.menu_base;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.menu_name);
            this.Controls.Add(this.textBase);
            this.DoubleBuffered = true;
            this.Name = "Menu_text";
            this.Size = new System.Drawing.Size(320, 25);
            this.MouseEnter += new System.EventHandler(this.Menu_text_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Menu_text_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.textBase)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox textBase;
        private System.Windows.Forms.Label menu_name;
    }
}
