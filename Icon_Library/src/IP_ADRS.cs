using System;
using System.Windows.Forms;

namespace Icon_Library
{
    public partial class IP_ADRS : UserControl
    {
        private String ip_adrs;
        /// <summary>
        /// The dotted address. Typing updates it whether or not it is valid; read CheckCorrectNum
        /// before using it.
        /// </summary>
        public String IpAdrs
        {
            get { return ip_adrs; }
            set { ip_adrs = value; }
        }

        private bool check_correct_num;
        /// <summary>
        /// True when the typed text is four numbers 0-255 joined by dots.
        /// </summary>
        public bool CheckCorrectNum
        {
            get { return check_correct_num; }
            set { check_correct_num = value; }
        }

        public IP_ADRS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised after IpAdrs and CheckCorrectNum are updated from the typed text.
        /// </summary>
        public event EventHandler changeTextVal;

        /// <summary>
        /// Shows IpAdrs in the field. This raises changeTextVal as typing does.
        /// </summary>
        public void getString()
        {
            adrs_box.Text = (ip_adrs == null) ? "" : ip_adrs;
        }

        private void adrs_box_TextChanged(object sender, EventArgs e)
        {
            String[] nums = adrs_box.Text.Split('.');
            bool ok = (nums.Length == 4);

            foreach (String num in nums)
            {
                int val;
                // Digits only, so signs, spaces and empty parts are refused.
                if (num.Length == 0 || num.Length > 3 || !int.TryParse(num, System.Globalization.NumberStyles.None, null, out val) || val > 255)
                {
                    ok = false;
                }
            }

            ip_adrs = adrs_box.Text;
            check_correct_num = ok;

            if (this.changeTextVal != null)
            {
                this.changeTextVal(this, e);
            }
        }
    }
}
