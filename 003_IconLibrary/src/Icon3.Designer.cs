namespace Icon_Library
{
    partial class Icon3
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
            // Icon3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Icon_Library.Properties.Resources.icon3_a;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "Icon3";
            this.Size = new System.Drawing.Size(80, 80);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Icon3_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Icon3_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Icon3_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Icon3_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
