namespace Icon_Library
{
    partial class Icon7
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
            // Icon7
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Icon_Library.Properties.Resources.icon7_a;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "Icon7";
            this.Size = new System.Drawing.Size(80, 80);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Icon7_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Icon7_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Icon7_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Icon7_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
