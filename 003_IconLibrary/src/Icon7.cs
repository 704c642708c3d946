using System;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Icon7 : UserControl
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
        public Icon7()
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
                    this.BackgroundImage = Properties.Resources.icon7_b;
                    break;

                case ImageType.LEAVE:
                case ImageType.NONE:
                    this.BackgroundImage = Properties.Resources.icon7_a;
                    break;

                case ImageType.ONFORCUS:
                    this.BackgroundImage = Properties.Resources.icon7_c;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Release shows the hover image, because the cursor is usually still over the icon.
        /// </summary>
        private void Icon7_MouseUp(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon7_b;
        }

        private void Icon7_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon7_c;
        }

        private void Icon7_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon7_b;
        }

        private void Icon7_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.icon7_a;
        }
    }
}
