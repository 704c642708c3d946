/*
 * Shows one adjustable setting as a row: a label, a number box and a knob dragged along a track,
 * with the value held in slide_num. MenuType picks the label text, the value range and the pixels
 * per unit. The drag handler and the knob's paint handler use the same table, so both place the
 * knob the same way. A drag starts on MouseDown on the knob, updates the value and the knob
 * position on each MouseMove, and ends on MouseUp, which raises slider_Up so a listener can read
 * sliderNum. Each part of the row highlights the background while the pointer is over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Menu_slider : UserControl
    {
        /// <summary>
        /// Each member picks a label in menu_name_Paint and a value range in the drag and knob
        /// paint handlers: -7..7, -16..16, -50..50, -15..0 or 0..100.
        /// </summary>
        public enum MenuName
        {
            DarkLevel,
            BrightLevel,
            PictureTone_W,
            PictureTone_R,
            PictureTone_G,
            PictureTone_B,
            Contrast,
            Brightness,
            Color,
            Tint,
            LensAperture,
            LDCurrent
        }

        /// <summary>
        /// Half the knob travel in pixels. Every range is spread over 2 × 59 = 118 pixels, so step
        /// is 118 divided by the range width, e.g. 118 / 32 = 3.6875 for PictureTone.
        /// </summary>
        private const double SLIDER_PIXEL = 59.0;
        /// <summary>
        /// Knob x for value 0 on ranges centred on zero; 234 - 59 gives 175, the MIN_POINTX value.
        /// </summary>
        private const int ORIGIN_POINTX = 234;
        /// <summary>
        /// Knob x for value 0 on LensAperture, whose range ends at 0, so lower values move the knob
        /// left from here: -15 × 7.87 is about -118 pixels.
        /// </summary>
        private const int MAX_POINTX = 292;
        /// <summary>
        /// Knob x for value 0 on LDCurrent, whose range starts at 0, so higher values move the knob
        /// right from here, up to about 118 pixels at 100.
        /// </summary>
        private const int MIN_POINTX = 175;

        private MenuName menu_type;
        /// <summary>
        /// Stored and returned through selectIndex only; nothing in this class reads it.
        /// </summary>
        private int sel_index;
        /// <summary>
        /// Current value, shown in slider_num and used to place the knob. The drag clamps it to the
        /// range of menu_type, but sliderNum stores any value as given.
        /// </summary>
        private int slide_num;
        /// <summary>
        /// True between MouseDown and MouseUp on the knob; MouseMove does nothing while it is
        /// false.
        /// </summary>
        private bool slide_enable;
        private int max_val;
        private int min_val;
        /// <summary>
        /// Pixels per unit of value. Both the drag handler and the knob paint handler write it from
        /// menu_type.
        /// </summary>
        private double step;
        /// <summary>
        /// Screen position of the pointer at MouseDown, the reference point for the drag offset.
        /// </summary>
        private int origin_x;
        private int origin_y;
        /// <summary>
        /// Value at MouseDown. Each move adds the whole offset to this snapshot rather than to the
        /// last value, so truncation does not build up over many small moves.
        /// </summary>
        private int slide_num_click;
        

        public Menu_slider()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The five enter/leave pairs below do the same thing for the control and for each child.
        /// When the pointer moves from the control onto a child, the control raises its own
        /// MouseLeave, so each child needs an enter handler that puts the highlight back.
        /// </summary>
        private void menu_name_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;
        }
        private void menu_name_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;
        }
        private void slider_num_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage =  Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;
        }
        private void slider_num_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;
        }
        private void slider_base_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;
        }
        private void slider_base_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;
        }
        private void Slider_top_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;
        }
        private void Slider_top_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;
        }
        private void Menu_slider_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base_orange;
            menu_name.ForeColor = Color.DimGray;
        }
        private void Menu_slider_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Properties.Resources.menu_base;
            menu_name.ForeColor = Color.Gainsboro;
        }

        /// <summary>
        /// Setting MenuType does not repaint. The label, range and knob position follow the new
        /// type on the next paint or drag.
        /// </summary>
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
        /// Sets the label text from menu_type each time the label paints. The designer text is
        /// therefore replaced on the first paint, a MenuType change shows on the next repaint, and
        /// an unlisted value leaves the label blank.
        /// </summary>
        private void menu_name_Paint(object sender, PaintEventArgs e)
        {
            switch (this.menu_type)
            {

                case MenuName.DarkLevel:
                    menu_name.Text = "Dark Level -W";
                    break;

                case MenuName.BrightLevel:
                    menu_name.Text = "Bright Level -W";
                    break;

                case MenuName.PictureTone_W:
                    menu_name.Text = "PictureTone -W";
                    break;

                case MenuName.PictureTone_R:
                    menu_name.Text = "PictureTone -R";
                    break;

                case MenuName.PictureTone_G:
                    menu_name.Text = "PictureTone -G";
                    break;

                case MenuName.PictureTone_B:
                    menu_name.Text = "PictureTone -B";
                    break;

                case MenuName.Contrast:
                    menu_name.Text = "Contrast";
                    break;

                case MenuName.Brightness:
                    menu_name.Text = "Brightness";
                    break;

                case MenuName.Color:
                    menu_name.Text = "Color";
                    break;

                case MenuName.Tint:
                    menu_name.Text = "Tint";
                    break;

                case MenuName.LensAperture:
                    menu_name.Text = "Aperture";
                    break;

                case MenuName.LDCurrent:
                    menu_name.Text = "LD Power";
                    break;

                default:
                    menu_name.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Setting sliderNum does not repaint. The number box and knob show the new value when they
        /// next paint, because slider_top_Paint places the knob from slide_num.
        /// </summary>
        public int sliderNum
        {
            set
            {
                this.slide_num = value;
            }
            get
            {
                return this.slide_num;
            }
        }

        /// <summary>
        /// Cursor.Position gives screen coordinates. e.X would be relative to the knob, which
        /// MouseMove itself moves, so the offset would shift under the pointer.
        /// </summary>
        private void slider_top_MouseDown(object sender, MouseEventArgs e)
        {
            this.origin_x = Cursor.Position.X;
            this.origin_y = Cursor.Position.Y;
            this.slide_num_click = this.slide_num;
            this.slide_enable = true;
        }

        /// <summary>
        /// Raised on MouseUp on the knob, with the knob as sender; listeners read the final value
        /// from sliderNum.
        /// </summary>
        public event EventHandler slider_Up;

        private void slider_top_MouseUp(object sender, MouseEventArgs e)
        {
            this.slide_enable = false;//마우스 클릭 해제

            if (this.slider_Up != null)
            {
                this.slider_Up(sender, e);
            }
        }

        private void slider_top_MouseMove(object sender, MouseEventArgs e)
        {
            int mouse_move_x;
            int current_x;
            int current_y;

            if (this.slide_enable == true)
            {
                current_x = Cursor.Position.X;
                current_y = Cursor.Position.X;
                // Offset from the MouseDown point; it is negative when the knob is dragged left.
                mouse_move_x = current_x - origin_x;
                
                // Range and step are looked up again on every move, so a MenuType changed during a
                // drag takes effect at once. An unlisted type gets step 100 and range 0..0, which
                // pins the value at 0.
                switch (this.menu_type)
                {
                    case MenuName.DarkLevel:
                        max_val = 7;
                        min_val = -7;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.BrightLevel:
                        max_val = 7;
                        min_val = -7;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.PictureTone_W:
                        max_val = 16;
                        min_val = -16;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.PictureTone_R:
                        max_val = 16;
                        min_val = -16;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.PictureTone_G:
                        max_val = 16;
                        min_val = -16;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.PictureTone_B:
                        max_val = 16;
                        min_val = -16;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.Contrast:
                        max_val = 50;
                        min_val = -50;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.Brightness:
                        max_val = 50;
                        min_val = -50;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.Color:
                        max_val = 50;
                        min_val = -50;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.Tint:
                        max_val = 50;
                        min_val = -50;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.LensAperture:
                        max_val = 0;
                        min_val = -15;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;
                    case MenuName.LDCurrent:
                        max_val = 100;
                        min_val = 0;
                        step = SLIDER_PIXEL * 2 / (max_val - min_val);
                        break;

                    default:
                        max_val = 0;
                        min_val = 0;
                        step = 100;
                        break;
                }

                // The step is cut to whole pixels, so the value changes once per whole step of
                // offset: with step 8.43 cut to 8, an offset of 24 or 25 gives +3. For Contrast the
                // cut step is 1, so every pixel is one unit.
                if ((int)step > 0)
                {
                    // Integer division truncates toward zero. With PictureTone's cut step of 3, an
                    // offset of -5 gives -1 and an offset of +2 gives 0. Starting from 14, a +9
                    // pixel offset gives 17, which the check below clamps to 16.
                    slide_num = slide_num_click + (mouse_move_x / (int)step);

                    if (slide_num > max_val)
                        slide_num = max_val;

                    if (slide_num < min_val)
                        slide_num = min_val;

                    // The knob is placed with the uncut step, so positions keep the real scale:
                    // DarkLevel value 3 sits at 234 + (int)25.29 = 259.
                    if (this.menu_type == MenuName.LensAperture)
                    {
                        slider_top.Location = new Point(MAX_POINTX + (int)(slide_num * step), 4);
                    }
                    else if (this.menu_type == MenuName.LDCurrent)
                    {
                        slider_top.Location = new Point(MIN_POINTX + (int)(slide_num * step), 4);
                    }
                    else
                    {
                        slider_top.Location = new Point(ORIGIN_POINTX + (int)(slide_num * step), 4);
                    }
                    
                    // Repaints the number box so it draws the new slide_num; the knob itself moves
                    // through its Location.
                    slider_num.Invalidate();
                }
            }
        }

        /// <summary>
        /// Places the number by its width in the 25-pixel box: two or more digits at x 4, one digit
        /// at 8, -1 to -9 at 5, and -10 or less at 2. A new font is made and disposed on every
        /// paint.
        /// </summary>
        private void slider_num_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            Font font = new Font("Arial", 8, FontStyle.Bold);
            String str;
            int text_pos;

            str = String.Format("{0}", slide_num);

            if (slide_num >= 10)
                text_pos = 4;
            else if (slide_num >= 0)
                text_pos = 8;
            else if (slide_num > -10)
                text_pos = 5;
            else
                text_pos = 2;

            graph.DrawString(str, font, Brushes.DeepSkyBlue, text_pos, 2);

            font.Dispose();
        }

        /// <summary>
        /// Each time the knob paints, this recomputes step with the same table as the drag and
        /// moves the knob to match slide_num. This is how a value set through sliderNum, or a new
        /// MenuType, reaches the knob position.
        /// </summary>
        private void slider_top_Paint(object sender, PaintEventArgs e)
        {
            switch (this.menu_type)
            {
                case MenuName.DarkLevel:
                    step = SLIDER_PIXEL * 2 / (7 - (-7));
                    break;
                case MenuName.BrightLevel:
                    step = SLIDER_PIXEL * 2 / (7 - (-7));
                    break;
                case MenuName.PictureTone_W:
                    step = SLIDER_PIXEL * 2 / (16 - (-16));
                    break;
                case MenuName.PictureTone_R:
                    step = SLIDER_PIXEL * 2 / (16 - (-16));
                    break;
                case MenuName.PictureTone_G:
                    step = SLIDER_PIXEL * 2 / (16 - (-16));
                    break;
                case MenuName.PictureTone_B:
                    step = SLIDER_PIXEL * 2 / (16 - (-16));
                    break;
                case MenuName.Contrast:
                    step = SLIDER_PIXEL * 2 / (50 - (-50));
                    break;
                case MenuName.Brightness:
                    step = SLIDER_PIXEL * 2 / (50 - (-50));
                    break;
                case MenuName.Color:
                    step = SLIDER_PIXEL * 2 / (50 - (-50));
                    break;
                case MenuName.Tint:
                    step = SLIDER_PIXEL * 2 / (50 - (-50));
                    break;
                case MenuName.LensAperture:
                    step = SLIDER_PIXEL * 2 / (0 - (-15));
                    break;
                case MenuName.LDCurrent:
                    step = SLIDER_PIXEL * 2 / (100 - (0));
                    break;

                default:
                    step = 100;
                    break;
            }

            if (this.menu_type == MenuName.LensAperture)
            {
                slider_top.Location = new Point(MAX_POINTX + (int)(slide_num * step), 4);
            }
            else if (this.menu_type == MenuName.LDCurrent)
            {
                slider_top.Location = new Point(MIN_POINTX + (int)(slide_num * step), 4);
            }
            else
            {
                slider_top.Location = new Point(ORIGIN_POINTX + (int)(slide_num * step), 4);
            }
        }
    }
}
