using System;
using System.Drawing;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Icon1 : UserControl
    {
        /// <summary>
        /// ENTER, LEAVE and ONFORCUS pick the same images the mouse handlers use for hover, rest
        /// and press. NONE puts the icon back to rest, as LEAVE does.
        /// </summary>
        public enum ImageType
        {
            ENTER,
            LEAVE,
            ONFORCUS,
            NONE
        }

        // Rest, hover and press images; Icon2..Icon7 hand in their own.
        private readonly Image image_a, image_b, image_c;

        public Icon1() : this(Properties.Resources.icon1_a, Properties.Resources.icon1_b, Properties.Resources.icon1_c)
        {
        }

        protected Icon1(Image a, Image b, Image c)
        {
            InitializeComponent();
            image_a = a;
            image_b = b;
            image_c = c;
            this.BackgroundImage = image_a;
        }

        /// <summary>
        /// Lets a caller set the look from code. The next mouse event replaces it.
        /// </summary>
        public void changeImageType(ImageType type)
        {
            switch(type)
            {
                case ImageType.ENTER:
                    this.BackgroundImage = image_b;
                    break;

                case ImageType.LEAVE:
                case ImageType.NONE:
                    this.BackgroundImage = image_a;
                    break;

                case ImageType.ONFORCUS:
                    this.BackgroundImage = image_c;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Release shows the hover image, because the cursor is usually still over the icon.
        /// </summary>
        private void Icon1_MouseUp(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = image_b;
        }

        private void Icon1_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = image_c;
        }

        private void Icon1_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = image_b;
        }

        private void Icon1_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = image_a;
        }
    }
}
