/*
 * A horizontal slider control whose integer value changes when the thumb picture box is dragged or
 * the left and right buttons are clicked. Without ValueList, drags and buttons move through
 * Minimum..Maximum in SmallChange steps. With ValueList set, they move only to listed values. Each
 * change writes cur_val and then moves the thumb, either directly during a drag or through
 * Invalidate, whose Paint handler maps the value onto the base strip's width. ValueChanged is
 * raised after each change, and LeftClick, RightClick and SliderMouseUp follow their own gestures.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class Custom_slider : UserControl
    {
        /// <summary>
        /// When false, mouse-down never starts a drag and both buttons return at once, but setting
        /// Value directly still works.
        /// </summary>
        public bool SliderEnabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private bool enabled = true;

        private int max_val = 100;
        public int Maximum
        {
            get { return max_val; }
            set { max_val = value; }
        }

        private int min_val = 0;
        public int Minimum
        {
            get { return min_val; }
            set { min_val = value; }
        }

        private int small_change = 1;
        public int SmallChange
        {
            get { return small_change; }
            set { small_change = value; }
        }

        /// <summary>
        /// Null selects range mode. When set, drags accept only exact entries of this array, and
        /// the buttons step to the neighbouring array entry.
        /// </summary>
        private int[] value_list = null;
        public int[] ValueList
        {
            get { return value_list; }
            set { value_list = value; }
        }

        private int cur_val = 0;
        /// <summary>
        /// The setter stores the value without clamping, invalidates the thumb so its Paint handler
        /// moves it, and raises ValueChanged with null sender and arguments.
        /// </summary>
        public int Value
        {
            get
            {
                return cur_val;
            }
            set
            {
                cur_val = value;
                slider_top.Invalidate();
                if (ValueChanged != null)
                {
                    ValueChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Drag state. Mouse-down sets moving when enabled, and click_val and origin_x hold the
        /// value and the screen cursor X at that moment, so each move is measured from the press
        /// rather than from the previous move.
        /// </summary>
        bool moving;
        int click_val;
        int origin_x;
        int origin_y;

        public Custom_slider()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;
        public event EventHandler LeftClick;
        public event EventHandler RightClick;
        public event EventHandler SliderMouseUp;

        private void Custom_slider_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Screen coordinates from Cursor.Position keep the offset meaningful even though the thumb
        /// moves under the mouse.
        /// </summary>
        private void slider_top_MouseDown(object sender, MouseEventArgs e)
        {
            origin_x = System.Windows.Forms.Cursor.Position.X;
            origin_y = System.Windows.Forms.Cursor.Position.Y;
            click_val = cur_val;
            if (enabled)
            {
                moving = true;
            }
        }

        private void slider_top_MouseEnter(object sender, EventArgs e)
        {

        }

        private void slider_top_MouseLeave(object sender, EventArgs e)
        {

        }

        private void slider_top_MouseMove(object sender, MouseEventArgs e)
        {
            if (moving)
            {
                int pos_x = System.Windows.Forms.Cursor.Position.X;
                int pos_y = System.Windows.Forms.Cursor.Position.X;
                double move_x = pos_x - origin_x;
                double move_y = origin_y - origin_y; //縦方向にはどう動かしても反映しない。
                // Pixels per value unit. With base width 165, thumb width 15 and range 0..100,
                // this is 150/100 = 1.5, so a 7-pixel drag gives num_move = 4 after truncation.
                double ret_x = (slider_base.Size.Width - slider_top.Size.Width) / (double)(max_val - min_val);
                int num_move = (int)(move_x / ret_x);

                bool next = false;
                // In list mode the target is accepted only when it equals a list entry exactly,
                // and it is not clamped to Minimum or Maximum.
                if (value_list != null)
                {
                    for (int i = 0; i < value_list.Length; i++)
                    {
                        if (value_list[i] == click_val + num_move)
                        {
                            cur_val = click_val + num_move;
                            next = true;
                            break;
                        }
                    }
                }
                else
                {
                    // Only a drag that is a whole multiple of SmallChange (zero included) sets the
                    // value. With SmallChange 5, dragging 7 units does nothing and 10 units adds
                    // 10, counted from the mouse-down value.
                    if (num_move == 0 || num_move > 0 && num_move % small_change == 0 || num_move < 0 && -num_move % small_change == 0)
                    {
                        cur_val = click_val + num_move;
                        if (cur_val > max_val) { cur_val = max_val; }
                        if (cur_val < min_val) { cur_val = min_val; }
                        next = true;
                    }
                }
                if (next)
                {
                    // Places the thumb at the base's left edge plus the scaled offset: value 40 at
                    // 1.5 px per unit puts it at 20 + 60 = 80.
                    slider_top.Location = new Point(slider_base.Location.X + (int)((cur_val - min_val) * ret_x), slider_top.Location.Y);
                    if (ValueChanged != null)
                    {
                        ValueChanged(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Ends any drag, and SliderMouseUp is raised whether or not a drag was running.
        /// </summary>
        private void slider_top_MouseUp(object sender, MouseEventArgs e)
        {
            moving = false;
            if (SliderMouseUp != null)
            {
                SliderMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Recomputes the thumb position from cur_val on every repaint, which is how Invalidate
        /// after a value change moves it.
        /// </summary>
        private void slider_top_Paint(object sender, PaintEventArgs e)
        {
            double ret_x = (slider_base.Size.Width - slider_top.Size.Width) / (double)(max_val - min_val);
            slider_top.Location = new Point(slider_base.Location.X + (int)((cur_val - min_val) * ret_x), slider_top.Location.Y);
        }

        private void btn_left_Click(object sender, EventArgs e)
        {
            if (!enabled) { return; }
            // The loop starts at index 1, so the first entry, or a value not in the list, leaves
            // cur_val unchanged.
            if (value_list != null)
            {
                for (int i = 1; i < value_list.Length; i++)
                {
                    if (value_list[i] == cur_val)
                    {
                        cur_val = value_list[i - 1]; break;
                    }
                }
            }
            else
            {
                cur_val -= small_change;
            }
            // Only the lower bound is checked here, and ValueChanged fires even when the value did
            // not change.
            if (cur_val < min_val) { cur_val = min_val; }
            slider_top.Invalidate();

            if (ValueChanged != null) { ValueChanged(sender, e); }
            if (LeftClick != null) { LeftClick(sender, e); }
        }

        private void btn_right_Click(object sender, EventArgs e)
        {
            if (!enabled) { return; }
            if (value_list != null)
            {
                // The loop stops one short of the end, so the last entry, or a value not in the
                // list, stays put.
                for (int i = 0; i < value_list.Length - 1; i++)
                {
                    if (value_list[i] == cur_val)
                    {
                        cur_val = value_list[i + 1]; break;
                    }
                }
            }
            else
            {
                cur_val += small_change;
            }
            if (cur_val > max_val) { cur_val = max_val; }
            slider_top.Invalidate();

            if (ValueChanged != null) { ValueChanged(sender, e); }
            if (RightClick != null) { RightClick(sender, e); }
        }

    }
}
