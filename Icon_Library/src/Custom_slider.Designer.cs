namespace Icon_Library
{
    partial class Custom_slider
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
            this.btn_right = new System.Windows.Forms.Button();
            this.btn_left = new System.Windows.Forms.Button();
            this.slider_top = new System.Windows.Forms.PictureBox();
            this.slider_base = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.slider_top)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slider_base)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_right
            // 
            this.btn_right.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_right.BackColor = System.Drawing.Color.Silver;
            this.btn_right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_right.FlatAppearance.BorderSize = 0;
            this.btn_right.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_right.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_right.Image = global::Icon_Library.Properties.Resources.custom_slider_right;
            this.btn_right.Location = new System.Drawing.Point(185, 0);
            this.btn_right.Margin = new System.Windows.Forms.Padding(0);
            this.btn_right.Name = "btn_right";
            this.btn_right.Size = new System.Drawing.Size(20, 20);
            this.btn_right.TabIndex = 5;
            this.btn_right.UseVisualStyleBackColor = false;
            this.btn_right.Click += new System.EventHandler(this.btn_right_Click);
            // 
            // btn_left
            // 
            this.btn_left.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_left.BackColor = System.Drawing.Color.Silver;
            this.btn_left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_left.FlatAppearance.BorderSize = 0;
            this.btn_left.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_left.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_left.Image = global::Icon_Library.Properties.Resources.custom_slider_left;
            this.btn_left.Location = new System.Drawing.Point(0, 0);
            this.btn_left.Margin = new System.Windows.Forms.Padding(0);
            this.btn_left.Name = "btn_left";
            this.btn_left.Size = new System.Drawing.Size(20, 20);
            this.btn_left.TabIndex = 4;
            this.btn_left.UseVisualStyleBackColor = false;
            this.btn_left.Click += new System.EventHandler(this.btn_left_Click);
            // 
            // slider_top
            // 
            this.slider_top.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.slider_top.BackColor = System.Drawing.Color.Gray;
            this.slider_top.Image = global::Icon_Library.Properties.Resources.custom_slider_top;
            this.slider_top.Location = new System.Drawing.Point(20, 1);
            this.slider_top.Margin = new System.Windows.Forms.Padding(0);
            this.slider_top.Name = "slider_top";
            this.slider_top.Size = new System.Drawing.Size(15, 18);
            this.slider_top.TabIndex = 3;
            this.slider_top.TabStop = false;
            this.slider_top.Paint += new System.Windows.Forms.PaintEventHandler(this.slider_top_Paint);
            this.slider_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slider_top_MouseDown);
            this.slider_top.MouseEnter += new System.EventHandler(this.slider_top_MouseEnter);
            this.slider_top.MouseLeave += new System.EventHandler(this.slider_top_MouseLeave);
            this.slider_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.slider_top_MouseMove);
            this.slider_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slider_top_MouseUp);
            // 
            // slider_base
            // 
            this.slider_base.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.slider_base.BackColor = System.Drawing.Color.Silver;
            this.slider_base.Location = new System.Drawing.Point(20, 0);
            this.slider_base.Margin = new System.Windows.Forms.Padding(0);
            this.slider_base.Name = "slider_base";
            this.slider_base.Size = new System.Drawing.Size(165, 20);
            this.slider_base.TabIndex = 2;
            this.slider_base.TabStop = false;
            // 
            // Custom_slider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btn_right);
            this.Controls.Add(this.btn_left);
            this.Controls.Add(this.slider_top);
            this.Controls.Add(this.slider_base);
            this.DoubleBuffered = true;
            this.Name = "Custom_slider";
            this.Size = new System.Drawing.Size(205, 20);
            this.Load += new System.EventHandler(this.Custom_slider_Load);
            ((System.ComponentModel.ISupportInitialize)(this.slider_top)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slider_base)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox slider_base;
        private System.Windows.Forms.PictureBox slider_top;
        private System.Windows.Forms.Button btn_left;
        private System.Windows.Forms.Button btn_right;
    }
}
