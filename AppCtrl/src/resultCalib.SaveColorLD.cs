/*
 * Writes colour-correction data to the projector's SPI ROM for four LD current levels, using eight
 * passes per level, or four when the projector type is ZL. For each level, the method copies one
 * row of the measured X/Y/Z values and sets ldCurrent from a fixed list. It then reads a bank
 * number and, on each pass, picks a 3×3 matrix, lens aperture values and a red value from
 * hard-coded tables for that bank. The matrix maps measurements 1 to 3 into measureVal_CX/CY/CZ,
 * after which makeM2Data and writeM2ToSPIROM_RtA run and the form is told to refresh. The order is
 * setToCompatible and sendN_Comp before a level's passes, and setToCEDIA once after all levels,
 * followed by restoring the saved parameters.
 */
using System.Windows.Forms;

using static AppCtrl.AppControl;



namespace AppCtrl
{
    public partial class resultCalib : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its output is the side effects on
        /// Program.mainCtrl and the ROM writes. It reads measureVal_CX_RtA_LD, measureVal_CY_RtA_LD
        /// and measureVal_CZ_RtA_LD as 4×4 tables indexed [level, point], so those must be filled
        /// before calling. It overwrites adjParam.ldCurrent, cineFilter[1], lensAperture[0..3] and
        /// measureVal_CX/CY/CZ[1..3] while it runs. The two process_type checks can end it early,
        /// and in that case the restoration at the end does not happen.
        /// </summary>
        public void saveColor_RtA_LD()
        {
            // Built once and reused on every pass. Each pass hands it to this.Invoke so
            // showMessage runs on the form's thread after that pass's ROM write.
            delegateShowMessage show = new delegateShowMessage(showMessage);

            // Read again for each LD level and not changed during that level's passes. It picks
            // which of the eight hard-coded tables (1, 5, 9, 13, 17, 21, 25, 29) feeds every pass
            // of the level.
            byte bankNo;
            // Row-major 3×3 colour matrix. The output component k is built from matrix[k],
            // matrix[k + 3] and matrix[k + 6], so column k of the matrix belongs to output k.
            // Every table case writes all nine entries. If bankNo matches no table on the first
            // pass, the matrix is still all zeros from this allocation.
            double[] matrix = new double[9];
            // Holds one row of the LD X table per level, indexed by measurement point 0 to 3.
            // Entries 1 to 3 feed the matrix step. Entry 0 is only used when measureVal_CX is
            // written back after all levels.
            double[] tX = new double[4];
            double[] tY = new double[4];
            double[] tZ = new double[4];

            //元の値退避
            int ldCurrent_org;
            // A separate two-byte array, filled element by element below, so the writes to
            // adjParam.cineFilter[1] inside the passes do not reach these saved bytes.
            byte[] cineFilter_org = new byte[2];

            // Saved so the final restoration can put the caller's LD current back after the four
            // fixed levels have replaced it.
            ldCurrent_org = Program.mainCtrl.adjParam.ldCurrent;
            // Both bytes are restored after every level, although the passes only change byte 1.
            cineFilter_org[0] = Program.mainCtrl.adjParam.cineFilter[0];
            cineFilter_org[1] = Program.mainCtrl.adjParam.cineFilter[1];

            // LD current values applied in order: level 0 uses 146, level 1 uses 182, level 2 uses
            // 109 and level 3 uses 73. The index is the same one that selects the row of the
            // measurement tables, so each row is paired with the current in the same position.
            int[] temp_ld = new int[] { 146, 182, 109, 73 };

            // One pass of this loop per LD level. Within it, the ROM writes happen in the inner
            // loop, and the temporary parameters are reset to fixed values before the next level
            // starts.
            for (int i = 0; i < 4; i++)
            {
                // Number of passes (and ROM writes) for this level: 8 by default, or 4 for ZL.
                int comNum;
                // Red value placed in cineFilter[1] on every pass for non-ZL types. Each table
                // case sets it before use, and it only ever holds 48 or 49 here.
                byte redComp;

                //元データ格納
                for (int j = 0; j < 4; j++)
                {
                    // Copies all four points of row i. Because tX, tY and tZ are reused, the
                    // previous level's values are overwritten and are not kept.
                    tX[j] = Program.mainCtrl.measureVal_CX_RtA_LD[i, j];
                    tY[j] = Program.mainCtrl.measureVal_CY_RtA_LD[i, j];
                    tZ[j] = Program.mainCtrl.measureVal_CZ_RtA_LD[i, j];
                }

                // Set before getM2BankNo_LEO3 and setToCompatible run, so both calls see this
                // level's current rather than the previous one.
                Program.mainCtrl.adjParam.ldCurrent = temp_ld[i];

                // Taken once per level. If the value is not one of the eight table keys, every
                // pass falls through to the empty else branch, and matrix, apertures and redComp
                // keep the values they already had.
                bankNo = Program.mainCtrl.getM2BankNo_LEO3();
                // Any process state other than DO ends the method right here. ldCurrent,
                // cineFilter and the aperture values are then left as this level set them, not
                // restored.
                Program.mainCtrl.setToCompatible();
                // The check follows setToCompatible on every level, so a state change between
                // levels stops the remaining levels. ROM writes already made for earlier levels
                // are not undone.
                if (Program.mainCtrl.process_type != ProcessType.DO)
                {
                    return;
                }

                // Called once per level, after the compatibility switch and the process check but
                // before any pass of the inner loop.
                Program.mainCtrl.sendN_Comp();

                //補完回数分パラメータを変えながら、M2データ作成
                comNum = 8;
                // ZL runs only passes 0 to 3. In every table those passes use redComp 48, so the
                // redComp 49 sets are never reached on ZL.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZL)
                {
                    comNum = 4;
                }

                // Starting value for the level. Every table case sets it again, so it only matters
                // when bankNo matches no table.
                redComp = 48;
                // Pass j selects the j-th case of the bank's table. Each pass sets the parameters,
                // transforms the measurements, builds M2 data, writes it to ROM and then notifies
                // the form, in that order.
                for (int j = 0; j < comNum; j++)
                {
                    //補完ごとの設定
                    if (bankNo == 1)
                    {
                        // The tables for banks 1, 5, 9 and 13 share a layout. Passes 0 to 3 use
                        // redComp 48, and pass 0 is the identity matrix with all apertures at 48.
                        // Passes 4 to 7 use redComp 49 with matrices near 1.25 on the first
                        // diagonal entry. Passes 1 to 3 and 5 to 7 set apertures 0 to 2 to 70 and
                        // aperture 3 to 67, 56 and 52.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                // With the identity matrix the transform step copies tX, tY and
                                // tZ[1..3] into measureVal_CX, CY and CZ[1..3] unchanged. For
                                // example, X=100, Y=50, Z=20 stays 100, 50, 20.
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                // Only aperture 3 differs between passes 1, 2 and 3 (67, 56, 52).
                                // Apertures 0 to 2 stay at 70 for all three.
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                // Worked example with X=100, Y=50, Z=20: new X = 100·0.952 +
                                // 50·0.026 + 20·0.009 = 96.68, and new Z = 100·0 + 50·0 + 20·1.011
                                // = 20.22.
                                matrix[0] = 0.952;
                                matrix[1] = -0.019;
                                matrix[2] = 0.000;
                                matrix[3] = 0.026;
                                matrix[4] = 1.011;
                                matrix[5] = 0.000;
                                matrix[6] = 0.009;
                                matrix[7] = 0.006;
                                matrix[8] = 1.011;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.957;
                                matrix[1] = -0.009;
                                matrix[2] = -0.002;
                                matrix[3] = 0.029;
                                matrix[4] = 1.005;
                                matrix[5] = 0.004;
                                matrix[6] = -0.013;
                                matrix[7] = 0.003;
                                matrix[8] = 0.898;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.962;
                                matrix[1] = 0.000;
                                matrix[2] = -0.003;
                                matrix[3] = 0.029;
                                matrix[4] = 0.998;
                                matrix[5] = 0.006;
                                matrix[6] = -0.020;
                                matrix[7] = 0.002;
                                matrix[8] = 0.863;
                                break;
                            //5th
                            case 4:
                                // The passes switch from redComp 48 to 49 here. Apertures go back
                                // to all 48, matching pass 0, but the matrix is not the identity.
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                // Trace with X=100, Y=50, Z=20: new X = 128.3 − 11.3 − 0.52 =
                                // 116.48, and new Y = 8.7 + 46.55 − 0.1 = 55.15.
                                matrix[0] = 1.283;
                                matrix[1] = 0.087;
                                matrix[2] = 0.002;
                                matrix[3] = -0.226;
                                matrix[4] = 0.931;
                                matrix[5] = -0.001;
                                matrix[6] = -0.026;
                                matrix[7] = -0.005;
                                matrix[8] = 1.070;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 1.245;
                                matrix[1] = 0.072;
                                matrix[2] = 0.002;
                                matrix[3] = -0.212;
                                matrix[4] = 0.938;
                                matrix[5] = -0.001;
                                matrix[6] = -0.013;
                                matrix[7] = 0.002;
                                matrix[8] = 1.103;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 1.264;
                                matrix[1] = 0.087;
                                matrix[2] = 0.000;
                                matrix[3] = -0.221;
                                matrix[4] = 0.927;
                                matrix[5] = 0.002;
                                matrix[6] = -0.034;
                                matrix[7] = -0.001;
                                matrix[8] = 1.003;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 1.276;
                                matrix[1] = 0.096;
                                matrix[2] = 0.000;
                                matrix[3] = -0.228;
                                matrix[4] = 0.920;
                                matrix[5] = 0.004;
                                matrix[6] = -0.041;
                                matrix[7] = -0.001;
                                matrix[8] = 0.976;
                                break;
                        }
                    }
                    else if (bankNo == 5)
                    {
                        // Same redComp and aperture pattern as bank 1. The matrices differ from
                        // bank 1 only in the third decimal place.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                // Against bank 1 pass 1, only matrix[0], matrix[6] and matrix[8]
                                // change, each by 0.001.
                                matrix[0] = 0.951;
                                matrix[1] = -0.019;
                                matrix[2] = 0.000;
                                matrix[3] = 0.026;
                                matrix[4] = 1.011;
                                matrix[5] = 0.000;
                                matrix[6] = 0.010;
                                matrix[7] = 0.006;
                                matrix[8] = 1.012;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.953;
                                matrix[1] = -0.010;
                                matrix[2] = -0.002;
                                matrix[3] = 0.031;
                                matrix[4] = 1.005;
                                matrix[5] = 0.004;
                                matrix[6] = -0.012;
                                matrix[7] = 0.004;
                                matrix[8] = 0.898;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.958;
                                matrix[1] = -0.002;
                                matrix[2] = -0.003;
                                matrix[3] = 0.031;
                                matrix[4] = 0.999;
                                matrix[5] = 0.006;
                                matrix[6] = -0.021;
                                matrix[7] = 0.003;
                                matrix[8] = 0.858;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1.278;
                                matrix[1] = 0.086;
                                matrix[2] = 0.002;
                                matrix[3] = -0.223;
                                matrix[4] = 0.933;
                                matrix[5] = -0.001;
                                matrix[6] = -0.027;
                                matrix[7] = -0.005;
                                matrix[8] = 1.061;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 1.238;
                                matrix[1] = 0.068;
                                matrix[2] = 0.002;
                                matrix[3] = -0.207;
                                matrix[4] = 0.941;
                                matrix[5] = -0.001;
                                matrix[6] = -0.014;
                                matrix[7] = 0.003;
                                matrix[8] = 1.094;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 1.259;
                                matrix[1] = 0.085;
                                matrix[2] = 0.001;
                                matrix[3] = -0.217;
                                matrix[4] = 0.929;
                                matrix[5] = 0.003;
                                matrix[6] = -0.036;
                                matrix[7] = 0.001;
                                matrix[8] = 0.993;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 1.273;
                                matrix[1] = 0.095;
                                matrix[2] = 0.001;
                                matrix[3] = -0.225;
                                matrix[4] = 0.921;
                                matrix[5] = 0.003;
                                matrix[6] = -0.042;
                                matrix[7] = 0.000;
                                matrix[8] = 0.968;
                                break;
                        }
                    }
                    else if (bankNo == 9)
                    {
                        // Follows the bank 1 pattern. Pass 0 is again the identity, and passes 1
                        // to 7 have their own matrix values.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.951;
                                matrix[1] = -0.020;
                                matrix[2] = 0.000;
                                matrix[3] = 0.026;
                                matrix[4] = 1.011;
                                matrix[5] = 0.000;
                                matrix[6] = 0.009;
                                matrix[7] = 0.007;
                                matrix[8] = 1.009;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.958;
                                matrix[1] = -0.007;
                                matrix[2] = -0.002;
                                matrix[3] = 0.028;
                                matrix[4] = 1.003;
                                matrix[5] = 0.005;
                                matrix[6] = -0.015;
                                matrix[7] = 0.004;
                                matrix[8] = 0.892;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                // Trace with X=100, Y=50, Z=20: new Z = 100·(−0.003) + 50·0.006 +
                                // 20·0.854 = −0.3 + 0.3 + 17.08 = 17.08.
                                matrix[0] = 0.958;
                                matrix[1] = -0.001;
                                matrix[2] = -0.003;
                                matrix[3] = 0.031;
                                matrix[4] = 0.998;
                                matrix[5] = 0.006;
                                matrix[6] = -0.022;
                                matrix[7] = 0.004;
                                matrix[8] = 0.854;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1.277;
                                matrix[1] = 0.085;
                                matrix[2] = 0.002;
                                matrix[3] = -0.222;
                                matrix[4] = 0.933;
                                matrix[5] = 0.000;
                                matrix[6] = -0.027;
                                matrix[7] = -0.004;
                                matrix[8] = 1.055;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 1.237;
                                matrix[1] = 0.069;
                                matrix[2] = 0.002;
                                matrix[3] = -0.206;
                                matrix[4] = 0.941;
                                matrix[5] = -0.001;
                                matrix[6] = -0.015;
                                matrix[7] = 0.004;
                                matrix[8] = 1.085;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 1.259;
                                matrix[1] = 0.085;
                                matrix[2] = 0.001;
                                matrix[3] = -0.216;
                                matrix[4] = 0.929;
                                matrix[5] = 0.003;
                                matrix[6] = -0.037;
                                matrix[7] = 0.002;
                                matrix[8] = 0.982;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 1.267;
                                matrix[1] = 0.094;
                                matrix[2] = 0.002;
                                matrix[3] = -0.222;
                                matrix[4] = 0.921;
                                matrix[5] = 0.004;
                                matrix[6] = -0.044;
                                matrix[7] = 0.002;
                                matrix[8] = 0.953;
                                break;
                        }
                    }
                    else if (bankNo == 13)
                    {
                        // Follows the bank 1 pattern. Pass 0 is the identity and the other passes
                        // use their own coefficients.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.952;
                                matrix[1] = -0.019;
                                matrix[2] = 0.000;
                                matrix[3] = 0.026;
                                matrix[4] = 1.011;
                                matrix[5] = 0.000;
                                matrix[6] = 0.009;
                                matrix[7] = 0.007;
                                matrix[8] = 1.008;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.956;
                                matrix[1] = -0.009;
                                matrix[2] = -0.002;
                                matrix[3] = 0.029;
                                matrix[4] = 1.004;
                                matrix[5] = 0.005;
                                matrix[6] = -0.015;
                                matrix[7] = 0.005;
                                matrix[8] = 0.891;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.959;
                                matrix[1] = -0.002;
                                matrix[2] = -0.001;
                                matrix[3] = 0.031;
                                matrix[4] = 0.998;
                                matrix[5] = 0.006;
                                matrix[6] = -0.023;
                                matrix[7] = 0.005;
                                matrix[8] = 0.851;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1.272;
                                matrix[1] = 0.082;
                                matrix[2] = 0.003;
                                matrix[3] = -0.217;
                                matrix[4] = 0.936;
                                matrix[5] = -0.001;
                                matrix[6] = -0.026;
                                matrix[7] = -0.003;
                                matrix[8] = 1.050;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 1.234;
                                matrix[1] = 0.067;
                                matrix[2] = 0.003;
                                matrix[3] = -0.203;
                                matrix[4] = 0.943;
                                matrix[5] = 0.000;
                                matrix[6] = -0.015;
                                matrix[7] = 0.005;
                                matrix[8] = 1.078;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 1.252;
                                matrix[1] = 0.081;
                                matrix[2] = 0.003;
                                matrix[3] = -0.212;
                                matrix[4] = 0.932;
                                matrix[5] = 0.003;
                                matrix[6] = -0.037;
                                matrix[7] = 0.004;
                                matrix[8] = 0.972;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 1.264;
                                matrix[1] = 0.092;
                                matrix[2] = 0.002;
                                matrix[3] = -0.219;
                                matrix[4] = 0.923;
                                matrix[5] = 0.006;
                                matrix[6] = -0.045;
                                matrix[7] = 0.005;
                                matrix[8] = 0.943;
                                break;
                        }
                    }
                    else if (bankNo == 17)
                    {
                        // Banks 17, 21, 25 and 29 use a different layout from banks 1 to 13. Pass
                        // 0 has a non-identity matrix with a first diagonal entry near 0.77, and
                        // pass 4 (the first redComp 49 pass) is the identity. The aperture and
                        // redComp pattern per pass is the same as in the earlier banks.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                // Trace with X=100, Y=50, Z=20: new X = 76.7 + 9.35 + 0.38 =
                                // 86.43; new Y = −7.2 + 52.85 + 0.06 = 45.71; new Z = −0.1 + 0 +
                                // 18.7 = 18.6.
                                matrix[0] = 0.767;
                                matrix[1] = -0.072;
                                matrix[2] = -0.001;
                                matrix[3] = 0.187;
                                matrix[4] = 1.057;
                                matrix[5] = 0.000;
                                matrix[6] = 0.019;
                                matrix[7] = 0.003;
                                matrix[8] = 0.935;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.728;
                                matrix[1] = -0.087;
                                matrix[2] = -0.001;
                                matrix[3] = 0.205;
                                matrix[4] = 1.065;
                                matrix[5] = 0.000;
                                matrix[6] = 0.027;
                                matrix[7] = 0.008;
                                matrix[8] = 0.945;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.732;
                                matrix[1] = -0.079;
                                matrix[2] = -0.003;
                                matrix[3] = 0.209;
                                matrix[4] = 1.060;
                                matrix[5] = 0.004;
                                matrix[6] = 0.007;
                                matrix[7] = 0.006;
                                matrix[8] = 0.840;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.736;
                                matrix[1] = -0.072;
                                matrix[2] = -0.004;
                                matrix[3] = 0.210;
                                matrix[4] = 1.055;
                                matrix[5] = 0.006;
                                matrix[6] = 0.000;
                                matrix[7] = 0.005;
                                matrix[8] = 0.807;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                // In these four banks, this pass copies the measurements through
                                // unchanged while redComp is 49 and all apertures are 48.
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                // Passes 5 to 7 here stay close to the identity, with diagonal
                                // values between about 0.91 and 1.03.
                                matrix[0] = 0.970;
                                matrix[1] = -0.012;
                                matrix[2] = 0.000;
                                matrix[3] = 0.008;
                                matrix[4] = 1.004;
                                matrix[5] = -0.001;
                                matrix[6] = 0.011;
                                matrix[7] = 0.006;
                                matrix[8] = 1.031;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.986;
                                matrix[1] = 0.000;
                                matrix[2] = -0.001;
                                matrix[3] = 0.002;
                                matrix[4] = 0.996;
                                matrix[5] = 0.003;
                                matrix[6] = -0.008;
                                matrix[7] = 0.004;
                                matrix[8] = 0.938;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.995;
                                matrix[1] = 0.008;
                                matrix[2] = -0.001;
                                matrix[3] = -0.003;
                                matrix[4] = 0.990;
                                matrix[5] = 0.004;
                                matrix[6] = -0.014;
                                matrix[7] = 0.004;
                                matrix[8] = 0.913;
                                break;
                        }
                    }
                    else if (bankNo == 21)
                    {
                        // Same layout as bank 17. The coefficients are close to bank 17's.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 0.770;
                                matrix[1] = -0.071;
                                matrix[2] = -0.001;
                                matrix[3] = 0.184;
                                matrix[4] = 1.055;
                                matrix[5] = 0.000;
                                matrix[6] = 0.020;
                                matrix[7] = 0.003;
                                matrix[8] = 0.943;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.731;
                                matrix[1] = -0.086;
                                matrix[2] = -0.001;
                                matrix[3] = 0.202;
                                matrix[4] = 1.063;
                                matrix[5] = 0.000;
                                matrix[6] = 0.028;
                                matrix[7] = 0.008;
                                matrix[8] = 0.953;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.732;
                                matrix[1] = -0.078;
                                matrix[2] = -0.003;
                                matrix[3] = 0.208;
                                matrix[4] = 1.059;
                                matrix[5] = 0.004;
                                matrix[6] = 0.007;
                                matrix[7] = 0.006;
                                matrix[8] = 0.846;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.736;
                                matrix[1] = -0.072;
                                matrix[2] = -0.004;
                                matrix[3] = 0.209;
                                matrix[4] = 1.054;
                                matrix[5] = 0.006;
                                matrix[6] = 0.000;
                                matrix[7] = 0.005;
                                matrix[8] = 0.809;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.968;
                                matrix[1] = -0.014;
                                matrix[2] = 0.001;
                                matrix[3] = 0.009;
                                matrix[4] = 1.006;
                                matrix[5] = -0.001;
                                matrix[6] = 0.011;
                                matrix[7] = 0.007;
                                matrix[8] = 1.032;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.985;
                                matrix[1] = 0.000;
                                matrix[2] = -0.001;
                                matrix[3] = 0.002;
                                matrix[4] = 0.996;
                                matrix[5] = 0.003;
                                matrix[6] = -0.009;
                                matrix[7] = 0.005;
                                matrix[8] = 0.936;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.996;
                                matrix[1] = 0.008;
                                matrix[2] = -0.001;
                                matrix[3] = -0.003;
                                matrix[4] = 0.989;
                                matrix[5] = 0.004;
                                matrix[6] = -0.015;
                                matrix[7] = 0.005;
                                matrix[8] = 0.912;
                                break;
                        }
                    }
                    else if (bankNo == 25)
                    {
                        // Same layout as bank 17, with pass 4 again the identity.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 0.771;
                                matrix[1] = -0.070;
                                matrix[2] = -0.001;
                                matrix[3] = 0.183;
                                matrix[4] = 1.055;
                                matrix[5] = 0.000;
                                matrix[6] = 0.020;
                                matrix[7] = 0.002;
                                matrix[8] = 0.948;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.731;
                                matrix[1] = -0.086;
                                matrix[2] = -0.001;
                                matrix[3] = 0.202;
                                matrix[4] = 1.063;
                                matrix[5] = -0.001;
                                matrix[6] = 0.028;
                                matrix[7] = 0.008;
                                matrix[8] = 0.957;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.736;
                                matrix[1] = -0.076;
                                matrix[2] = -0.003;
                                matrix[3] = 0.205;
                                matrix[4] = 1.056;
                                matrix[5] = 0.004;
                                matrix[6] = 0.006;
                                matrix[7] = 0.006;
                                matrix[8] = 0.846;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.736;
                                matrix[1] = -0.071;
                                matrix[2] = -0.004;
                                matrix[3] = 0.208;
                                matrix[4] = 1.052;
                                matrix[5] = 0.006;
                                matrix[6] = -0.001;
                                matrix[7] = 0.006;
                                matrix[8] = 0.810;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.968;
                                matrix[1] = -0.013;
                                matrix[2] = 0.001;
                                matrix[3] = 0.009;
                                matrix[4] = 1.005;
                                matrix[5] = -0.001;
                                matrix[6] = 0.011;
                                matrix[7] = 0.007;
                                matrix[8] = 1.029;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.985;
                                matrix[1] = 0.000;
                                matrix[2] = -0.001;
                                matrix[3] = 0.002;
                                matrix[4] = 0.995;
                                matrix[5] = 0.003;
                                matrix[6] = -0.010;
                                matrix[7] = 0.006;
                                matrix[8] = 0.931;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.992;
                                matrix[1] = 0.007;
                                matrix[2] = 0.000;
                                matrix[3] = -0.002;
                                matrix[4] = 0.989;
                                matrix[5] = 0.004;
                                matrix[6] = -0.017;
                                matrix[7] = 0.006;
                                matrix[8] = 0.904;
                                break;
                        }
                    }
                    else if (bankNo == 29)
                    {
                        // Last table, same layout as bank 17. Any bankNo other than the eight keys
                        // skips all tables.
                        switch (j)
                        {
                            // 1st
                            case 0:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                // Trace with X=100, Y=50, Z=20: new X = 77.5 + 9.0 + 0.4 = 86.9.
                                matrix[0] = 0.775;
                                matrix[1] = -0.068;
                                matrix[2] = -0.002;
                                matrix[3] = 0.180;
                                matrix[4] = 1.053;
                                matrix[5] = 0.000;
                                matrix[6] = 0.020;
                                matrix[7] = 0.001;
                                matrix[8] = 0.952;
                                break;
                            //2nd
                            case 1:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.736;
                                matrix[1] = -0.084;
                                matrix[2] = -0.002;
                                matrix[3] = 0.198;
                                matrix[4] = 1.061;
                                matrix[5] = 0.000;
                                matrix[6] = 0.027;
                                matrix[7] = 0.007;
                                matrix[8] = 0.959;
                                break;
                            //3rd
                            case 2:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.739;
                                matrix[1] = -0.075;
                                matrix[2] = -0.004;
                                matrix[3] = 0.203;
                                matrix[4] = 1.055;
                                matrix[5] = 0.005;
                                matrix[6] = 0.005;
                                matrix[7] = 0.006;
                                matrix[8] = 0.848;
                                break;
                            //4th
                            case 3:
                                redComp = 48;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.741;
                                matrix[1] = -0.069;
                                matrix[2] = -0.003;
                                matrix[3] = 0.205;
                                matrix[4] = 1.050;
                                matrix[5] = 0.006;
                                matrix[6] = -0.003;
                                matrix[7] = 0.006;
                                matrix[8] = 0.810;
                                break;
                            //5th
                            case 4:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                                Program.mainCtrl.adjParam.lensAperture[3] = 48;
                                matrix[0] = 1;
                                matrix[1] = 0;
                                matrix[2] = 0;
                                matrix[3] = 0;
                                matrix[4] = 1;
                                matrix[5] = 0;
                                matrix[6] = 0;
                                matrix[7] = 0;
                                matrix[8] = 1;
                                break;
                            //6th
                            case 5:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 67;
                                matrix[0] = 0.969;
                                matrix[1] = -0.012;
                                matrix[2] = 0.000;
                                matrix[3] = 0.009;
                                matrix[4] = 1.004;
                                matrix[5] = 0.000;
                                matrix[6] = 0.010;
                                matrix[7] = 0.008;
                                matrix[8] = 1.026;
                                break;
                            //7th
                            case 6:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 56;
                                matrix[0] = 0.984;
                                matrix[1] = 0.000;
                                matrix[2] = 0.000;
                                matrix[3] = 0.002;
                                matrix[4] = 0.995;
                                matrix[5] = 0.004;
                                matrix[6] = -0.011;
                                matrix[7] = 0.007;
                                matrix[8] = 0.926;
                                break;
                            //8th
                            case 7:
                                redComp = 49;
                                Program.mainCtrl.adjParam.lensAperture[0] = 70;
                                Program.mainCtrl.adjParam.lensAperture[1] = 70;
                                Program.mainCtrl.adjParam.lensAperture[2] = 70;
                                Program.mainCtrl.adjParam.lensAperture[3] = 52;
                                matrix[0] = 0.994;
                                matrix[1] = 0.008;
                                matrix[2] = -0.001;
                                matrix[3] = -0.003;
                                matrix[4] = 0.988;
                                matrix[5] = 0.006;
                                matrix[6] = -0.018;
                                matrix[7] = 0.007;
                                matrix[8] = 0.898;
                                break;
                        }
                    }
                    else
                    {
                        //NOP
                    }

                    // ZL types leave cineFilter[1] untouched during the passes. Every other type
                    // gets this pass's redComp before makeM2Data runs.
                    if (Program.mainCtrl.PJ_Type != ProjectorType.ZL)
                    {
                        Program.mainCtrl.adjParam.cineFilter[1] = redComp;
                    }

                    // k picks the output component: 0 writes measureVal_CX, 1 writes measureVal_CY
                    // and 2 writes measureVal_CZ. For each k, the inner loop walks points 1 to 3.
                    int k;
                    for (k = 0; k < 3; k++)
                    {
                        // Each output value is tX[l]·matrix[k] + tY[l]·matrix[k + 3] +
                        // tZ[l]·matrix[k + 6]. That is the row vector (X, Y, Z) of point l
                        // multiplied by the row-major matrix.
                        int l;
                        double v1, v2, v3;

                        // Point 0 is skipped, so measureVal_CX, CY and CZ[0] keep whatever value
                        // they had before this method or earlier passes, and only points 1 to 3
                        // are transformed.
                        for (l = 1; l < 3 + 1; l++)
                        {
                            // Reads only the tX, tY and tZ copies, never measureVal_CX and the
                            // others, so the result of one pass never feeds into the next. Each
                            // pass starts from the same measured row.
                            v1 = tX[l] * matrix[k];
                            v2 = tY[l] * matrix[k + 3];
                            v3 = tZ[l] * matrix[k + 6];

                            // Adding another output component would need both a larger k bound and
                            // another branch here. Values of k above 2 do not occur with the
                            // current bound.
                            if (k == 0)
                            {
                                // The whole sum is computed before the store. For X=100, Y=50,
                                // Z=20 with the identity matrix, the stored value is 100.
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
                            else
                            {
                                //NOP
                            }
                        }
                    }

                    //M2データ生成
                    Program.mainCtrl.makeM2Data();
                    // makeM2Data has already run for this pass's measureVal and adjParam values.
                    // The ROM write then happens while holding syncObject, so it cannot overlap
                    // other code that locks the same object.
                    lock (syncObject)
                    {
                        // Runs once per pass, so a full non-ZL call makes 32 writes (4 levels × 8)
                        // and a ZL call makes 16, unless a process check ends the method early.
                        Program.mainCtrl.writeM2ToSPIROM_RtA();
                    }
                    // Control.Invoke runs showMessage on the thread that owns the form's handle
                    // and waits for it to finish before the next pass starts.
                    this.Invoke(show);

                    // Counts completed passes, one per ROM write, so the count rises by 32 per
                    // full non-ZL call and by 16 per ZL call.
                    cntStep++;
                }

                //元の値
                Program.mainCtrl.adjParam.cineFilter[0] = cineFilter_org[0];
                // Both cineFilter bytes get their pre-call values back before the next level, so
                // each level starts from the saved bytes and not from the last pass's redComp.
                Program.mainCtrl.adjParam.cineFilter[1] = cineFilter_org[1];
                // The apertures are set to the fixed value 48 at the end of each level, not to
                // what they were before the call.
                Program.mainCtrl.adjParam.lensAperture[0] = 48;
                Program.mainCtrl.adjParam.lensAperture[1] = 48;
                Program.mainCtrl.adjParam.lensAperture[2] = 48;
                Program.mainCtrl.adjParam.lensAperture[3] = 48;
            }

            // Switches back only after all four levels are written. A process state other than
            // DO here skips the restoration below.
            Program.mainCtrl.setToCEDIA();
            // Reached only after all four levels were written. An early return here leaves
            // ldCurrent at 73 (the last level's current), and leaves measureVal_CX, CY and
            // CZ[1..3] as transformed by the final pass.
            if (Program.mainCtrl.process_type != ProcessType.DO)
            {
                return;
            }

            //元データ
            for (int i = 0; i < 4; i++)
            {
                // tX, tY and tZ still hold the row copied for the last level (i = 3). All four
                // points of that row, including point 0, go back into measureVal_CX, CY and CZ.
                Program.mainCtrl.measureVal_CX[i] = tX[i];
                Program.mainCtrl.measureVal_CY[i] = tY[i];
                Program.mainCtrl.measureVal_CZ[i] = tZ[i];
            }
            // Returns the LD current that was saved before any level changed it.
            Program.mainCtrl.adjParam.ldCurrent = ldCurrent_org;
            // Assigns the array reference rather than copying bytes, so after this line
            // adjParam.cineFilter and cineFilter_org are the same array object.
            Program.mainCtrl.adjParam.cineFilter = cineFilter_org;
            // As at the end of each level, the apertures end at the fixed value 48 rather than at
            // a saved value.
            Program.mainCtrl.adjParam.lensAperture[0] = 48;
            Program.mainCtrl.adjParam.lensAperture[1] = 48;
            Program.mainCtrl.adjParam.lensAperture[2] = 48;
            Program.mainCtrl.adjParam.lensAperture[3] = 48;
            // Cleared only on this full-completion path. Either early return leaves
            // spi_m2data_reset_flag unchanged.
            Program.mainCtrl.spi_m2data_reset_flag = false;

        }


    }

}
