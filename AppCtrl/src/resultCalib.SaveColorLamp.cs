/*
 * Runs a colour-calibration pass that writes one set of corrected measurement data to the device
 * for each entry of a fixed table of lamp, red-compensation and lens-aperture settings. It first
 * saves the CX/CY/CZ measurements and the lampPower and cineFilter bytes, then decodes the current
 * lamp and filter bytes to choose one of four 16-entry tables. After switching mode with
 * setToCompatible and sendN_Comp, it handles 8 or 16 entries in turn: it sets the bytes,
 * multiplies the saved measurements by the entry's 3x3 matrix, rebuilds the M2 data, writes it
 * under syncObject and shows a message on the UI thread. It then calls setToCEDIA and puts the
 * saved values back. After each of the two mode switches, a process_type check can end the method
 * early.
 */
using System.Windows.Forms;
using AppCtrl;

namespace AppCtrl
{
    public partial class resultCalib : Form
    {
		/// <summary>
		/// Returns nothing. Its results are the M2 writes, the cntStep count and the showMessage
		/// calls. It works directly on Program.mainCtrl state, so measureVal_CX, CY and CZ need at
		/// least four entries and adjParam.lensAperture at least four bytes. If the restore at the
		/// end is reached, any change another thread made to the measurements, lampPower or
		/// cineFilter during the run is overwritten by the values captured here.
		/// </summary>
		public void saveColor_RtA_Lamp()
		{
            // The delegate is built once and reused for every table entry, so each step makes the
            // same argument-free showMessage call through Invoke.
            resultCalib.delegateShowMessage delegateShowMessage = new resultCalib.delegateShowMessage(this.showMessage);
			// Table index from 0 to 3, chosen below from the decoded lamp and filter strings.
			// Every combination that is not recognised falls back to 0.
			int type_x;
			// Holds one 3x3 correction matrix laid out row by row. Every case in every table
			// writes all nine values, so no entry inherits a coefficient from the entry before it.
			double[] matrix = new double[9];
			// Snapshots of the measurement arrays, taken before anything is changed. Every table
			// entry is transformed from these saved values, not from the previous entry's output.
			// They are also the values copied back when the restore is reached.
			double[] tX = new double[4];
			double[] tY = new double[4];
			double[] tZ = new double[4];
			// Copies the values element by element instead of keeping references. The live
			// measureVal arrays are overwritten in place for each entry, and a shared reference
			// would see those writes.
			for (int i = 0; i < 4; i++)
			{
				tX[i] = Program.mainCtrl.measureVal_CX[i];
				tY[i] = Program.mainCtrl.measureVal_CY[i];
				tZ[i] = Program.mainCtrl.measureVal_CZ[i];
			}
			// ZL and ZP models differ from others in three ways here: a null cineFilter decodes as
			// "00" instead of "", only 8 table entries are written instead of 16, and redComp is
			// never stored into cineFilter.
			bool zlOrZp = Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL || Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP;
			string lamp_old;
			byte[] lampPowerByte;
			if (Program.mainCtrl.adjParam.lampPower != null)
			{
				// ASCII decoding of the whole array: a one-byte array holding 48 reads as "0" and
				// one holding 49 reads as "1". Any other length or content fails every comparison
				// below and leads to table 0.
				lamp_old = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                // This keeps a copy of the array, so that the original values can be assigned back
                // after the loop.
                lampPowerByte = (byte[])Program.mainCtrl.adjParam.lampPower.Clone();
			}
			else
			{
				// An empty string matches neither "0" nor "1", so a missing lampPower always
				// selects table 0 (the same fallback). The null kept in lampPowerByte is what the
				// restore puts back after the loop has used a temporary array.
				lamp_old = "";
				lampPowerByte = null;
			}
			string cine_old;
			byte[] cineFilterByte;
			if (Program.mainCtrl.adjParam.cineFilter != null)
			{
				// A two-byte filter holding 48 then 49 decodes as "01", and 48 then 48 as "00".
				// The second byte is the one the loop later overwrites with redComp.
				cine_old = System.Text.Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                // The clone keeps the filter bytes from before the run, because on non-ZL/ZP
                // models the live array's second byte changes for every entry.
                cineFilterByte = (byte[])Program.mainCtrl.adjParam.cineFilter.Clone();
			}
			else
			{
				if (zlOrZp)
				{
					// Without a filter array, ZL and ZP are treated as filter "00", so their table
					// depends only on the lamp string: lamp "0" gives table 0 and lamp "1" gives
					// table 1.
					cine_old = "00";
				}
				else
				{
					// On other models a missing filter gives "", which matches no pair. The method
					// then uses table 0 even when the lamp string is "1".
					cine_old = "";
				}
				cineFilterByte = null;
			}
			// The four recognised pairs map lamp "0"/"1" and filter "00"/"01" to tables 0 to 3;
			// for example, lamp "1" with filter "01" gives table 3. In each table the identity
			// matrix is entry type_x*4. That entry's lampPower and redComp bytes equal the current
			// lamp byte and filter second byte, and all its aperture bytes are 48.
			if (lamp_old == "0" && cine_old == "00")
			{
				type_x = 0;
			}
			else if (lamp_old == "1" && cine_old == "00")
			{
				type_x = 1;
			}
			else if (lamp_old == "0" && cine_old == "01")
			{
				type_x = 2;
			}
			else if (lamp_old == "1" && cine_old == "01")
			{
				type_x = 3;
			}
			else
			{
				// Fallback for any other pair, such as filter "10" or lamp "": table 0, whose
				// identity entry matches lamp "0" and filter "00".
				type_x = 0;
			}
			// If switching modes leaves process_type anything other than DO, the method
			// returns before anything is written. In that case nothing is changed and nothing
			// needs to be restored.
			Program.mainCtrl.setToCompatible();
			if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
			{
				return;
			}
            // Runs only after DO has been confirmed and before the first M2 write. Nothing inside
            // the loop checks process_type, so once execution passes this point every entry up to
            // size_x is written.
            Program.mainCtrl.sendN_Comp();
			// On ZL and ZP only entries 0 to 7 run, and redComp is 48 in all of them; entries 8 to
			// 15, which set redComp to 49, run only on other models. So for tables 2 and 3, whose
			// identity entries are 8 and 12, the identity entry is not among those written on ZL
			// and ZP.
			int size_x = zlOrZp ? 8 : 16;
			// Gives the loop a one-byte array to write lamp values into when none exists. The
			// restore later puts back the null held in lampPowerByte, so this array only serves
			// the loop.
			if (Program.mainCtrl.adjParam.lampPower == null)
			{
				Program.mainCtrl.adjParam.lampPower = new byte[1];
			}

            // One-byte holder for the filter's second byte for the current entry. It starts at 48,
            // and every case sets it to 48 or 49 before it is used.
            byte[] redComp = new byte[]
			{
				48
			};
			// All four tables use the same layout. j / 4 picks the lampPower and redComp bytes (0:
			// 48/48, 1: 49/48, 2: 48/49, 3: 49/49). j % 4 picks the aperture set (0: all four 48;
			// 1 to 3: the first three 70 and the fourth 67, 56 or 52). For example, j = 6 gives
			// lamp 49, redComp 48 and fourth aperture byte 56.
			for (int j = 0; j < size_x; j++)
			{
				// type_x is always 0 to 3 and each table has cases 0 to 15, so for every j one
				// branch sets all nine matrix values and the lamp, redComp and aperture bytes.
				if (type_x == 0)
				{
					// Table 0 is used for lamp "0" with filter "00", and for every unrecognised or
					// missing lamp/filter combination.
					switch (j)
					{
						case 0:
                            // Writes into the live lampPower array, which is the one-byte array
                            // created above when none existed. With an existing array only the
                            // first byte changes; any further bytes keep their values until the
                            // restore swaps the array back.
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            // These writes assume lensAperture has at least four bytes. Unlike
                            // lampPower, it gets no null check or allocation here.
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							// Identity entry of table 0: lamp 48, redComp 48 and apertures all 48
							// match the state that selects this table, so the corrected
							// measurements equal the saved ones.
							matrix[0] = 1.0;
							matrix[1] = 0.0;
							matrix[2] = 0.0;
							matrix[3] = 0.0;
							matrix[4] = 1.0;
							matrix[5] = 0.0;
							matrix[6] = 0.0;
							matrix[7] = 0.0;
							matrix[8] = 1.0;
							break;
						// Worked example with saved X = Y = Z = 100 at one index: X' = 100*1.012 +
						// 100*(-0.003) + 100*(-0.005) = 100.4; Y' = 100*0.010 + 100*0.993 +
						// 100*(-0.002) = 100.1; Z' = 100*0.001 + 100*(-0.000) + 100*0.983 = 98.4.
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.012;
							matrix[1] = 0.010;
							matrix[2] = 0.001;
							matrix[3] = -0.003;
							matrix[4] = 0.993;
							matrix[5] = -0.000;
							matrix[6] = -0.005;
							matrix[7] = -0.002;
							matrix[8] = 0.983;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.040;
							matrix[1] = 0.030;
							matrix[2] = 0.002;
							matrix[3] = -0.013;
							matrix[4] = 0.979;
							matrix[5] = -0.001;
							matrix[6] = -0.013;
							matrix[7] = -0.005;
							matrix[8] = 0.966;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.060;
							matrix[1] = 0.046;
							matrix[2] = 0.002;
							matrix[3] = -0.022;
							matrix[4] = 0.968;
							matrix[5] = -0.002;
							matrix[6] = -0.017;
							matrix[7] = -0.008;
							matrix[8] = 0.956;
							break;
						// First entry of the second group: lampPower changes to 49 while redComp
						// stays 48, and the aperture bytes return to 48. This entry differs from
						// entry 0 only in the lamp byte.
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.118;
							matrix[1] = 0.063;
							matrix[2] = -0.001;
							matrix[3] = -0.070;
							matrix[4] = 0.954;
							matrix[5] = 0.004;
							matrix[6] = -0.022;
							matrix[7] = -0.007;
							matrix[8] = 0.973;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.126;
							matrix[1] = 0.071;
							matrix[2] = -0.001;
							matrix[3] = -0.071;
							matrix[4] = 0.949;
							matrix[5] = 0.003;
							matrix[6] = -0.027;
							matrix[7] = 0.009;
							matrix[8] = 0.953;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.147;
							matrix[1] = 0.088;
							matrix[2] = 0.000;
							matrix[3] = -0.078;
							matrix[4] = 0.937;
							matrix[5] = 0.002;
							matrix[6] = -0.034;
							matrix[7] = -0.012;
							matrix[8] = 0.937;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.176;
							matrix[1] = 0.109;
							matrix[2] = 0.002;
							matrix[3] = -0.092;
							matrix[4] = 0.922;
							matrix[5] = 0.002;
							matrix[6] = -0.040;
							matrix[7] = -0.015;
							matrix[8] = 0.927;
							break;
						// From this entry on, redComp is 49, and on models other than ZL and ZP it
						// is copied into cineFilter[1] after the switch. Entries 8 to 15 run only
						// when size_x is 16.
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.330;
							matrix[1] = 0.124;
							matrix[2] = 0.016;
							matrix[3] = -0.244;
							matrix[4] = 0.901;
							matrix[5] = -0.028;
							matrix[6] = -0.001;
							matrix[7] = -0.002;
							matrix[8] = 1.249;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.360;
							matrix[1] = 0.143;
							matrix[2] = 0.018;
							matrix[3] = -0.259;
							matrix[4] = 0.887;
							matrix[5] = -0.029;
							matrix[6] = -0.008;
							matrix[7] = -0.005;
							matrix[8] = 1.234;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.399;
							matrix[1] = 0.170;
							matrix[2] = 0.019;
							matrix[3] = -0.280;
							matrix[4] = 0.868;
							matrix[5] = -0.031;
							matrix[6] = -0.014;
							matrix[7] = -0.008;
							matrix[8] = 1.234;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.440;
							matrix[1] = 0.196;
							matrix[2] = 0.021;
							matrix[3] = -0.302;
							matrix[4] = 0.849;
							matrix[5] = -0.032;
							matrix[6] = -0.020;
							matrix[7] = -0.011;
							matrix[8] = 1.232;
							break;
						// Last group of table 0: lamp 49 and redComp 49, with the same four
						// aperture sets used in each earlier group.
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.487;
							matrix[1] = 0.207;
							matrix[2] = 0.016;
							matrix[3] = -0.334;
							matrix[4] = 0.839;
							matrix[5] = -0.026;
							matrix[6] = -0.030;
							matrix[7] = -0.011;
							matrix[8] = 1.217;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.507;
							matrix[1] = 0.222;
							matrix[2] = 0.017;
							matrix[3] = -0.343;
							matrix[4] = 0.829;
							matrix[5] = -0.027;
							matrix[6] = -0.035;
							matrix[7] = -0.013;
							matrix[8] = 1.204;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.551;
							matrix[1] = 0.251;
							matrix[2] = 0.020;
							matrix[3] = -0.366;
							matrix[4] = 0.808;
							matrix[5] = -0.029;
							matrix[6] = -0.042;
							matrix[7] = -0.017;
							matrix[8] = 1.200;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.589;
							matrix[1] = 0.276;
							matrix[2] = 0.022;
							matrix[3] = -0.386;
							matrix[4] = 0.790;
							matrix[5] = -0.031;
							matrix[6] = -0.048;
							matrix[7] = -0.020;
							matrix[8] = 1.200;
							break;
					}
				}
				else if (type_x == 1)
				{
					// Table 1 is chosen for lamp "1" with filter "00". Its identity is entry 4, so
					// entry 0, although its apertures are 48, still applies a correction to the
					// measurements.
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.891;
							matrix[1] = -0.059;
							matrix[2] = 0.001;
							matrix[3] = 0.066;
							matrix[4] = 1.044;
							matrix[5] = -0.004;
							matrix[6] = 0.021;
							matrix[7] = 0.006;
							matrix[8] = 1.028;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.902;
							matrix[1] = -0.049;
							matrix[2] = 0.002;
							matrix[3] = 0.063;
							matrix[4] = 1.038;
							matrix[5] = -0.004;
							matrix[6] = 0.016;
							matrix[7] = 0.004;
							matrix[8] = 1.011;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.927;
							matrix[1] = -0.030;
							matrix[2] = 0.003;
							matrix[3] = 0.054;
							matrix[4] = 1.025;
							matrix[5] = -0.005;
							matrix[6] = 0.009;
							matrix[7] = 0.001;
							matrix[8] = 0.993;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.945;
							matrix[1] = -0.016;
							matrix[2] = 0.004;
							matrix[3] = 0.046;
							matrix[4] = 1.014;
							matrix[5] = -0.005;
							matrix[6] = 0.004;
							matrix[7] = -0.001;
							matrix[8] = 0.983;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							// Identity entry of table 1: lamp 49 and redComp 48 equal the bytes
							// that selected this table, with all apertures at 48.
							matrix[0] = 1.000;
							matrix[1] = 0.000;
							matrix[2] = 0.000;
							matrix[3] = 0.000;
							matrix[4] = 1.000;
							matrix[5] = 0.000;
							matrix[6] = 0.000;
							matrix[7] = 0.000;
							matrix[8] = 1.000;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.007;
							matrix[1] = 0.007;
							matrix[2] = 0.000;
							matrix[3] = -0.000;
							matrix[4] = 0.995;
							matrix[5] = -0.000;
							matrix[6] = -0.005;
							matrix[7] = -0.002;
							matrix[8] = 0.980;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.026;
							matrix[1] = 0.023;
							matrix[2] = 0.001;
							matrix[3] = -0.006;
							matrix[4] = 0.984;
							matrix[5] = -0.001;
							matrix[6] = -0.011;
							matrix[7] = -0.005;
							matrix[8] = 0.964;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.053;
							matrix[1] = 0.043;
							matrix[2] = 0.003;
							matrix[3] = -0.018;
							matrix[4] = 0.970;
							matrix[5] = -0.001;
							matrix[6] = -0.017;
							matrix[7] = -0.008;
							matrix[8] = 0.953;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.200;
							matrix[1] = 0.058;
							matrix[2] = 0.018;
							matrix[3] = -0.168;
							matrix[4] = 0.948;
							matrix[5] = -0.033;
							matrix[6] = 0.026;
							matrix[7] = 0.006;
							matrix[8] = 1.285;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.227;
							matrix[1] = 0.076;
							matrix[2] = 0.019;
							matrix[3] = -0.181;
							matrix[4] = 0.935;
							matrix[5] = -0.034;
							matrix[6] = 0.019;
							matrix[7] = 0.004;
							matrix[8] = 1.269;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.264;
							matrix[1] = 0.101;
							matrix[2] = 0.020;
							matrix[3] = -0.201;
							matrix[4] = 0.917;
							matrix[5] = -0.036;
							matrix[6] = 0.014;
							matrix[7] = 0.001;
							matrix[8] = 1.270;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.301;
							matrix[1] = 0.125;
							matrix[2] = 0.022;
							matrix[3] = -0.221;
							matrix[4] = 0.899;
							matrix[5] = -0.037;
							matrix[6] = 0.008;
							matrix[7] = -0.002;
							matrix[8] = 1.268;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.345;
							matrix[1] = 0.135;
							matrix[2] = 0.018;
							matrix[3] = -0.251;
							matrix[4] = 0.890;
							matrix[5] = -0.031;
							matrix[6] = -0.002;
							matrix[7] = -0.001;
							matrix[8] = 1.252;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.363;
							matrix[1] = 0.149;
							matrix[2] = 0.019;
							matrix[3] = -0.259;
							matrix[4] = 0.880;
							matrix[5] = -0.031;
							matrix[6] = -0.006;
							matrix[7] = -0.004;
							matrix[8] = 1.239;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.404;
							matrix[1] = 0.177;
							matrix[2] = 0.021;
							matrix[3] = -0.280;
							matrix[4] = 0.860;
							matrix[5] = -0.034;
							matrix[6] = -0.013;
							matrix[7] = -0.007;
							matrix[8] = 1.235;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.439;
							matrix[1] = 0.200;
							matrix[2] = 0.023;
							matrix[3] = -0.299;
							matrix[4] = 0.843;
							matrix[5] = -0.035;
							matrix[6] = -0.018;
							matrix[7] = -0.010;
							matrix[8] = 1.235;
							break;
					}
				}
				else if (type_x == 2)
				{
					// Table 2 is chosen for lamp "0" with filter "01". Its identity is entry 8,
					// which runs only when size_x is 16.
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.735;
							matrix[1] = -0.100;
							matrix[2] = -0.012;
							matrix[3] = 0.198;
							matrix[4] = 1.083;
							matrix[5] = 0.022;
							matrix[6] = 0.000;
							matrix[7] = 0.001;
							matrix[8] = 0.801;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.745;
							matrix[1] = -0.091;
							matrix[2] = -0.011;
							matrix[3] = 0.197;
							matrix[4] = 1.078;
							matrix[5] = 0.021;
							matrix[6] = -0.004;
							matrix[7] = -0.000;
							matrix[8] = 0.787;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.766;
							matrix[1] = -0.075;
							matrix[2] = -0.010;
							matrix[3] = 0.191;
							matrix[4] = 1.067;
							matrix[5] = 0.020;
							matrix[6] = -0.010;
							matrix[7] = -0.003;
							matrix[8] = 0.773;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.782;
							matrix[1] = -0.062;
							matrix[2] = -0.009;
							matrix[3] = 0.186;
							matrix[4] = 1.058;
							matrix[5] = 0.020;
							matrix[6] = -0.014;
							matrix[7] = -0.005;
							matrix[8] = 0.765;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.829;
							matrix[1] = -0.049;
							matrix[2] = -0.013;
							matrix[3] = 0.145;
							matrix[4] = 1.045;
							matrix[5] = 0.025;
							matrix[6] = -0.018;
							matrix[7] = -0.004;
							matrix[8] = 0.779;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.835;
							matrix[1] = -0.042;
							matrix[2] = -0.012;
							matrix[3] = 0.146;
							matrix[4] = 1.041;
							matrix[5] = 0.024;
							matrix[6] = -0.021;
							matrix[7] = -0.006;
							matrix[8] = 0.764;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.852;
							matrix[1] = -0.029;
							matrix[2] = -0.011;
							matrix[3] = 0.142;
							matrix[4] = 1.032;
							matrix[5] = 0.023;
							matrix[6] = -0.027;
							matrix[7] = -0.008;
							matrix[8] = 0.751;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.875;
							matrix[1] = -0.011;
							matrix[2] = -0.010;
							matrix[3] = 0.133;
							matrix[4] = 1.020;
							matrix[5] = 0.023;
							matrix[6] = -0.032;
							matrix[7] = -0.011;
							matrix[8] = 0.743;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							// Identity entry of table 2: lamp 48 and redComp 49, matching lamp "0"
							// and a filter second byte of 49.
							matrix[0] = 1.000;
							matrix[1] = 0.000;
							matrix[2] = 0.000;
							matrix[3] = 0.000;
							matrix[4] = 1.000;
							matrix[5] = 0.000;
							matrix[6] = 0.000;
							matrix[7] = 0.000;
							matrix[8] = 1.000;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.023;
							matrix[1] = 0.016;
							matrix[2] = 0.001;
							matrix[3] = -0.011;
							matrix[4] = 0.989;
							matrix[5] = -0.001;
							matrix[6] = -0.006;
							matrix[7] = -0.002;
							matrix[8] = 0.988;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.055;
							matrix[1] = 0.037;
							matrix[2] = 0.002;
							matrix[3] = -0.026;
							matrix[4] = 0.974;
							matrix[5] = -0.003;
							matrix[6] = -0.011;
							matrix[7] = -0.005;
							matrix[8] = 0.988;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.087;
							matrix[1] = 0.058;
							matrix[2] = 0.004;
							matrix[3] = -0.041;
							matrix[4] = 0.958;
							matrix[5] = -0.004;
							matrix[6] = -0.016;
							matrix[7] = -0.008;
							matrix[8] = 0.986;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 1.125;
							matrix[1] = 0.068;
							matrix[2] = 0.000;
							matrix[3] = -0.067;
							matrix[4] = 0.950;
							matrix[5] = 0.002;
							matrix[6] = -0.024;
							matrix[7] = -0.007;
							matrix[8] = 0.974;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.141;
							matrix[1] = 0.079;
							matrix[2] = 0.001;
							matrix[3] = -0.073;
							matrix[4] = 0.942;
							matrix[5] = 0.001;
							matrix[6] = -0.028;
							matrix[7] = -0.009;
							matrix[8] = 0.964;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.176;
							matrix[1] = 0.103;
							matrix[2] = 0.003;
							matrix[3] = -0.089;
							matrix[4] = 0.925;
							matrix[5] = -0.001;
							matrix[6] = -0.034;
							matrix[7] = -0.012;
							matrix[8] = 0.961;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.206;
							matrix[1] = 0.124;
							matrix[2] = 0.005;
							matrix[3] = -0.104;
							matrix[4] = 0.910;
							matrix[5] = -0.003;
							matrix[6] = -0.038;
							matrix[7] = -0.015;
							matrix[8] = 0.961;
							break;
					}
				}
				else if (type_x == 3)
				{
					// Table 3 is chosen for lamp "1" with filter "01". Its identity is entry 12,
					// which is again reached only with 16 entries.
					switch (j)
					{
						case 0:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.638;
							matrix[1] = -0.157;
							matrix[2] = -0.012;
							matrix[3] = 0.254;
							matrix[4] = 1.129;
							matrix[5] = 0.021;
							matrix[6] = 0.018;
							matrix[7] = 0.006;
							matrix[8] = 0.822;
							break;
						case 1:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.646;
							matrix[1] = -0.149;
							matrix[2] = -0.011;
							matrix[3] = 0.253;
							matrix[4] = 1.124;
							matrix[5] = 0.020;
							matrix[6] = 0.014;
							matrix[7] = 0.004;
							matrix[8] = 0.808;
							break;
						case 2:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.665;
							matrix[1] = -0.134;
							matrix[2] = -0.010;
							matrix[3] = 0.248;
							matrix[4] = 1.114;
							matrix[5] = 0.019;
							matrix[6] = 0.008;
							matrix[7] = 0.002;
							matrix[8] = 0.794;
							break;
						case 3:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.679;
							matrix[1] = -0.122;
							matrix[2] = -0.010;
							matrix[3] = 0.243;
							matrix[4] = 1.105;
							matrix[5] = 0.019;
							matrix[6] = 0.004;
							matrix[7] = -0.000;
							matrix[8] = 0.786;
							break;
						case 4:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.724;
							matrix[1] = -0.109;
							matrix[2] = -0.013;
							matrix[3] = 0.204;
							matrix[4] = 1.093;
							matrix[5] = 0.024;
							matrix[6] = 0.001;
							matrix[7] = 0.001;
							matrix[8] = 0.799;
							break;
						case 5:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.729;
							matrix[1] = -0.104;
							matrix[2] = -0.012;
							matrix[3] = 0.205;
							matrix[4] = 1.089;
							matrix[5] = 0.023;
							matrix[6] = -0.003;
							matrix[7] = -0.000;
							matrix[8] = 0.784;
							break;
						case 6:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.744;
							matrix[1] = -0.091;
							matrix[2] = -0.011;
							matrix[3] = 0.202;
							matrix[4] = 1.081;
							matrix[5] = 0.022;
							matrix[6] = -0.008;
							matrix[7] = -0.003;
							matrix[8] = 0.770;
							break;
						case 7:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.765;
							matrix[1] = -0.075;
							matrix[2] = -0.010;
							matrix[3] = 0.194;
							matrix[4] = 1.069;
							matrix[5] = 0.022;
							matrix[6] = -0.012;
							matrix[7] = -0.005;
							matrix[8] = 0.762;
							break;
						case 8:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							matrix[0] = 0.885;
							matrix[1] = -0.063;
							matrix[2] = -0.000;
							matrix[3] = 0.062;
							matrix[4] = 1.048;
							matrix[5] = -0.002;
							matrix[6] = 0.022;
							matrix[7] = 0.006;
							matrix[8] = 1.027;
							break;
						case 9:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 0.907;
							matrix[1] = -0.048;
							matrix[2] = 0.001;
							matrix[3] = 0.053;
							matrix[4] = 1.038;
							matrix[5] = -0.003;
							matrix[6] = 0.016;
							matrix[7] = 0.004;
							matrix[8] = 1.014;
							break;
						case 10:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 0.935;
							matrix[1] = -0.028;
							matrix[2] = 0.002;
							matrix[3] = 0.039;
							matrix[4] = 1.023;
							matrix[5] = -0.005;
							matrix[6] = 0.012;
							matrix[7] = 0.002;
							matrix[8] = 1.014;
							break;
						case 11:
                            Program.mainCtrl.adjParam.lampPower[0] = 48;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 0.964;
							matrix[1] = -0.009;
							matrix[2] = 0.004;
							matrix[3] = 0.024;
							matrix[4] = 1.008;
							matrix[5] = -0.006;
							matrix[6] = 0.008;
							matrix[7] = -0.001;
							matrix[8] = 1.012;
							break;
						case 12:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 48;
                            Program.mainCtrl.adjParam.lensAperture[1] = 48;
                            Program.mainCtrl.adjParam.lensAperture[2] = 48;
                            Program.mainCtrl.adjParam.lensAperture[3] = 48;
							// Identity entry of table 3: lamp 49, redComp 49 and all apertures at
							// 48.
							matrix[0] = 1.000;
							matrix[1] = 0.000;
							matrix[2] = 0.000;
							matrix[3] = 0.000;
							matrix[4] = 1.000;
							matrix[5] = 0.000;
							matrix[6] = 0.000;
							matrix[7] = 0.000;
							matrix[8] = 1.000;
							break;
						case 13:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 67;
							matrix[0] = 1.014;
							matrix[1] = 0.011;
							matrix[2] = 0.001;
							matrix[3] = -0.006;
							matrix[4] = 0.992;
							matrix[5] = -0.001;
							matrix[6] = -0.004;
							matrix[7] = -0.002;
							matrix[8] = 0.990;
							break;
						case 14:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 56;
							matrix[0] = 1.046;
							matrix[1] = 0.033;
							matrix[2] = 0.003;
							matrix[3] = -0.020;
							matrix[4] = 0.976;
							matrix[5] = -0.003;
							matrix[6] = -0.009;
							matrix[7] = -0.005;
							matrix[8] = 0.986;
							break;
						case 15:
                            Program.mainCtrl.adjParam.lampPower[0] = 49;
							redComp[0] = 49;
                            Program.mainCtrl.adjParam.lensAperture[0] = 70;
                            Program.mainCtrl.adjParam.lensAperture[1] = 70;
                            Program.mainCtrl.adjParam.lensAperture[2] = 70;
                            Program.mainCtrl.adjParam.lensAperture[3] = 52;
							matrix[0] = 1.073;
							matrix[1] = 0.052;
							matrix[2] = 0.005;
							matrix[3] = -0.034;
							matrix[4] = 0.962;
							matrix[5] = -0.004;
							matrix[6] = -0.013;
							matrix[7] = -0.007;
							matrix[8] = 0.987;
							break;
					}
				}
				// The filter byte is only copied on non-ZL/ZP models that have a cineFilter. With
				// a null cineFilter, redComp changes nothing, but the entry's M2 data is still
				// built and written.
				if (!zlOrZp && Program.mainCtrl.adjParam.cineFilter != null)
				{
                    // Needs cineFilter to hold at least two bytes. Only the second byte is
                    // replaced, so the first keeps its value from entry for the whole loop.
                    Program.mainCtrl.adjParam.cineFilter[1] = redComp[0];
				}
				// Per-term products for one output value, recomputed for every pair of k and l.
				double v1;
				double v2;
				double v3;
				// k picks the output channel: 0 writes CX, 1 writes CY and 2 writes CZ. Output k
				// at index l is tX[l]*matrix[k] + tY[l]*matrix[k+3] + tZ[l]*matrix[k+6]: the saved
				// (X, Y, Z) row times the matrix read row by row, so column k gives output k.
				for (int k = 0; k < 3; k++)
				{
					// Index 0 is skipped, so measureVal_CX[0], CY[0] and CZ[0] keep their values
					// from entry through every step. Only indices 1 to 3 are corrected.
					for (int l = 1; l < 4; l++)
					{
						// Reads the saved tX, tY and tZ, never the live measureVal arrays. Writing
						// CX at k = 0 therefore does not change the CY and CZ results computed at
						// k = 1 and 2. With the identity matrix, k = 0 gives tX*1 + tY*0 + tZ*0 =
						// tX.
						v1 = tX[l] * matrix[k];
						v2 = tY[l] * matrix[k + 3];
						v3 = tZ[l] * matrix[k + 6];
						if (k == 0)
						{
							Program.mainCtrl.measureVal_CX[l] = v1 + v2 + v3;
						}
						else if (k == 1)
						{
							Program.mainCtrl.measureVal_CY[l] = v1 + v2 + v3;
						}
						else if (k == 2)
						{
							Program.mainCtrl.measureVal_CZ[l] = v1 + v2 + v3;
						}
					}
				}
                // Called with no arguments once this entry's measurements and adjParam bytes are
                // all in place, and always followed by the SPI write. This order is the same for
                // every entry.
                Program.mainCtrl.makeM2Data();
                
                // The SPI ROM write is done while holding syncObject, so it cannot run at the same
                // time as other code that locks the same object. makeM2Data runs outside the lock.
                lock (this.syncObject)
                {
                    Program.mainCtrl.writeM2ToSPIROM_RtA();
                }
				// Control.Invoke runs showMessage on the thread that owns the form's handle and
				// waits for it to return, so cntStep is incremented only after the message has
				// been handled.
				base.Invoke(delegateShowMessage);
				// One increment per entry written, so a full run adds size_x (8 or 16) to cntStep.
				// A return at the first process_type check adds nothing.
				this.cntStep++;
			}
            // This is the mode switch that pairs with setToCompatible above. If process_type is no
            // longer DO afterwards, the method returns before the measurements and settings
            // are restored.
            Program.mainCtrl.setToCEDIA();
			// On this return, the measurements keep the last entry's corrected values and adjParam
			// keeps the last entry's bytes. On a 16-entry run those are lamp 49, redComp 49 and a
			// fourth aperture byte of 52.
			if (Program.mainCtrl.process_type != AppControl.ProcessType.DO)
			{
				return;
			}
			// Copies all four indices back, including index 0, which the loop never changed.
			for (int m = 0; m < 4; m++)
			{
				Program.mainCtrl.measureVal_CX[m] = tX[m];
				Program.mainCtrl.measureVal_CY[m] = tY[m];
				Program.mainCtrl.measureVal_CZ[m] = tZ[m];
			}
            // Restores the original arrays, which may be null.
            Program.mainCtrl.adjParam.lampPower = lampPowerByte;
            // The clones made at entry replace the live arrays rather than being copied into them.
            // Code that still holds a reference to a live array therefore keeps the loop's last
            // bytes.
            Program.mainCtrl.adjParam.cineFilter = cineFilterByte;
            // Apertures are set to 48 instead of values saved at entry, since no copy of
            // lensAperture is taken. This is the aperture set of each group's first entry.
            Program.mainCtrl.adjParam.lensAperture[0] = 48;
            Program.mainCtrl.adjParam.lensAperture[1] = 48;
            Program.mainCtrl.adjParam.lensAperture[2] = 48;
            Program.mainCtrl.adjParam.lensAperture[3] = 48;
            // Cleared only on this path; both early returns leave spi_m2data_reset_flag as it was.
            Program.mainCtrl.spi_m2data_reset_flag = false;
		}
    }
}
