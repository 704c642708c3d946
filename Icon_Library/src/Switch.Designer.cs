namespace Icon_Library
{
    partial class Switch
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
            // Switch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Icon_Library.Properties.Resources.switch_a;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DoubleBuffered = true;
            this.Name = "Switch";
            this.Size = new System.Drawing.Size(57, 35);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Switch_MouseDown);
            this.MouseEnter += new System.EventHandler(this.Switch_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Switch_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Switch_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
