using System;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Icon4 : UserControl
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
        public Icon4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets a caller set the look from code. The next mouse event replaces it.
        /// </summary>
        public void changeImageType(ImageType type)
        {
            switch(type)
            {
                case ImageType.ENTER:
                    this.BackgroundImage = Properties.Resources.icon4_b;
                    break;

                case ImageType.LEAVE:
                case ImageType.NONE:
                    this.BackgroundImage = Properties.Resources.icon4_a;
                    break;

                case ImageType.ONFORCUS:
                    this.BackgroundImage = Properties.Resources.icon4_c;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Release shows the hover image, because the cursor is usually still over the icon.
        /// </summary>
        private void Icon4_MouseUp(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon4_b;
        }

        private void Icon4_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon4_c;
        }

        private void Icon4_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon4_b;
        }

        private void Icon4_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon4_a;
        }
    }
}
