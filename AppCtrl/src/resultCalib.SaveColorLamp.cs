using System.Windows.Forms;
using AppCtrl;

namespace AppCtrl
{
    public partial class resultCalib : Form
    {
		/// <summary>
		/// Writes correction data to the projector's memory for every lamp-power, filter and
		/// aperture combination, one step per loop pass. The lamp and filter setting in force when
		/// the measurements were taken picks which of four tables of correction matrices is used.
		/// The measurements and settings changed here are put back at the end, but only if both
		/// process_type checks pass.
		/// </summary>
		public void saveColor_RtA_Lamp()
		{
            resultCalib.delegateShowMessage delegateShowMessage = new resultCalib.delegateShowMessage(this.showMessage);
			int num;
			// Holds one 3x3 correction matrix in row-major order. Elements 0, 3 and 6 feed the new
			// X value, elements 1, 4 and 7 the new Y, and elements 2, 5 and 8 the new Z.
			double[] array = new double[9];
			// These are copies of the measured X, Y and Z values. Every step transforms these
			// untouched copies, so the steps do not build on each other. They also supply the
			// values restored at the end.
			double[] array2 = new double[4];
			double[] array3 = new double[4];
			double[] array4 = new double[4];
			for (int i = 0; i < 4; i++)
			{
				array2[i] = Program.mainCtrl.measureVal_CX[i];
				array3[i] = Program.mainCtrl.measureVal_CY[i];
				array4[i] = Program.mainCtrl.measureVal_CZ[i];
			}
			// ZL and ZP projectors run only 8 steps instead of 16. Their filter value defaults to
			// "00" when it is missing, and their filter byte is never written during the loop.
			bool flag = Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP;
			string text;
			byte[] array5;
			// The decoded text is only compared with "0" or "1", so a lamp value of any other
			// length or content falls through to table 0.
			if (Program.mainCtrl.adjParam.lampPower != null)
			{
				text = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                // This keeps a copy of the array, so that the original values can be assigned back
                // after the loop.
                array5 = (byte[])Program.mainCtrl.adjParam.lampPower.Clone();
			}
			else
			{
				text = "";
				array5 = null;
			}
			string text2;
			byte[] array6;
			if (Program.mainCtrl.adjParam.cineFilter != null)
			{
				text2 = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                array6 = (byte[])Program.mainCtrl.adjParam.cineFilter.Clone();
			}
			else
			{
				if (flag)
				{
					text2 = "00";
				}
				else
				{
					text2 = "";
				}
				array6 = null;
			}
			// Picks the table from the current lamp and filter setting. 48 and 49 are the ASCII
			// codes for '0' and '1', the same bytes the loop writes. Each table holds the identity
			// matrix at the step that matches its own setting: table 0 at step 0, table 1 at step
			// 4, table 2 at step 8 and table 3 at step 12. At that step the measurements are
			// written out unchanged.
			if (text == "0" && text2 == "00")
			{
				num = 0;
			}
			else if (text == "1" && text2 == "00")
			{
				num = 1;
			}
			else if (text == "0" && text2 == "01")
			{
				num = 2;
			}
			else if (text == "1" && text2 == "01")
			{
				num = 3;
			}
			else
			{
				num = 0;
			}
			// If switching modes leaves process_type anything other than DO, the method
			// returns before anything is written. In that case nothing is changed and nothing
			// needs to be restored.
			Program.mainCtrl.setToCompatible();
			if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
			{
				return;
			}
            Program.mainCtrl.sendN_Comp();
			// Steps 0-7 keep the filter byte at '0' and steps 8-15 set it to '1'. With only 8
			// steps the filter byte stays '0' throughout.
			int num2 = flag ? 8 : 16;
			if (Program.mainCtrl.adjParam.lampPower == null)
			{
				Program.mainCtrl.adjParam.lampPower = new byte[1];
			}

            // This single byte carries the filter value for the current step. Only non-ZL/ZP
            // projectors copy it into cineFilter[1].
            byte[] array7 = new byte[]
			{
				48
			};
			// Within each table the step number fixes the settings. Steps 0-3 and 8-11 use lamp
			// '0', and steps 4-7 and 12-15 use lamp '1'. Inside each group of four, the aperture
			// bytes go through 48,48,48,48, then 70,70,70,67, then 70,70,70,56, then 70,70,70,52.
			// The matrices are listed in the same order, so a table entry and its settings must be
			// edited together.
			for (int j = 0; j < num2; j++)
			{
				if (num == 0)
				{
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.0;
							array[1] = 0.0;
							array[2] = 0.0;
							array[3] = 0.0;
							array[4] = 1.0;
							array[5] = 0.0;
							array[6] = 0.0;
							array[7] = 0.0;
							array[8] = 1.0;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.012;
							array[1] = 0.010;
							array[2] = 0.001;
							array[3] = -0.003;
							array[4] = 0.993;
							array[5] = -0.000;
							array[6] = -0.005;
							array[7] = -0.002;
							array[8] = 0.983;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.040;
							array[1] = 0.030;
							array[2] = 0.002;
							array[3] = -0.013;
							array[4] = 0.979;
							array[5] = -0.001;
							array[6] = -0.013;
							array[7] = -0.005;
							array[8] = 0.966;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.060;
							array[1] = 0.046;
							array[2] = 0.002;
							array[3] = -0.022;
							array[4] = 0.968;
							array[5] = -0.002;
							array[6] = -0.017;
							array[7] = -0.008;
							array[8] = 0.956;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.118;
							array[1] = 0.063;
							array[2] = -0.001;
							array[3] = -0.070;
							array[4] = 0.954;
							array[5] = 0.004;
							array[6] = -0.022;
							array[7] = -0.007;
							array[8] = 0.973;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.126;
							array[1] = 0.071;
							array[2] = -0.001;
							array[3] = -0.071;
							array[4] = 0.949;
							array[5] = 0.003;
							array[6] = -0.027;
							array[7] = 0.009;
							array[8] = 0.953;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.147;
							array[1] = 0.088;
							array[2] = 0.000;
							array[3] = -0.078;
							array[4] = 0.937;
							array[5] = 0.002;
							array[6] = -0.034;
							array[7] = -0.012;
							array[8] = 0.937;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.176;
							array[1] = 0.109;
							array[2] = 0.002;
							array[3] = -0.092;
							array[4] = 0.922;
							array[5] = 0.002;
							array[6] = -0.040;
							array[7] = -0.015;
							array[8] = 0.927;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.330;
							array[1] = 0.124;
							array[2] = 0.016;
							array[3] = -0.244;
							array[4] = 0.901;
							array[5] = -0.028;
							array[6] = -0.001;
							array[7] = -0.002;
							array[8] = 1.249;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.360;
							array[1] = 0.143;
							array[2] = 0.018;
							array[3] = -0.259;
							array[4] = 0.887;
							array[5] = -0.029;
							array[6] = -0.008;
							array[7] = -0.005;
							array[8] = 1.234;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.399;
							array[1] = 0.170;
							array[2] = 0.019;
							array[3] = -0.280;
							array[4] = 0.868;
							array[5] = -0.031;
							array[6] = -0.014;
							array[7] = -0.008;
							array[8] = 1.234;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.440;
							array[1] = 0.196;
							array[2] = 0.021;
							array[3] = -0.302;
							array[4] = 0.849;
							array[5] = -0.032;
							array[6] = -0.020;
							array[7] = -0.011;
							array[8] = 1.232;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.487;
							array[1] = 0.207;
							array[2] = 0.016;
							array[3] = -0.334;
							array[4] = 0.839;
							array[5] = -0.026;
							array[6] = -0.030;
							array[7] = -0.011;
							array[8] = 1.217;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.507;
							array[1] = 0.222;
							array[2] = 0.017;
							array[3] = -0.343;
							array[4] = 0.829;
							array[5] = -0.027;
							array[6] = -0.035;
							array[7] = -0.013;
							array[8] = 1.204;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.551;
							array[1] = 0.251;
							array[2] = 0.020;
							array[3] = -0.366;
							array[4] = 0.808;
							array[5] = -0.029;
							array[6] = -0.042;
							array[7] = -0.017;
							array[8] = 1.200;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.589;
							array[1] = 0.276;
							array[2] = 0.022;
							array[3] = -0.386;
							array[4] = 0.790;
							array[5] = -0.031;
							array[6] = -0.048;
							array[7] = -0.020;
							array[8] = 1.200;
							break;
					}
				}
				else if (num == 1)
				{
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.891;
							array[1] = -0.059;
							array[2] = 0.001;
							array[3] = 0.066;
							array[4] = 1.044;
							array[5] = -0.004;
							array[6] = 0.021;
							array[7] = 0.006;
							array[8] = 1.028;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.902;
							array[1] = -0.049;
							array[2] = 0.002;
							array[3] = 0.063;
							array[4] = 1.038;
							array[5] = -0.004;
							array[6] = 0.016;
							array[7] = 0.004;
							array[8] = 1.011;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.927;
							array[1] = -0.030;
							array[2] = 0.003;
							array[3] = 0.054;
							array[4] = 1.025;
							array[5] = -0.005;
							array[6] = 0.009;
							array[7] = 0.001;
							array[8] = 0.993;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.945;
							array[1] = -0.016;
							array[2] = 0.004;
							array[3] = 0.046;
							array[4] = 1.014;
							array[5] = -0.005;
							array[6] = 0.004;
							array[7] = -0.001;
							array[8] = 0.983;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.000;
							array[1] = 0.000;
							array[2] = 0.000;
							array[3] = 0.000;
							array[4] = 1.000;
							array[5] = 0.000;
							array[6] = 0.000;
							array[7] = 0.000;
							array[8] = 1.000;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.007;
							array[1] = 0.007;
							array[2] = 0.000;
							array[3] = -0.000;
							array[4] = 0.995;
							array[5] = -0.000;
							array[6] = -0.005;
							array[7] = -0.002;
							array[8] = 0.980;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.026;
							array[1] = 0.023;
							array[2] = 0.001;
							array[3] = -0.006;
							array[4] = 0.984;
							array[5] = -0.001;
							array[6] = -0.011;
							array[7] = -0.005;
							array[8] = 0.964;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.053;
							array[1] = 0.043;
							array[2] = 0.003;
							array[3] = -0.018;
							array[4] = 0.970;
							array[5] = -0.001;
							array[6] = -0.017;
							array[7] = -0.008;
							array[8] = 0.953;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.200;
							array[1] = 0.058;
							array[2] = 0.018;
							array[3] = -0.168;
							array[4] = 0.948;
							array[5] = -0.033;
							array[6] = 0.026;
							array[7] = 0.006;
							array[8] = 1.285;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.227;
							array[1] = 0.076;
							array[2] = 0.019;
							array[3] = -0.181;
							array[4] = 0.935;
							array[5] = -0.034;
							array[6] = 0.019;
							array[7] = 0.004;
							array[8] = 1.269;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.264;
							array[1] = 0.101;
							array[2] = 0.020;
							array[3] = -0.201;
							array[4] = 0.917;
							array[5] = -0.036;
							array[6] = 0.014;
							array[7] = 0.001;
							array[8] = 1.270;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.301;
							array[1] = 0.125;
							array[2] = 0.022;
							array[3] = -0.221;
							array[4] = 0.899;
							array[5] = -0.037;
							array[6] = 0.008;
							array[7] = -0.002;
							array[8] = 1.268;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.345;
							array[1] = 0.135;
							array[2] = 0.018;
							array[3] = -0.251;
							array[4] = 0.890;
							array[5] = -0.031;
							array[6] = -0.002;
							array[7] = -0.001;
							array[8] = 1.252;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.363;
							array[1] = 0.149;
							array[2] = 0.019;
							array[3] = -0.259;
							array[4] = 0.880;
							array[5] = -0.031;
							array[6] = -0.006;
							array[7] = -0.004;
							array[8] = 1.239;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.404;
							array[1] = 0.177;
							array[2] = 0.021;
							array[3] = -0.280;
							array[4] = 0.860;
							array[5] = -0.034;
							array[6] = -0.013;
							array[7] = -0.007;
							array[8] = 1.235;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.439;
							array[1] = 0.200;
							array[2] = 0.023;
							array[3] = -0.299;
							array[4] = 0.843;
							array[5] = -0.035;
							array[6] = -0.018;
							array[7] = -0.010;
							array[8] = 1.235;
							break;
					}
				}
				else if (num == 2)
				{
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.735;
							array[1] = -0.100;
							array[2] = -0.012;
							array[3] = 0.198;
							array[4] = 1.083;
							array[5] = 0.022;
							array[6] = 0.000;
							array[7] = 0.001;
							array[8] = 0.801;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.745;
							array[1] = -0.091;
							array[2] = -0.011;
							array[3] = 0.197;
							array[4] = 1.078;
							array[5] = 0.021;
							array[6] = -0.004;
							array[7] = -0.000;
							array[8] = 0.787;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.766;
							array[1] = -0.075;
							array[2] = -0.010;
							array[3] = 0.191;
							array[4] = 1.067;
							array[5] = 0.020;
							array[6] = -0.010;
							array[7] = -0.003;
							array[8] = 0.773;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.782;
							array[1] = -0.062;
							array[2] = -0.009;
							array[3] = 0.186;
							array[4] = 1.058;
							array[5] = 0.020;
							array[6] = -0.014;
							array[7] = -0.005;
							array[8] = 0.765;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.829;
							array[1] = -0.049;
							array[2] = -0.013;
							array[3] = 0.145;
							array[4] = 1.045;
							array[5] = 0.025;
							array[6] = -0.018;
							array[7] = -0.004;
							array[8] = 0.779;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.835;
							array[1] = -0.042;
							array[2] = -0.012;
							array[3] = 0.146;
							array[4] = 1.041;
							array[5] = 0.024;
							array[6] = -0.021;
							array[7] = -0.006;
							array[8] = 0.764;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.852;
							array[1] = -0.029;
							array[2] = -0.011;
							array[3] = 0.142;
							array[4] = 1.032;
							array[5] = 0.023;
							array[6] = -0.027;
							array[7] = -0.008;
							array[8] = 0.751;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.875;
							array[1] = -0.011;
							array[2] = -0.010;
							array[3] = 0.133;
							array[4] = 1.020;
							array[5] = 0.023;
							array[6] = -0.032;
							array[7] = -0.011;
							array[8] = 0.743;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.000;
							array[1] = 0.000;
							array[2] = 0.000;
							array[3] = 0.000;
							array[4] = 1.000;
							array[5] = 0.000;
							array[6] = 0.000;
							array[7] = 0.000;
							array[8] = 1.000;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.023;
							array[1] = 0.016;
							array[2] = 0.001;
							array[3] = -0.011;
							array[4] = 0.989;
							array[5] = -0.001;
							array[6] = -0.006;
							array[7] = -0.002;
							array[8] = 0.988;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.055;
							array[1] = 0.037;
							array[2] = 0.002;
							array[3] = -0.026;
							array[4] = 0.974;
							array[5] = -0.003;
							array[6] = -0.011;
							array[7] = -0.005;
							array[8] = 0.988;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.087;
							array[1] = 0.058;
							array[2] = 0.004;
							array[3] = -0.041;
							array[4] = 0.958;
							array[5] = -0.004;
							array[6] = -0.016;
							array[7] = -0.008;
							array[8] = 0.986;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.125;
							array[1] = 0.068;
							array[2] = 0.000;
							array[3] = -0.067;
							array[4] = 0.950;
							array[5] = 0.002;
							array[6] = -0.024;
							array[7] = -0.007;
							array[8] = 0.974;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.141;
							array[1] = 0.079;
							array[2] = 0.001;
							array[3] = -0.073;
							array[4] = 0.942;
							array[5] = 0.001;
							array[6] = -0.028;
							array[7] = -0.009;
							array[8] = 0.964;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.176;
							array[1] = 0.103;
							array[2] = 0.003;
							array[3] = -0.089;
							array[4] = 0.925;
							array[5] = -0.001;
							array[6] = -0.034;
							array[7] = -0.012;
							array[8] = 0.961;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.206;
							array[1] = 0.124;
							array[2] = 0.005;
							array[3] = -0.104;
							array[4] = 0.910;
							array[5] = -0.003;
							array[6] = -0.038;
							array[7] = -0.015;
							array[8] = 0.961;
							break;
					}
				}
				else if (num == 3)
				{
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.638;
							array[1] = -0.157;
							array[2] = -0.012;
							array[3] = 0.254;
							array[4] = 1.129;
							array[5] = 0.021;
							array[6] = 0.018;
							array[7] = 0.006;
							array[8] = 0.822;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.646;
							array[1] = -0.149;
							array[2] = -0.011;
							array[3] = 0.253;
							array[4] = 1.124;
							array[5] = 0.020;
							array[6] = 0.014;
							array[7] = 0.004;
							array[8] = 0.808;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.665;
							array[1] = -0.134;
							array[2] = -0.010;
							array[3] = 0.248;
							array[4] = 1.114;
							array[5] = 0.019;
							array[6] = 0.008;
							array[7] = 0.002;
							array[8] = 0.794;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.679;
							array[1] = -0.122;
							array[2] = -0.010;
							array[3] = 0.243;
							array[4] = 1.105;
							array[5] = 0.019;
							array[6] = 0.004;
							array[7] = -0.000;
							array[8] = 0.786;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.724;
							array[1] = -0.109;
							array[2] = -0.013;
							array[3] = 0.204;
							array[4] = 1.093;
							array[5] = 0.024;
							array[6] = 0.001;
							array[7] = 0.001;
							array[8] = 0.799;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.729;
							array[1] = -0.104;
							array[2] = -0.012;
							array[3] = 0.205;
							array[4] = 1.089;
							array[5] = 0.023;
							array[6] = -0.003;
							array[7] = -0.000;
							array[8] = 0.784;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.744;
							array[1] = -0.091;
							array[2] = -0.011;
							array[3] = 0.202;
							array[4] = 1.081;
							array[5] = 0.022;
							array[6] = -0.008;
							array[7] = -0.003;
							array[8] = 0.770;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.765;
							array[1] = -0.075;
							array[2] = -0.010;
							array[3] = 0.194;
							array[4] = 1.069;
							array[5] = 0.022;
							array[6] = -0.012;
							array[7] = -0.005;
							array[8] = 0.762;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 0.885;
							array[1] = -0.063;
							array[2] = -0.000;
							array[3] = 0.062;
							array[4] = 1.048;
							array[5] = -0.002;
							array[6] = 0.022;
							array[7] = 0.006;
							array[8] = 1.027;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 0.907;
							array[1] = -0.048;
							array[2] = 0.001;
							array[3] = 0.053;
							array[4] = 1.038;
							array[5] = -0.003;
							array[6] = 0.016;
							array[7] = 0.004;
							array[8] = 1.014;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 0.935;
							array[1] = -0.028;
							array[2] = 0.002;
							array[3] = 0.039;
							array[4] = 1.023;
							array[5] = -0.005;
							array[6] = 0.012;
							array[7] = 0.002;
							array[8] = 1.014;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 0.964;
							array[1] = -0.009;
							array[2] = 0.004;
							array[3] = 0.024;
							array[4] = 1.008;
							array[5] = -0.006;
							array[6] = 0.008;
							array[7] = -0.001;
							array[8] = 1.012;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							array[0] = 1.000;
							array[1] = 0.000;
							array[2] = 0.000;
							array[3] = 0.000;
							array[4] = 1.000;
							array[5] = 0.000;
							array[6] = 0.000;
							array[7] = 0.000;
							array[8] = 1.000;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							array[0] = 1.014;
							array[1] = 0.011;
							array[2] = 0.001;
							array[3] = -0.006;
							array[4] = 0.992;
							array[5] = -0.001;
							array[6] = -0.004;
							array[7] = -0.002;
							array[8] = 0.990;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							array[0] = 1.046;
							array[1] = 0.033;
							array[2] = 0.003;
							array[3] = -0.020;
							array[4] = 0.976;
							array[5] = -0.003;
							array[6] = -0.009;
							array[7] = -0.005;
							array[8] = 0.986;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							array7[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							array[0] = 1.073;
							array[1] = 0.052;
							array[2] = 0.005;
							array[3] = -0.034;
							array[4] = 0.962;
							array[5] = -0.004;
							array[6] = -0.013;
							array[7] = -0.007;
							array[8] = 0.987;
							break;
					}
				}
				// ZL/ZP projectors leave cineFilter untouched. This avoids writing into an array
				// that may have no second element for them.
				if (!flag && Program.mainCtrl.adjParam.cineFilter != null)
				{
                    Program.mainCtrl.adjParam.cineFilter[1] = array7[0];
				}
				double num3;
				double num4;
				double num5;
				// For each of rows 1 to 3, the new value is X*a[k] + Y*a[k+3] + Z*a[k+6], with k =
				// 0 for X, 1 for Y and 2 for Z. Example with table 0, step 1 and X=10, Y=20, Z=30:
				// new X = 10*1.012 + 20*(-0.003) + 30*(-0.005) = 9.91. The results are written to
				// the shared measurement arrays and read from the saved copies, so rows computed
				// earlier in the same step do not feed into later ones.
				for (int k = 0; k < 3; k++)
				{
					// Starts at index 1, so element 0 of each measurement array is never
					// transformed and keeps its measured value for the whole run.
					for (int l = 1; l < 4; l++)
					{
						num3 = array2[l] * array[k];
						num4 = array3[l] * array[k + 3];
						num5 = array4[l] * array[k + 6];
						if (k == 0)
						{
							Program.mainCtrl.measureVal_CX[l] = num3 + num4 + num5;
						}
						else if (k == 1)
						{
							Program.mainCtrl.measureVal_CY[l] = num3 + num4 + num5;
						}
						else if (k == 2)
						{
							Program.mainCtrl.measureVal_CZ[l] = num3 + num4 + num5;
						}
					}
				}
                // The data must be built from the transformed values set above, before the write
                // that follows.
                Program.mainCtrl.makeM2Data();
                
                // The memory write runs under syncObject so that it never overlaps other code that
                // locks the same object.
                lock (this.syncObject)
                {
                    Program.mainCtrl.writeM2ToSPIROM_RtA();
                }
				// Invoke runs showMessage on the form's UI thread and blocks until it finishes, so
				// progress appears before the next step starts.
				base.Invoke(delegateShowMessage);
				// Counts completed writes, giving 8 or 16 at the end of a full run.
				this.cntStep++;
			}
            // This is the mode switch that pairs with setToCompatible above. If process_type is no
            // longer DO afterwards, the method returns before the measurements and settings
            // are restored.
            Program.mainCtrl.setToCEDIA();
			if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
			{
				return;
			}
			// Puts back the measurements saved before the loop, undoing every step's transform.
			for (int m = 0; m < 4; m++)
			{
				Program.mainCtrl.measureVal_CX[m] = (double)array2[m];
				Program.mainCtrl.measureVal_CY[m] = (double)array3[m];
				Program.mainCtrl.measureVal_CZ[m] = (double)array4[m];
			}
            // Restores the original arrays, which may be null.
            Program.mainCtrl.adjParam.lampPower = array5;
            Program.mainCtrl.adjParam.cineFilter = array6;
            // The apertures are always reset to 48 on all four positions, not to the values they
            // held before the method ran.
            Program.mainCtrl.adjParam.lensAperture[0] = 48;
            Program.mainCtrl.adjParam.lensAperture[1] = 48;
            Program.mainCtrl.adjParam.lensAperture[2] = 48;
            Program.mainCtrl.adjParam.lensAperture[3] = 48;
            // This flag is cleared only when the whole sequence, including the restore, has run.
            Program.mainCtrl.spi_m2data_reset_flag = false;
		}
    }
}
