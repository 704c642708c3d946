/*
 * Shows one setting as a row with a label and a text box that draws WindowText. MenuType picks the
 * label text at paint time. Hovering over the row or either child highlights the background and
 * raises onFocus; leaving restores it and raises offFocus. A double-click on the text box raises
 * textBase_DClk.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Menu_text : UserControl
    {
        /// <summary>
        /// Each member picks a label in menu_name_Paint. GammaTable shows the same text as Gamma,
        /// and LDPower shows the text Menu_slider uses for LDCurrent.
        /// </summary>
        public enum MenuName
        {
            PictureMode,
            ColorProfile,
            ColorTemp,
            Gamma,
            LampPower,
            Filter,
            ColorManagement,
            ClearMotionDrive,
            ScreenAdjust,
            GammaTable,
            GammaCorrection,
            GammaCalibResult,
            ContentType,
            ToneMapping,
            CalibResult,
            LDPower


        }

        private MenuName menu_type;
        /// <summary>
        /// Stored and returned through selectIndex only; nothing in this class reads it.
        /// </summary>
        private int sel_index;
        /// <summary>
        /// Text drawn in textBase; textBase_Paint treats null as length 0 when it positions the
        /// text.
        /// </summary>
        private String window_text;

        public Menu_text()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised from a double-click on textBase, with the picture box as sender.
        /// </summary>
        public event EventHandler textBase_DClk;

        public event EventHandler changeText;
        /// <summary>
        /// onFocus and offFocus pass on the sender of the mouse event, so a listener gets the
        /// label, the picture box or this control, depending on where the pointer went. Moving
        /// between the row and a child raises offFocus and then onFocus.
        /// </summary>
        public event EventHandler onFocus;
        public event EventHandler offFocus;

        /// <summary>
        /// The three enter handlers run the same steps, as do the three leave handlers. Each child
        /// needs its own pair because the pointer entering a child counts as leaving the control.
        /// </summary>
        private void Menu_text_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;

            if (this.onFocus != null)
            {
                this.onFocus(sender, e);
            }
        }

        private void Menu_text_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;

            if (this.offFocus != null)
            {
                this.offFocus(sender, e);
            }
        }

        private void menu_name_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;

            if (this.onFocus != null)
            {
                this.onFocus(sender, e);
            }
        }

        private void menu_name_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;

            if (this.offFocus != null)
            {
                this.offFocus(sender, e);
            }
        }

        private void textBase_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;

			if (this.onFocus != null)
            {
                this.onFocus(sender, e);
            }
        }

        private void textBase_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;

            if (this.offFocus != null)
            {
                this.offFocus(sender, e);
            }
        }


        private void textBase_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.textBase_DClk != null)
            {
                this.textBase_DClk(sender, e);
            }
        }

        public MenuName MenuType
        {
            set
            {
                this.menu_type = value;
            }
            get
            {
                return this.menu_type;
            }
        }
        public int selectIndex
        {
            set
            {
                this.sel_index = value;
            }
            get
            {
                return this.sel_index;
            }
        }

        /// <summary>
        /// Sets the label from menu_type each time it paints. The designer text is replaced on the
        /// first paint, and an unlisted value leaves the label blank.
        /// </summary>
        private void menu_name_Paint(object sender, PaintEventArgs e)
        {
            switch (this.menu_type)
            {
                case MenuName.PictureMode:
                    menu_name.Text = "Picture Mode";
                    break;

                case MenuName.ColorProfile:
                    menu_name.Text = "Color Profile";
                    break;

                case MenuName.ColorTemp:
                    menu_name.Text = "Color Temp";
                    break;

                case MenuName.Gamma:
                    menu_name.Text = "Gamma";
                    break;

                case MenuName.LampPower:
                    menu_name.Text = "Lamp Power";
                    break;

                case MenuName.Filter:
                    menu_name.Text = "Filter";
                    break;

                case MenuName.ColorManagement:
                    menu_name.Text = "Color Management";
                    break;

                case MenuName.ClearMotionDrive:
                    menu_name.Text = "Clear Motion Drive";
                    break;

                case MenuName.ScreenAdjust:
                    menu_name.Text = "Screen Adjust";
                    break;

                case MenuName.GammaTable:
                    menu_name.Text = "Gamma";
                    break;

                case MenuName.GammaCorrection:
                    menu_name.Text = "Correction Value";
                    break;

                case MenuName.GammaCalibResult:
                    menu_name.Text = "Gamma Calib. Result";
                    break;

                case MenuName.ContentType:
                    menu_name.Text = "Content Type";
                    break;

                case MenuName.ToneMapping:
                    menu_name.Text = "Tone Mapping";
                    break;

                case MenuName.CalibResult:
                    menu_name.Text = "Calib. Result";
                    break;

                case MenuName.LDPower:
                    menu_name.Text = "LD Power";
                    break;

                default:
                    menu_name.Text = "";
                    break;
            }
        }
        /// <summary>
        /// Setting WindowText does not repaint; the text box shows the new text the next time it
        /// paints.
        /// </summary>
        public String WindowText
        {
            set
            {
                this.window_text = value;
            }
            get
            {
                return this.window_text;
            }
        }

        /// <summary>
        /// Shifts the text left by 5 pixels per character so it stays roughly centred in the box.
        /// px is 75 - 5 × length for 1 to 14 characters, e.g. 45 for 6 characters. A new font is
        /// made for each paint and disposed after drawing.
        /// </summary>
        private void textBase_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            Font font = new Font("Arial", 10, FontStyle.Bold);
            int px;
            int py = 1;
            int win_txt_lenth;

            if (this.window_text == null)
                win_txt_lenth = 0;
            else
                win_txt_lenth = window_text.Length;

            // Length 0 and lengths over 14 both start the text at x 0.
            switch (win_txt_lenth)
            {
                case 0:
                    px = 0;
                    break;

                case 1:
                    px = 70;
                    break;

                case 2:
                    px = 65;
                    break;

                case 3:
                    px = 60;
                    break;

                case 4:
                    px = 55;
                    break;

                case 5:
                    px = 50;
                    break;

                case 6:
                    px = 45;
                    break;

                case 7:
                    px = 40;
                    break;

                case 8:
                    px = 35;
                    break;

                case 9:
                    px = 30;
                    break;

                case 10:
                    px = 25;
                    break;

                case 11:
                    px = 20;
                    break;

                case 12:
                    px = 15;
                    break;

                case 13:
                    px = 10;
                    break;

                case 14:
                    px = 5;
                    break;

                default:
                    px = 0;
                    break;
            }

            graph.DrawString(this.window_text, font, Brushes.DeepSkyBlue, px, py);

            font.Dispose();
        }
    }
}
