/*
 * Lets the user build a projector color profile from red, green and blue chromaticity coordinates,
 * a white point, a gamma value, a filter type, a name and an author, and then save it to a file.
 * The three combo boxes copy preset tables into the working arrays cs_val, ct_val and gm_val. The
 * eight coordinate text boxes parse their text back into the same arrays, so both paths share that
 * state. Typing in a coordinate box switches its combo box to Custom and re-runs the green-primary
 * warning check. The do button validates the arrays, asks Program.mainCtrl to build the profile,
 * fills the header from the name, author and filter fields, and opens the save dialog, whose
 * FileOk handler serializes the header and writes the file.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;



namespace AppCtrl
{
    public partial class createProfile : Form
    {

        /// <summary>
        /// Green-primary limits: str_warning13 appears when green x is at most THD_X and green y is
        /// at least THD_Y. For example NTSC green (0.21, 0.71) passes both tests and triggers it,
        /// while HDTV green (0.3, 0.6) does not.
        /// </summary>
        private const double THD_X = 0.275;
        private const double THD_Y = 0.675;
        /// <summary>
        /// Working primaries, one row per color in the order red, green, blue, with column 0
        /// holding x and column 1 holding y. It is filled by the preset handler and by the six
        /// primary TextChanged handlers, then checked by checkInputNum and passed to
        /// makeColorProfile.
        /// </summary>
        private double[,] cs_val = new double[3, 2];
        /// <summary>
        /// Working white point as a single row of x and y, kept in the same way as cs_val by ct_box
        /// and the two white text boxes.
        /// </summary>
        private double[,] ct_val = new double[1, 2];
        /// <summary>
        /// Gamma chosen in gm_box; that list has no Custom entry, so every selection from 0 to 8
        /// sets it.
        /// </summary>
        private double gm_val;
        /// <summary>
        /// False for the Normal filter and true for Wide. It suppresses the green-primary warning
        /// and becomes the filter_type header byte.
        /// </summary>
        private bool filter_type;
        /// <summary>
        /// Set by profilename_TextChanged when the name is 1 to 10 printable ASCII bytes;
        /// do_button_MouseUp will not open the save dialog while it is false.
        /// </summary>
        private bool name_flag;
        private const int MATRIX_NUM = 9;
        private double[] calc_xy = new double[MATRIX_NUM];
        /// <summary>
        /// Set on the first click of the back button so that a second MouseUp cannot run the close
        /// sequence again.
        /// </summary>
        private bool click_flag;

        // theoretical data of color space
        private double[,] hdtv = 	new double[,]{{0.64   , 0.33},{ 0.3, 0.6}, {  0.15 , 0.06}};
		/// <summary>
		/// This table and the ones below, like hdtv above, use cs_val's layout and are copied by
		/// cs_box indices 1 to 6 in list order; the sRGB and HDTV tables hold the same values.
		/// </summary>
		private double[,] ntsc = 	new double[,]{{0.67   , 0.33},{ 0.21, 0.71}, {  0.14 , 0.08}};
		private double[,] pal = 		new double[,]{{0.64   , 0.33},{ 0.29, 0.6}, {  0.15 , 0.06}};
		private double[,] dci = 		new double[,]{{0.68   , 0.32},{ 0.265, 0.69}, {  0.15 , 0.06}};
		private double[,] srgb = 	new double[,]{{0.64   , 0.33},{ 0.3, 0.6}, {  0.15 , 0.06}};
		private double[,] adobe = 	new double[,]{{0.64   , 0.33},{ 0.21, 0.71}, {  0.15 , 0.06}};
    
        // theortical value of color temperature
        private double[,] d50  = new double[,]{{0.3457, 0.3585}};
        /// <summary>
        /// This table and the ones below, like d50 above, use ct_val's layout and are picked by
        /// ct_box indices 1 to 10 in list order.
        /// </summary>
        private double[,] d55  = new double[,]{{0.3324, 0.3474}};
        private double[,] d65  = new double[,]{{0.3127 ,0.3290}};
        private double[,] d75  = new double[,]{{0.2990, 0.3149}};
        private double[,] d93  = new double[,]{{0.2831, 0.2971}};
        private double[,] ila  = new double[,]{{0.4476, 0.4074}};
        private double[,] ilb  = new double[,]{{0.3484, 0.3516}};
        private double[,] ilc  = new double[,]{{0.3101, 0.3162}};
        private double[,] ile  = new double[,]{{0.3333 ,0.3333}};
        private double[,] d63  = new double[,]{{0.3140, 0.3510}};


        /// <summary>
        /// Builds the controls, loads the localized header text and selects the default presets,
        /// which fill the working arrays before the form is shown.
        /// </summary>
        public createProfile()
        {
            InitializeComponent();

            // Localized strings come from the shared resource manager on Program.mainCtrl, so
            // mainCtrl must exist before this form is constructed.
            Title.Text = Program.mainCtrl.rm.GetString("str_title_createProfile");
            Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_createProfile");         

            // The flags are reset before the combo boxes are set, because the SelectedIndex
            // assignments below raise change handlers that read filter_type.
            filter_type = false;
            name_flag = false;
            click_flag = false;

            // Each assignment raises its SelectedIndexChanged handler, which copies the preset
            // into the working arrays and writes the text boxes. Without these lines cs_val,
            // ct_val and gm_val would stay zero, and checkInputNum would reject them. The writes
            // to the text boxes in turn raise the TextChanged handlers, which parse the same
            // values back into the arrays.
            cs_box.SelectedIndex = 1;   //HDTV
            ct_box.SelectedIndex = 3;   //D65
            gm_box.SelectedIndex = 4;   //2.2
    		filter_box.SelectedIndex = 0;  //normal filter

            // On these four projector types the filter choice is locked to Normal, the index 0 set
            // just above, so filter_type stays false.
            if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500 ||
                Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL ||
                Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
            {
                filter_box.Enabled = false;
            }

           
        }

        /// <summary>
        /// Copies the date, author, profile name and filter type into Program.mainCtrl.h_colorProf
        /// as ASCII bytes. It must run before the save dialog opens, because
        /// saveColorProfDialog_FileOk serializes that header exactly as it stands. The author and
        /// profile_name arrays must hold at least 30 and 10 bytes.
        /// </summary>
        private void setHeaderParam()
        {
            //Date and timee
            int iMyYear = int.Parse(DateTime.Now.ToString("yy"));
            // Each date part becomes two ASCII digits; for example month 7 is formatted as "07"
            // and stored as the bytes for '0' and '7'.
            string iBuff = string.Format("{0,0:D2}", iMyYear);
            Program.mainCtrl.h_colorProf.year = Encoding.ASCII.GetBytes(iBuff);

            byte iMyMonth = byte.Parse(DateTime.Now.Month.ToString());
            string cBuff = string.Format("{0,0:D2}", iMyMonth);
            Program.mainCtrl.h_colorProf.month = Encoding.ASCII.GetBytes(cBuff);

            byte iMyDay = byte.Parse(DateTime.Now.Day.ToString());
            string dBuff = string.Format("{0,0:D2}", iMyDay);
            Program.mainCtrl.h_colorProf.day = Encoding.ASCII.GetBytes(dBuff);

            
            // header.author
            byte[] sAuthor = Encoding.ASCII.GetBytes(author.Text);
            int iSize1 = sAuthor.GetLength(0);                                  
            // The author field is fixed at 30 bytes: longer text is cut off and shorter text is
            // padded with spaces (0x20), so "abc" becomes those three letters followed by 27
            // spaces.
            for (int i = 0; i < 30; i++)
            {
                if (i < iSize1) Program.mainCtrl.h_colorProf.author[i] =sAuthor[i];
                else Program.mainCtrl.h_colorProf.author[i] = 0x20; 
            }
            

            //header.profile_name
            byte[] sProfile = Encoding.ASCII.GetBytes(profilename.Text);           
            int iSize2 = sProfile.GetLength(0);
           
            // The profile name field is 10 bytes, padded with spaces in the same way;
            // profilename_TextChanged keeps name_flag false for longer names, so a name that
            // reaches this point fits.
            for (int i = 0; i < 10; i++)
            {
                if (i < iSize2) Program.mainCtrl.h_colorProf.profile_name[i] = sProfile[i];
                else Program.mainCtrl.h_colorProf.profile_name[i] = 0x20;
            }

            //header.filter_type
            if (filter_type == true) Program.mainCtrl.h_colorProf.filter_type[0] = 1;
            else Program.mainCtrl.h_colorProf.filter_type[0] = 0;
        }



        /// <summary>
        /// Copies the chosen color-space preset into cs_val, shows all six primary boxes to three
        /// decimals, clears any help text and re-runs the green-primary warning. Index 0 (Custom)
        /// copies nothing, so the boxes are rewritten from the current cs_val; this is the path
        /// taken when a coordinate KeyUp switches the box to Custom.
        /// </summary>
        private void cs_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = cs_box.SelectedIndex;
            switch (iIndex)
            {
                case 0: //Custom
                    break;

                case 1: //HDTV
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = hdtv[i, j];
                        }
                    }
                    break;

                case 2: //NTSC
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = ntsc[i, j];
                        }
                    }
                    break;

                case 3: //PAL
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = pal[i, j];
                        }
                    }
                    break;

                case 4: //DCI
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = dci[i, j];
                        }
                    }
                    break;

                case 5: //sRGB
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = srgb[i, j];
                        }
                    }
                    break;

                case 6: //Adobe RGB
                    for (int i = 0; i < 3; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            cs_val[i, j] = adobe[i, j];
                        }
                    }
                    break;
            }
            // Writing these boxes raises each TextChanged handler, which parses the formatted text
            // straight back into cs_val; for example 0.64 shows as "0.640" and is stored again as
            // 0.64.
            red_x.Text =  string.Format("{0,0:F3}",cs_val[0,0]);
            red_y.Text = string.Format("{0,0:F3}", cs_val[0, 1]);
            green_x.Text = string.Format("{0,0:F3}", cs_val[1, 0]);
            green_y.Text = string.Format("{0,0:F3}", cs_val[1, 1]);
            blue_x.Text = string.Format("{0,0:F3}", cs_val[2, 0]);
            blue_y.Text = string.Format("{0,0:F3}", cs_val[2, 1]);

            // Help text left by an earlier warning is cleared first, so a preset without the
            // green-primary issue leaves the label hidden.
            warning_help.Visible = false;
            help_icon.Visible = false;

            // Same test as in the primary KeyUp handlers: the warning applies only with the Normal
            // filter and on types other than X500 and X550, and it is shown only when onFocusHelp
            // is set. The HDTV, PAL and sRGB presets never trigger it; NTSC, DCI and Adobe RGB do.
            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if(Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }

            

        }

        /// <summary>
        /// Copies the chosen white-point preset into ct_val and shows it to four decimals. Index 0
        /// (Custom) copies nothing and only redisplays the current ct_val. No warning check is made
        /// for the white point.
        /// </summary>
        private void ct_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = ct_box.SelectedIndex;
            switch (iIndex)
            {
                case 0: //Custom
                    break;

                case 1: //D50
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d50[i, j];
                        }
                    }
                    break;

                case 2: //d55
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d55[i, j];
                        }
                    }
                    break;

                case 3: //d65
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d65[i, j];
                        }
                    }
                    break;

                case 4: //d75
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d75[i, j];
                        }
                    }
                    break;

                case 5: //d93
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d93[i, j];
                        }
                    }
                    break;

                case 6: //illuminant A
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = ila[i, j];
                        }
                    }
                    break;

                case 7: //illuminant B
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = ilb[i, j];
                        }
                    }
                    break;

                case 8: //illuminant C
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = ilc[i, j];
                        }
                    }
                    break;

                case 9: //illuminant E
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = ile[i, j];
                        }
                    }
                    break;

                // The DCI entry is filled from the d63 table, (0.3140, 0.3510).
                case 10: //DCI
                    for (int i = 0; i < 1; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            ct_val[i, j] = d63[i, j];
                        }
                    }
                    break;
            }
            // As with the primaries, these writes raise the white TextChanged handlers, which
            // store the parsed values back into ct_val.
            white_x.Text = string.Format("{0,0:F4}", ct_val[0, 0]);
            white_y.Text = string.Format("{0,0:F4}", ct_val[0, 1]);

            // Changing the white point hides whatever warning is showing, including a
            // green-primary or name warning.
            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Maps the list position to a gamma value; for example index 4 gives 2.2, the
        /// constructor's default. Any index outside 0 to 8 leaves gm_val unchanged.
        /// </summary>
        private void gm_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = gm_box.SelectedIndex;
            switch (iIndex)
            {
                case 0: //1.8
                    gm_val = 1.8;
                    break;

                case 1: //1.9
                    gm_val = 1.9;
                    break;

                case 2: //2.0
                    gm_val = 2.0;
                    break;

                case 3: //2.1
                    gm_val = 2.1;
                    break;

                case 4: //2.2
                    gm_val = 2.2;
                    break;

                case 5: //2.3
                    gm_val = 2.3;
                    break;

                case 6: //2.4
                    gm_val = 2.4;
                    break;

                case 7: //2.5
                    gm_val = 2.5;
                    break;

                case 8: //2.6
                    gm_val = 2.6;
                    break;
            }
        }

        /// <summary>
        /// Validates the profile name on every change and on each do-button click, and sets
        /// name_flag and the shared warning label from the result. Encoding.ASCII turns each
        /// non-ASCII character into '?', and the box is rewritten with that result, so such
        /// characters are replaced in the field itself and then count as printable.
        /// </summary>
        private void profilename_TextChanged(object sender, EventArgs e)
        {
            string input_text = profilename.Text;
            byte[] inputno = System.Text.Encoding.ASCII.GetBytes(input_text);
            int nolen = inputno.GetLength(0);

            profilename.Text = System.Text.Encoding.ASCII.GetString(inputno);

            bool sFlag1=true;
            byte x;

            // sFlag1 can only go from true to false, so a single control byte below 32 or a 127
            // anywhere makes the whole name invalid. For example, a name containing a tab byte (9)
            // fails.
            for (int i = 0; (i < nolen); i++)
            {
                x = inputno[i];
                if ((x >= 32 && x <= 126) && (sFlag1 == true))
                {
                    sFlag1 = true;
                }
                else
                {
                    sFlag1 = false;
                }
            }
            // Valid names are 1 to 10 bytes. The box accepts up to 12 characters, so a name of 11
            // or 12 characters shows str_warning12 and clears name_flag, and so does an empty
            // name. This warning is shown whether or not onFocusHelp is set.
            if ((nolen > 10) || (nolen == 0) || (sFlag1 == false))
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning12");
                warning_help.Visible = true;
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;
                name_flag = false;
            }
            else
            {
                warning_help.Visible = false;
                help_icon.Visible = false;
                name_flag = true;
            }                  
        }

        /// <summary>
        /// Validates the author in the same way as the profile name, but an empty author is
        /// accepted and the limit is 30 bytes against the box's 32-character maximum. It shows
        /// str_warning16 but sets no flag that do_button_MouseUp checks; setHeaderParam keeps only
        /// the first 30 bytes.
        /// </summary>
        private void author_TextChanged(object sender, EventArgs e)
        {
            string input_text = author.Text;
            byte[] inputno = System.Text.Encoding.ASCII.GetBytes(input_text);
            int nolen = inputno.GetLength(0);

            author.Text = System.Text.Encoding.ASCII.GetString(inputno);

            bool sFlag1 = true;
            byte x;

            for (int i = 0; (i < nolen); i++)
            {
                x = inputno[i];
                if ((x >= 32 && x <= 126) && (sFlag1 == true))
                {
                    sFlag1 = true;
                }
                else
                {
                    sFlag1 = false;
                }
            }
            if ((nolen > 30) || (sFlag1 == false))
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning16");
                warning_help.Visible = true;
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;
            }
            else
            {
                warning_help.Visible = false;
                help_icon.Visible = false;
            }            

            
        }

        /// <summary>
        /// Index 1 (Wide) sets filter_type and, when onFocusHelp is set, hides any help text, since
        /// the green-primary warning does not apply to Wide. Returning to Normal only clears the
        /// flag; the warning is re-evaluated at the next preset change or coordinate keystroke.
        /// </summary>
        private void filter_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = filter_box.SelectedIndex;
            switch (iIndex)
            {
                case 0: //Normal Filter
                    filter_type = false;
                    break;

                case 1: //Super-wide
                    filter_type = true;

                    if (Program.mainCtrl.onFocusHelp)
                    warning_help.Visible = false;
                    if (Program.mainCtrl.onFocusHelp)
                    help_icon.Visible = false;

                    break;
            }

        }

        /// <summary>
        /// Keeps red x in cs_val[0,0] in step with its box. Text that parses to 0 or more is
        /// stored. A negative value is replaced with the last stored value to three decimals, and
        /// so is unparsable text unless it is empty, exactly "0." or starts with ".". Those
        /// unparsable forms let the user clear the box or type a number step by step; cs_val stays
        /// unchanged meanwhile. The restoring write raises this handler again, which parses the
        /// formatted value and stores it.
        /// </summary>
        private void red_x_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = red_x.Text;
            double res;
             
            flag = double.TryParse(red_x.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    red_x.Text = string.Format("{0,0:F3}", cs_val[0, 0]);
                }
            }
            else
            {
                // Zero is accepted here, so a zero coordinate can reach cs_val; checkInputNum
                // rejects 0 and values above 1.
                if (res >= 0)
                {
                    cs_val[0, 0] = res;
                }
                else
                { 
                    red_x.Text = string.Format("{0,0:F3}", cs_val[0, 0]);
                }
            }
            
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for red y in cs_val[0,1].
        /// </summary>
        private void red_y_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = red_y.Text;
            double res;
             
            flag = double.TryParse(red_y.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    red_y.Text = string.Format("{0,0:F3}", cs_val[0, 1]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    cs_val[0, 1] = res;
                }
                else
                {
                    red_y.Text = string.Format("{0,0:F3}", cs_val[0, 1]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for green x in cs_val[1,0], the value compared with
        /// THD_X.
        /// </summary>
        private void green_x_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = green_x.Text;
            double res;
             
            flag = double.TryParse(green_x.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    green_x.Text = string.Format("{0,0:F3}", cs_val[1, 0]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    cs_val[1, 0] = res;
                }
                else
                {
                    green_x.Text = string.Format("{0,0:F3}", cs_val[1, 0]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for green y in cs_val[1,1], the value compared with
        /// THD_Y.
        /// </summary>
        private void green_y_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = green_y.Text;
            double res;
             
            flag = double.TryParse(green_y.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    green_y.Text = string.Format("{0,0:F3}", cs_val[1, 1]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    cs_val[1, 1] = res;
                }
                else
                {
                    green_y.Text = string.Format("{0,0:F3}", cs_val[1, 1]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for blue x in cs_val[2,0].
        /// </summary>
        private void blue_x_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = blue_x.Text;
            double res;
             
            flag = double.TryParse(blue_x.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    blue_x.Text = string.Format("{0,0:F3}", cs_val[2, 0]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    cs_val[2, 0] = res;
                }
                else
                {
                    blue_x.Text = string.Format("{0,0:F3}", cs_val[2, 0]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for blue y in cs_val[2,1].
        /// </summary>
        private void blue_y_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = blue_y.Text;
            double res;
             
            flag = double.TryParse(blue_y.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    blue_y.Text = string.Format("{0,0:F3}", cs_val[2, 1]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    cs_val[2, 1] = res;
                }
                else
                {
                    blue_y.Text = string.Format("{0,0:F3}", cs_val[2, 1]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for white x in ct_val[0,0], again restoring to three
        /// decimals.
        /// </summary>
        private void white_x_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = white_x.Text;
            double res;
             
            flag = double.TryParse(white_x.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    white_x.Text = string.Format("{0,0:F3}", ct_val[0, 0]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    ct_val[0, 0] = res;
                }
                else
                {
                    white_x.Text = string.Format("{0,0:F3}", ct_val[0, 0]);
                }
            }
        }

        /// <summary>
        /// Same rule as red_x_TextChanged, for white y in ct_val[0,1].
        /// </summary>
        private void white_y_TextChanged(object sender, EventArgs e) 
        {
            bool flag;
            string str = white_y.Text;
            double res;
             
            flag = double.TryParse(white_y.Text, out res);

            if (flag == false)
            {
                if (str != "" && str != "0." && str.StartsWith(".") != true)
                {
                    white_y.Text = string.Format("{0,0:F3}", ct_val[0, 1]);
                }
            }
            else
            {
                if (res >= 0)
                {
                    ct_val[0, 1] = res;
                }
                else
                {
                    white_y.Text = string.Format("{0,0:F3}", ct_val[0, 1]);
                }
            }
        }

        /// <summary>
        /// Any key released in a primary box, navigation keys included, marks the color space as
        /// Custom. The first such key after a preset changes the index and so runs
        /// cs_box_SelectedIndexChanged, which rewrites all six boxes from cs_val. After that the
        /// index is already 0 and no change event fires, so this handler resets the help itself and
        /// re-runs the green-primary check against the value TextChanged has just stored.
        /// </summary>
        private void red_x_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }

        }

        /// <summary>
        /// Same as red_x_KeyUp, for the red y box.
        /// </summary>
        private void red_y_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as red_x_KeyUp, for the green x box.
        /// </summary>
        private void green_x_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as red_x_KeyUp, for the green y box.
        /// </summary>
        private void green_y_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as red_x_KeyUp, for the blue x box.
        /// </summary>
        private void blue_x_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as red_x_KeyUp, for the blue y box.
        /// </summary>
        private void blue_y_KeyUp(object sender, KeyEventArgs e)
        {
            cs_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;

            if (cs_val[1, 0] <= THD_X && cs_val[1, 1] >= THD_Y)
            {
                if (!filter_type)
                {
                    if (Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X500 &&
             Program.mainCtrl.PJ_Type != AppControl.ProjectorType.X550)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning13");
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
                        help_icon.Visible = true;
                    }
                }
            }
        }

         /// <summary>
         /// Marks the white point as Custom; on the first key after a preset this rewrites both
         /// white boxes from ct_val. No warning check is made here.
         /// </summary>
         private void white_x_KeyUp(object sender, KeyEventArgs e)
        {
            ct_box.SelectedIndex = 0;
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;
         }
        
         /// <summary>
         /// Same as white_x_KeyUp, for the white y box.
         /// </summary>
         private void white_y_KeyUp(object sender, KeyEventArgs e)
         {
             ct_box.SelectedIndex = 0;
             if (Program.mainCtrl.onFocusHelp)
             warning_help.Visible = false;
             if (Program.mainCtrl.onFocusHelp)
             help_icon.Visible = false;
         }

        /// <summary>
        /// Runs the save sequence: it re-validates the name, checks every coordinate and asks
        /// Program.mainCtrl.makeColorProfile to build the profile from the working arrays. Only if
        /// that succeeds and the name is valid does it fill the header and open the save dialog.
        /// The file itself is written by saveColorProfDialog_FileOk, not here.
        /// </summary>
        private void do_button_MouseUp(object sender, MouseEventArgs e)
        {
            // Called directly so that name_flag and the warning reflect the current name even if
            // the box was never edited; with the initial empty name this sets name_flag false and
            // shows str_warning12.
            profilename_TextChanged(sender, e);
                    bool resultFlag;
                    bool flag = checkInputNum();

                    // Coordinates outside (0, 1] show str_warning11 and stop the sequence before
                    // the profile is built.
                    if (!flag)
                    {
                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning11");
                        warning_help.Visible = true;
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        help_icon.Visible = true;
                    }
                    else
                    {
                        // The profile is built before the name is checked, so a failure here
                        // reports str_error_7 even when the name is also invalid.
                        resultFlag = Program.mainCtrl.makeColorProfile(cs_val, ct_val, gm_val);                 
                        //perform save function
                        DialogResult result;

                        if (!resultFlag)
                        {
                            DialogResult result1 = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_7"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
                        }
                        else if (!name_flag)
                        {
                            // Reached only when the profile was built but name_flag is false.
                            DialogResult result2 = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_8"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
                        }
                        else
                        {

                            // The header must be filled before ShowDialog, because FileOk
                            // serializes it while the dialog is open.
                            setHeaderParam();
                            result = saveColorProfDialog.ShowDialog();
                        }
                    }
        }

        /// <summary>
        /// Returns false if any white or primary coordinate is 0 or above 1. The TextChanged
        /// handlers store only values of 0 or more, so passing coordinates lie in (0, 1]; for
        /// example a red x of 1.2 or a zero value fails, while 1.0 passes. The white point is
        /// checked first, and the result does not say which value failed.
        /// </summary>
        private bool checkInputNum()
        {
            // color temperature
            for (int i = 0; i < 1; i++)
			{
                for (int j = 0; j < 2; j++)
                {
                    double x = ct_val[i, j];
                    if ( x > 1 || x == 0 )
                    {                       
                        return false;
                    }
                }
			}
            // color Space
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    double x = cs_val[i, j];
                    if (x > 1 || x == 0)
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Sets the button's help text and the alternate icon every time, but shows them only when
        /// onFocusHelp is set; MouseLeave hides them under the same condition.
        /// </summary>
        private void do_button_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn17");

            if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
            warning_help.Visible = true;
            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
            help_icon.Visible = true;
        }

        private void do_button_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;
        }

        /// <summary>
        /// Runs when the user confirms a file name. It converts the header filled by setHeaderParam
        /// into the h_ColorProfile byte buffer, passed by ref so that changeHeaderToBytes can write
        /// into it, then saves that buffer under the chosen name. The dialog's DefaultExt is prof.
        /// </summary>
        private void saveColorProfDialog_FileOk(object sender, CancelEventArgs e)
        {
            string filename = saveColorProfDialog.FileName;
            Program.mainCtrl.changeHeaderToBytes(Program.mainCtrl.h_colorProf, ref Program.mainCtrl.h_ColorProfile);
            Program.mainCtrl.saveColorProfile(filename, Program.mainCtrl.h_ColorProfile);
        }

        /// <summary>
        /// Returns to the top menu: it shows Program.topMenu, hides this form and closes it, which
        /// raises createProfile_FormClosing.
        /// </summary>
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            // Stops a second MouseUp from re-entering the sequence while the form is closing.
            if (click_flag == true) return;
            click_flag = true;

            Program.topMenu.Visible = true;
            Program.topMenu.ShowInTaskbar = true;
            this.Visible = false;
            this.ShowInTaskbar = false;
            this.Close();
        }

        /// <summary>
        /// Help for the back button, shown under the same onFocusHelp rule as the do button.
        /// </summary>
        private void totop_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn16");
            if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
            warning_help.Visible = true;
            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp)// If focus on help, show help.
            help_icon.Visible = true;
        }

        private void totop_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp)
            warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp)
            help_icon.Visible = false;
        }

        private void createProfile_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets Program.mainCtrl.focusForm to 0 and, if OkNetWork is set, calls shutDownNetwork;
        /// this runs on every close path, including the back button.
        /// </summary>
        private void createProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Form closing.
            Program.mainCtrl.focusForm = 0;

            if (Program.mainCtrl.OkNetWork)
            {
                Program.mainCtrl.shutDownNetwork();             
            }
        }

        
    }

}
