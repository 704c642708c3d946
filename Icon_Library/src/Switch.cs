using System;
using System.Drawing;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Switch : UserControl
    {
        /// <summary>
        /// Kept for the callers. Both languages show the same images.
        /// </summary>
        public enum LanguageType
        {
            JAPANESE,
            Eng
        }

        /// <summary>
        /// ACTIVE picks the hover image, because callers change the type on a click while the
        /// cursor is still over the switch. normal and CsEnableBrush pick the resting image.
        /// </summary>
        public enum ImageType
        {
            ACTIVE,
            normal,
            CsEnableBrush
        }

        /// <summary>
        /// SwitchType values of the start/stop switch of the calibration screen.
        /// </summary>
        public enum EnterButtonSubType
        {
            Start = 3,
            Stop = 6
        }

        /// <summary>
        /// SwitchType values of the OK/cancel and back-to-top switches (set as ints).
        /// </summary>
        public static class SwType
        {
            public const int ok = 10;
            public const int totop = 5;
            public const int cancel = 7;
        }

        private LanguageType language = LanguageType.JAPANESE;
        public LanguageType Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// 0 shows switch_a/b/c, 1-10 button01-10, 11-18 button20-27 and 70-73 button70-73.
        /// Any other value shows the switch_a/b/c images. Setting it shows the resting image.
        /// </summary>
        private int switch_type = 0;
        public int SwitchType
        {
            get { return switch_type; }
            set
            {
                switch_type = value;
                this.BackgroundImage = getImage("_a");
            }
        }

        public Switch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// suffix is "_a" (rest), "_b" (hover) or "_c" (press).
        /// </summary>
        private Image getImage(String suffix)
        {
            String name;

            if (switch_type >= 1 && switch_type <= 10)
            {
                name = "button" + switch_type.ToString("00");
            }
            else if (switch_type >= 11 && switch_type <= 18)
            {
                name = "button" + (switch_type + 9).ToString();
            }
            else if (switch_type >= 70 && switch_type <= 73)
            {
                name = "button" + switch_type.ToString();
            }
            else
            {
                name = "switch";
            }

            return (Image)Properties.Resources.ResourceManager.GetObject(name + suffix, Properties.Resources.Culture);
        }

        /// <summary>
        /// Lets a caller set the look from code. The next mouse event replaces it.
        /// </summary>
        public void changeImageType(ImageType type)
        {
            switch (type)
            {
                case ImageType.ACTIVE:
                    this.BackgroundImage = getImage("_b");
                    break;

                case ImageType.normal:
                case ImageType.CsEnableBrush:
                    this.BackgroundImage = getImage("_a");
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Release shows the hover image, because the cursor is usually still over the switch.
        /// </summary>
        private void Switch_MouseUp(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = getImage("_b");
        }

        private void Switch_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackgroundImage = getImage("_c");
        }

        private void Switch_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = getImage("_b");
        }

        private void Switch_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = getImage("_a");
        }
    }
}
