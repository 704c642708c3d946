namespace Icon_Library
{
    partial class Icon1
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
            this.SuspendLayout();
            // 
            // Icon1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Icon_Library.Properties.Resources.icon1_a;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "Icon1";
            this.Size = new System.Drawing.Size(80, 80);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Icon1_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Icon1_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Icon1_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Icon1_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
