namespace Icon_Library
{
    partial class IP_ADRS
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
            this.adrs_box = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // adrs_box
            // 
            this.adrs_box.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.adrs_box.Location = new System.Drawing.Point(0, 0);
            this.adrs_box.MaxLength = 15;
            this.adrs_box.Name = "adrs_box";
            this.adrs_box.Size = new System.Drawing.Size(240, 25);
            this.adrs_box.TabIndex = 0;
            this.adrs_box.TextChanged += new System.EventHandler(this.adrs_box_TextChanged);
            // 
            // IP_ADRS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.adrs_box);
            this.Name = "IP_ADRS";
            this.Size = new System.Drawing.Size(240, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox adrs_box;
    }
}
