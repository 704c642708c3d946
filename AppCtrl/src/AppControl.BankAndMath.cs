/*
 * Picks the gamma bank number, bankNo_P1, for the current settings. For two projector families it
 * also picks the Red, Green and Blue register addresses that go with that bank. The rest of the
 * code is numeric helpers: cubic-spline interpolation of gamma tables, 3x3 matrix product and
 * inverse on flat nine-element arrays, correlated colour temperature with a signed distance, and
 * scaling of stored measurement logs into screen points. Every bank selector decodes the
 * byte-array settings in Program.mainCtrl.adjParam as ASCII strings and branches on them and on
 * the shared source_type field. setRegP1BankNo routes by Program.mainCtrl.PJ_Type to the
 * family-specific selector, and unmatched combinations end in bank 255.
 */
using System;
using System.Text;


using AppSetingInfoFile;
using System.Windows.Forms;
using System.Drawing;


namespace AppCtrl
{
    public partial class AppControl
    {
        #region "P1選択メソッド"
        /// <summary>
        /// P1バンク、レジスタアドレスの選出
        /// </summary>
        /// <param name="adrs_red">Red レジスタアドレス格納領域</param>
        /// <param name="adrs_green">Green レジスタアドレス格納領域</param>
        /// <param name="adrs_blue">Blue レジスタアドレス格納領域</param>
        private void setP1BankNo_LEOCI(out ushort adrs_red, out ushort adrs_green, out ushort adrs_blue)
        {
            // Each stored setting is a byte array decoded as ASCII and compared with short
            // literals such as "00" or "1". A null filter array becomes "", which matches neither
            // filter literal, so unless the gamma result is "1" the method ends in the fallback
            // bank 255.
            String cineFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
                cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            else
                cineFilter = "";

            // A null lamp array also becomes "". Under either filter value that falls to the 255
            // branch, not to Normal or Low.
            String lampPower;
            if (Program.mainCtrl.adjParam.lampPower != null)
                lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            else
                lampPower = "";

            String cmdrive;
            if (Program.mainCtrl.adjParam.cmdrive != null)
                cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            else
                cmdrive = "0";

            // gammaCalibResult is tested first below. When it decodes to "1", the filter, lamp and
            // source settings are ignored entirely.
            String gammaResult;
            if (Program.mainCtrl.adjParam.gammaCalibResult != null)
                gammaResult = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gammaCalibResult);
            else
                gammaResult = "";


            // A result of "1" wins over every other setting and selects NAME_LENGTH with its own
            // address triple. Like every other triple here, Red, Green and Blue are 0x20 apart.
            if (gammaResult == "1")
            {
                // OSD名処理
                adrs_red   = 0x31B0; //X'31B0' 0x31B0:12720
                adrs_green = 0x31D0; //X'31D0' 0x31D0:12752
                adrs_blue  = 0x31F0; //X'31F0' 0x31F0:12784
                bankNo_P1  = NAME_LENGTH;// 0x0e(14)
            }

            else if (cineFilter == "00")
            { 
                if (lampPower == "0")
                {
                    // Only the four listed 2D source types count as 2D here. Every other
                    // source_type value, including the 8K 2D types and NOSIG, takes the 3D branch.
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2D通常 - Normal
                        adrs_red   = 0x2CD0; //0x2CD0:11472
                        adrs_green = 0x2CF0; //X'2CF0' 0x2CF0:11504
                        adrs_blue  = 0x2D10; //X'2D10' 0x2D10:11536
                        // Bank numbers pair with address triples. For example, filter "00", lamp
                        // "0" and _2D60Hz give bank 1 with Red 0x2CD0, Green 0x2CF0 and Blue
                        // 0x2D10; the matching 3D case gives bank 3 with the triple starting at
                        // 0x2D90.
                        bankNo_P1  = 1;
                    }

                    else
                    {
                        // 3D通常 - Normal
                        adrs_red   = 0x2D90; //0x2D90:11664
                        adrs_green = 0x2DB0; //X'2DB0' 0x2DB0:11696
                        adrs_blue  = 0x2DD0; //X'2DD0' 0x2DD0:11728
                        bankNo_P1  = 3;
                    }
                 }

                else if (lampPower == "1")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    { 
                        // 2D低輝度 - Low
                        adrs_red   = 0x2DF0; //0x2DF0:11760
                        adrs_green = 0x2E10; //X'2E10' 0x2E10:11792
                        adrs_blue  = 0x2E30; //X'2E30' 0x2E30:11824
                        bankNo_P1 = 4;
                    }

                    else
                    {
                        // 3D低輝度 - Low
                        adrs_red   = 0x2EB0; //0x2EB0:11952
                        adrs_green = 0x2ED0; //X'2ED0' 0x2ED0:11984
                        adrs_blue  = 0x2EF0; //X'2EF0' 0x2EF0:12016
                        bankNo_P1 = 6;
                    }
                }
                else
                {
                    // 誤用防止(CINE)
                    adrs_red = 0x3150;
                    // Lamp value other than "0" or "1": all three outputs get the same address
                    // 0x3150, and bank 255 marks the case as unmatched.
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }

            else if (cineFilter == "01")
            {
                if (lampPower == "0")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2DCine - Normal
                        adrs_red  = 0x2F10; //0x2F10:12048
                        adrs_green = 0x2F30; //X'2F30' 0x2F30:12080
                        adrs_blue = 0x2F50; //X'2F50' 0x2F50:12112
                        bankNo_P1 = 7;
                    }

                    else
                    {
                        // 3DCine - Normal
                        adrs_red  = 0x2FD0; //0x2FD0:12240
                        adrs_green = 0x2FF0; //X'2FF0' 0x2FF0:12272
                        adrs_blue = 0x3010; //X'3010' 0x3010:12304
                        bankNo_P1 = 9;
                    }
                }

                else if (lampPower == "1")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    { 
                        // 2DCine - Low
                        adrs_red   = 0x3030; //0x3030:12336
                        adrs_green = 0x3050; //X'3050' 0x3050:12368
                        adrs_blue  = 0x3070; //X'3070' 0x3070:12400
                        // This slot (filter "01", lamp "1", 2D) uses the SN_NUM constant as its
                        // bank number rather than a literal. The same constant fills the same slot
                        // in every selector here except the ZEUS one.
                        bankNo_P1  = SN_NUM;
                    }
  
                    else
                    {
                        // 3DCine - Low
                        adrs_red   = 0x30F0; //0x30F0:12528
                        adrs_green = 0x3110; //X'3110' 0x3110:12560
                        adrs_blue  = 0x3130; //X'3130' 0x3130:12592
                        bankNo_P1  = 12;
                    }
               }
               else
               {
                    // 誤用防止(OSDname)
                    adrs_red = 0x3150;
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }
            else
            {
                    // 誤用防止(OSDname)
                    adrs_red = 0x3150;
                    // Reached for any filter value other than "00" or "01", including "" from a
                    // null array. It gives the 0x3150 triple and bank 255.
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
            }
        }


        /// <summary>
        /// P1バンク、レジスタアドレスの選出
        /// </summary>
        /// <param name="adrs_red">Red レジスタアドレス格納領域</param>
        /// <param name="adrs_green">Green レジスタアドレス格納領域</param>
        /// <param name="adrs_blue">Blue レジスタアドレス格納領域</param>
        private void setP1BankNo_LEO3(out ushort adrs_red, out ushort adrs_green, out ushort adrs_blue)
        {
            // For ZL and ZP a missing filter setting defaults to "00" instead of "". Those types
            // therefore still reach a real bank when the setting is absent.
            String cineFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
                cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            else
            {
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                {
                    cineFilter = "00";
                }
                else
                {
                    cineFilter = "";
                }
            }


            String lampPower;
            // For ZH, ZM and ZL the stored lamp setting is ignored and "0" is forced, so these
            // types only reach the lamp-"0" banks. ZP still uses its stored value.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL)
            {
                //Normalモード固定
                lampPower = "0";
            }
            else if (Program.mainCtrl.adjParam.lampPower != null)
                lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            else
                lampPower = "";

            String cmdrive;
            if (Program.mainCtrl.adjParam.cmdrive != null)
                cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            else
                cmdrive = "0";

            String gammaResult;
            if (Program.mainCtrl.adjParam.gammaCalibResult != null)
                gammaResult = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gammaCalibResult);
            else
                gammaResult = "";

            bool twoDimension;

            // twoDimension is computed once and reused by every branch below. This selector also
            // counts the two 8K 2D types and NOSIG as 2D, so a missing signal selects a 2D bank
            // rather than a 3D one.
            if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz ||
                source_type == SourceType._2D8K60Hz || source_type == SourceType._2D8K24Hz ||
                source_type == SourceType.NOSIG
            )
            {
                twoDimension = true;
            }
            else
            {
                twoDimension = false;
            }


            // Same precedence as setP1BankNo_LEOCI, but with addresses in the 0x4xxx range. A
            // gamma result of "1" overrides filter and lamp and yields NAME_LENGTH with 0x4DD0,
            // 0x4DF0 and 0x4E10.
            if (gammaResult == "1")
            {
                // OSD名処理
                adrs_red = 0x4DD0; //X'4DD0' 0x4DD0:19920
                adrs_green = 0x4DF0; //X'4DF0' 0x4DF0:19952
                adrs_blue = 0x4E10; //X'4E10' 0x4E10:19984
                bankNo_P1 = NAME_LENGTH;// 0x0e(14)
            }

            else if (cineFilter == "00")
            {
                if (lampPower == "0")
                {
                    if (twoDimension)
                    {
                        // 2D通常 - Normal
                        adrs_red = 0x48F0; //0x48F0:18672
                        adrs_green = 0x4910; //X'4910' 0x4910:18704
                        adrs_blue = 0x4930; //X'4930' 0x4930:18736
                        // The bank number for each case matches setP1BankNo_LEOCI (1, 3, 4, 6, 7,
                        // 9, SN_NUM, 12); only the register addresses differ.
                        bankNo_P1 = 1;
                    }

                    else
                    {
                        // 3D通常 - Normal
                        adrs_red = 0x49B0; //0x49B0:18864
                        adrs_green = 0x49D0; //X'49D0' 0x49D0:18896
                        adrs_blue = 0x49F0; //X'49F0' 0x49F0:18928
                        bankNo_P1 = 3;
                    }
                }

                else if (lampPower == "1")
                {
                    if (twoDimension)
                    {
                        // 2D低輝度 - Eco
                        adrs_red = 0x4A10; //0x4A10:18960
                        adrs_green = 0x4A30; //X'4A30' 0x4A30:18992
                        adrs_blue = 0x4A50; //X'4A50' 0x4A50:19024
                        bankNo_P1 = 4;
                    }

                    else
                    {
                        // 3D低輝度 - Eco
                        adrs_red = 0x4AD0; //0x4AD0:19152
                        adrs_green = 0x4AF0; //X'4AF0' 0x4AF0:19184
                        adrs_blue = 0x4B10; //X'4B10' 0x4B10:19216
                        bankNo_P1 = 6;
                    }
                }
                else
                {
                    // 誤用防止(CINE)
                    adrs_red = 0x4EF0;
                    // Unmatched lamp value: all three colours share 0x4EF0 and the bank is 255.
                    adrs_green = 0x4EF0;
                    adrs_blue = 0x4EF0;
                    bankNo_P1 = 255;
                }
            }

            else if (cineFilter == "01")
            {
                if (lampPower == "0")
                {
                    if (twoDimension)
                    {
                        // 2DCine - Normal
                        adrs_red = 0x4B30; //0x4B30:19248
                        adrs_green = 0x4B50; //X'4B50' 0x4B50:19280
                        adrs_blue = 0x4B70; //X'4B70' 0x4B70:19312
                        bankNo_P1 = 7;
                    }

                    else
                    {
                        // 3DCine - Normal
                        adrs_red = 0x4BF0; //0x4BF0:19440
                        adrs_green = 0x4C10; //X'4C10' 0x4C10:19472
                        adrs_blue = 0x4C30; //X'4C30' 0x4C30:19504
                        bankNo_P1 = 9;
                    }
                }

                else if (lampPower == "1")
                {
                    if (twoDimension)
                    {
                        // 2DCine - Eco
                        adrs_red = 0x4C50; //0x4C50:19536
                        adrs_green = 0x4C70; //X'4C70' 0x4C70:19568
                        adrs_blue = 0x4C90; //X'4C90' 0x4C90:19600
                        bankNo_P1 = SN_NUM;
                    }

                    else
                    {
                        // 3DCine - Eco
                        adrs_red = 0x4D10; //0x4D10:19728
                        adrs_green = 0x4D30; //X'4D30' 0x4D30:19760
                        adrs_blue = 0x4D50; //X'4D50' 0x4D50:19792
                        bankNo_P1 = 12;
                    }
                }
                else
                {
                    // 誤用防止(OSDname)
                    adrs_red = 0x4EF0;
                    adrs_green = 0x4EF0;
                    adrs_blue = 0x4EF0;
                    bankNo_P1 = 255;
                }
            }
            else
            {
                // 誤用防止(OSDname)
                adrs_red = 0x4EF0;
                // Reached for any filter other than "00" or "01". For ZH and ZM a null filter
                // array stays "" and ends here, unless the gamma result is "1".
                adrs_green = 0x4EF0;
                adrs_blue = 0x4EF0;
                bankNo_P1 = 255;
            }
        }


        /// <summary>
        /// P1バンク、レジスタアドレスの選出 - レジスタ書き込み用
        /// </summary>
        public void setRegP1BankNo()
        {
            // ZEUS_Z1, the NX9/NX7/NX5 group and the ZH/ZM/ZL/ZP group each have their own
            // selector. Every other type uses the inline rules below, which also branch on
            // cmdrive. All these register-write variants set only bankNo_P1 and produce no
            // addresses.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                setRegP1BankNo_ZEUS();
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                     Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                     Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                setRegP1BankNo_LEOCI();
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                     Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP
            )
            {
                setRegP1BankNo_LEO3();
            }
            else
            {
                // Rules for the remaining projector types, reading filter, lamp and cmdrive. A
                // null cmdrive array becomes "" here, which for a 2D source ends in bank 255.
                String cineFilter;
                if (Program.mainCtrl.adjParam.cineFilter != null)
                    cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                else
                    cineFilter = "";

                String lampPower;
                if (Program.mainCtrl.adjParam.lampPower != null)
                    lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                else
                    lampPower = "";

                String cmdrive;
                if (Program.mainCtrl.adjParam.cmdrive != null)
                    cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
                else
                    cmdrive = "";


                // For 2D sources, cmdrive splits each filter/lamp case into a pair of banks. "0"
                // picks the first and "3", "4" or "5" the second: filter "00", lamp "0", 2D and
                // cmdrive "4" give bank 2. Any other cmdrive value gives 255.
                if (cineFilter == "00")
                {
                    if (lampPower == "0")
                    {
                        if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                            source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                        {
                            if (cmdrive == "0")
                            {
                                bankNo_P1 = 1;
                            }
                            else if (cmdrive == "3" || cmdrive == "4" || cmdrive == "5")
                            {
                                bankNo_P1 = 2;
                            }
                            else
                            {
                                bankNo_P1 = 255;
                            }
                        }
                        else
                        {
                            // 3D sources get one bank per filter/lamp pair (3, 6, 9 or 12) and
                            // ignore cmdrive.
                            bankNo_P1 = 3;
                        }
                    }

                    else if (lampPower == "1")
                    {
                        if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                            source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                        {
                            if (cmdrive == "0")
                            {
                                bankNo_P1 = 4;
                            }
                            else if (cmdrive == "3" || cmdrive == "4" || cmdrive == "5")
                            {
                                bankNo_P1 = 5;
                            }
                            else
                            {
                                bankNo_P1 = 255;
                            }
                        }
                        else
                        {
                            bankNo_P1 = 6;
                        }
                    }
                    else
                    {
                        bankNo_P1 = 255;
                    }
                }

                else if (cineFilter == "01")
                {
                    if (lampPower == "0")
                    {
                        if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                            source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                        {
                            if (cmdrive == "0")
                            {
                                bankNo_P1 = 7;
                            }
                            else if (cmdrive == "3" || cmdrive == "4" || cmdrive == "5")
                            {
                                bankNo_P1 = 8;
                            }
                            else
                            {
                                bankNo_P1 = 255;
                            }
                        }
                        else
                        {
                            bankNo_P1 = 9;
                        }
                    }

                    else if (lampPower == "1")
                    {
                        if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                            source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                        {
                            if (cmdrive == "0")
                            {
                                // Filter "01", lamp "1", 2D: cmdrive "0" gives the SN_NUM bank,
                                // and "3", "4" or "5" give bank 11.
                                bankNo_P1 = SN_NUM;
                            }
                            else if (cmdrive == "3" || cmdrive == "4" || cmdrive == "5")
                            {
                                bankNo_P1 = 11;
                            }
                            else
                            {
                                bankNo_P1 = 255;
                            }
                        }
                        else
                        {
                            bankNo_P1 = 12;
                        }
                    }
                    else
                    {
                        bankNo_P1 = 255;
                    }
                }
                else
                {
                    bankNo_P1 = 255;
                }
            }
        }

        /// <summary>
        /// P1バンク、レジスタアドレスの選出 - ガンマ調整用
        /// </summary>
        public void setRegP1BankNo_ZEUS()
        {
            // Lamp values "0", "1" and "2" are treated alike. The bank therefore depends only on
            // the filter, on 2D versus 3D, and for 2D on the frame rate.
            String cineFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
                cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            else
                cineFilter = "";

            String lampPower;
            if (Program.mainCtrl.adjParam.lampPower != null)
                lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            else
                lampPower = "";

            String cmdrive;
            if (Program.mainCtrl.adjParam.cmdrive != null)
                cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            else
                cmdrive = "0";

            if (cineFilter == "00")
            {
                if (lampPower == "0" || lampPower == "1" || lampPower == "2")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // Within the 2D group the two 24Hz types give bank 2 (8 with filter "01")
                        // and the two 60Hz types give bank 1 (7 with filter "01"). Every non-2D
                        // source gives bank 3 (9 with filter "01").
                        if (source_type == SourceType._2D24Hz || source_type == SourceType._2D4K24Hz)
                        { 
                            // 2D24Hz
                            bankNo_P1 = 2;
                        }
                        else
                        { 
                            // 2D60Hz
                            bankNo_P1 = 1;
                        }
                    }
                    else
                    {
                        bankNo_P1 = 3;
                    }
                }
    
                else
                {
                    // A lamp value outside "0" to "2", including "" from a null array, yields 255.
                    bankNo_P1 = 255;
                }
            }

            else if (cineFilter == "01")
            {
                if (lampPower == "0" || lampPower == "1" || lampPower == "2")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        if (source_type == SourceType._2D24Hz || source_type == SourceType._2D4K24Hz)
                        {
                            // 2D24Hz
                            bankNo_P1 = 8;
                        }
                        else
                        {
                            // 2D60Hz
                            bankNo_P1 = 7;
                        }
                    }
                    else
                    {
                        bankNo_P1 = 9;
                    }
                }

                else
                {
                    bankNo_P1 = 255;
                }
            }
            else
            {
                bankNo_P1 = 255;
            }
        }

        /// <summary>
        /// P1バンク、レジスタアドレスの選出 - レジスタ書き込み用(Anselモジュール)
        /// </summary>
        public void setRegP1BankNo_LEOCI()
        {
            // Bank-only counterpart of setP1BankNo_LEOCI, with the same inputs, defaults and
            // branch order. Changing one without the other makes the register-write bank differ
            // from the bank chosen with addresses.
            String cineFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
                cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            else
                cineFilter = "";

            String lampPower;
            if (Program.mainCtrl.adjParam.lampPower != null)
                lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            else
                lampPower = "";

            String cmdrive;
            if (Program.mainCtrl.adjParam.cmdrive != null)
                cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            else
                cmdrive = "0";

            String gammaResult;
            if (Program.mainCtrl.adjParam.gammaCalibResult != null)
                gammaResult = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gammaCalibResult);
            else
                gammaResult = "";

            // A gamma result of "1" overrides the other settings and selects NAME_LENGTH, as in
            // the address-producing selector.
            if (gammaResult == "1")
            {
                bankNo_P1 = NAME_LENGTH;
            }

            else if (cineFilter == "00")
            {
                if (lampPower == "0")
                {
                    // 2D means only the four listed types, matching setP1BankNo_LEOCI; 8K and
                    // NOSIG take the 3D banks.
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2D通常 - Normal
                        bankNo_P1 = 1;
                    }

                    else
                    {
                        // 3D通常 - Normal
                        bankNo_P1 = 3;
                    }
                }

                else if (lampPower == "1")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2D低輝度 - Low
                        bankNo_P1 = 4;
                    }

                    else
                    {
                        // 3D低輝度 - Low
                        bankNo_P1 = 6;
                    }
                }
                else
                {
                    // 誤用防止(CINE)
                    bankNo_P1 = 255;
                }
            }

            else if (cineFilter == "01")
            {
                if (lampPower == "0")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2DCine - Normal
                        bankNo_P1 = 7;
                    }

                    else
                    {
                        // 3DCine - Normal
                        bankNo_P1 = 9;
                    }
                }

                else if (lampPower == "1")
                {
                    if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                        source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz)
                    {
                        // 2DCine - Low
                        bankNo_P1 = SN_NUM;
                    }

                    else
                    {
                        // 3DCine - Low
                        bankNo_P1 = 12;
                    }
                }
                else
                {
                    // 誤用防止(OSDname)
                    bankNo_P1 = 255;
                }
            }
            else
            {
                // 誤用防止(OSDname)
                bankNo_P1 = 255;
            }
        }

        /// <summary>
        /// P1バンク、レジスタアドレスの選出 - レジスタ書き込み用(Metis)
        /// </summary>
        public void setRegP1BankNo_LEO3()
        {
            // Bank-only counterpart of setP1BankNo_LEO3, with the same type-specific defaults. A
            // null filter becomes "00" for ZL and ZP, and the lamp is forced to "0" for ZH, ZM and
            // ZL.
            String cineFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
                cineFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            else
            {
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                {
                    cineFilter = "00";
                }
                else
                {
                    cineFilter = "";
                }
            }

            String lampPower;
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL)
            {
                //Normalモード固定
                lampPower = "0";
            }
            else if (Program.mainCtrl.adjParam.lampPower != null)
                lampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            else
                lampPower = "";

            String cmdrive;
            if (Program.mainCtrl.adjParam.cmdrive != null)
                cmdrive = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            else
                cmdrive = "0";

            String gammaResult;
            if (Program.mainCtrl.adjParam.gammaCalibResult != null)
                gammaResult = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.gammaCalibResult);
            else
                gammaResult = "";

            bool twoDimension;


            // Same 2D set as setP1BankNo_LEO3, including the 8K types and NOSIG. If one list
            // changes and the other does not, the two selectors pick different banks for the same
            // source.
            if (source_type == SourceType._2D60Hz || source_type == SourceType._2D24Hz ||
                source_type == SourceType._2D4K60Hz || source_type == SourceType._2D4K24Hz ||
                source_type == SourceType._2D8K60Hz || source_type == SourceType._2D8K24Hz ||
                source_type == SourceType.NOSIG
            )
            {
                twoDimension = true;
            }
            else
            {
                twoDimension = false;
            }


            // Branch order matches setP1BankNo_LEO3: gamma result, then filter, then lamp, then
            // dimension.
            if (gammaResult == "1")
            {
                bankNo_P1 = NAME_LENGTH;
            }

            else if (cineFilter == "00")
            {
                if (lampPower == "0")
                {
                    if (twoDimension)
                    {
                        // 2D通常 - Normal
                        bankNo_P1 = 1;
                    }

                    else
                    {
                        // 3D通常 - Normal
                        bankNo_P1 = 3;
                    }
                }

                else if (lampPower == "1")
                {
                    if (twoDimension)
                    {
                        // 2D低輝度 - Eco
                        bankNo_P1 = 4;
                    }

                    else
                    {
                        // 3D低輝度 - Eco
                        bankNo_P1 = 6;
                    }
                }
                else
                {
                    // 誤用防止(CINE)
                    bankNo_P1 = 255;
                }
            }

            else if (cineFilter == "01")
            {
                if (lampPower == "0")
                {
                    if (twoDimension)
                    {
                        // 2D Cine - Normal
                        bankNo_P1 = 7;
                    }

                    else
                    {
                        // 3D Cine - Normal
                        bankNo_P1 = 9;
                    }
                }

                else if (lampPower == "1")
                {
                    if (twoDimension)
                    {
                        // 2D Cine - Eco
                        bankNo_P1 = SN_NUM;
                    }

                    else
                    {
                        // 3D Cine - Eco
                        bankNo_P1 = 12;
                    }
                }
                else
                {
                    // 誤用防止(OSDname)
                    bankNo_P1 = 255;
                }
            }
            else
            {
                // 誤用防止(OSDname)
                bankNo_P1 = 255;
            }
        }
        #endregion

        #region "スプライン計算メソッド"
        /// <summary>
        /// スプライン計算
        /// </summary>
        /// <param name="inData">入力データ 使用する場合はbyte型からdouble型へのキャスト必要</param>
        /// <param name="outData">スプライン計算によって算出された補間値</param>
        private void splineCalc(ref double[] inData, ref double[] outData)
        {
            // Fits a natural cubic spline through _GSTEP knots, with x positions from the chosen
            // step table and y values from inData. It is evaluated at every integer x from the
            // first knot through 0xFFFF, and the results are written to outData.
            int i, j, _GSTEP;
            int WHITE = 0xFFFF;

            byte[] _GAMMASTEP;

            // gammaCalibType picks the knot count and step table; 0 and any unlisted value use the
            // ORIGIN pair. The chosen table must hold at least _GSTEP entries, because the default
            // y values below read every index up to _GSTEP - 1.
            switch (gammaCalibType)
            {
                case 0:
                    _GSTEP = GSTEP_ORIGIN;
                    _GAMMASTEP = GAMMASTEP_ORIGIN;
                    break;
                case 1:
                    _GSTEP = 9;
                    _GAMMASTEP = GAMMASTEP_09;
                    break;
                case 2:
                    _GSTEP = GSTEP_33;
                    _GAMMASTEP = GAMMASTEP_33;
                    break;
                case 3:
                    _GSTEP = GSTEP_17;
                    _GAMMASTEP = GAMMASTEP_17;
                    break;
                default:
                    _GSTEP = GSTEP_ORIGIN;
                    _GAMMASTEP = GAMMASTEP_ORIGIN;
                    break;
            }


            // bz holds knot x and ca/cb knot y; cf holds segment widths and ci the right-hand
            // side. cg, ch and cj are the elimination terms, and cc, cd and ce are the per-segment
            // linear, quadratic and cubic coefficients.
            double[] bz = new double[_GSTEP];
            double[] ca = new double[_GSTEP];
            double[] cb = new double[_GSTEP];
            double[] cc = new double[_GSTEP];
            double[] cd = new double[_GSTEP];
            double[] ce = new double[_GSTEP];
            double[] cf = new double[_GSTEP];
            double[] cg = new double[_GSTEP];
            double[] ch = new double[_GSTEP];
            double[] ci = new double[_GSTEP];
            double[] cj = new double[_GSTEP];
            double ck;

            // 入力データを定義域へ
            for (j = 0; j < _GSTEP; j++)
            {
                // Knot x positions are step bytes shifted left 8 into the 16-bit range, so a step
                // of 64 becomes 16384. The last knot is forced to 0xFFFF, since a shifted byte
                // reaches at most 0xFF00.
                if (j < _GSTEP - 1)
                {
                    bz[j] = _GAMMASTEP[j] << 8;
                }
                else
                {
                    bz[j] = WHITE;
                }
            }

            // 出力データを値域へ
            for (j = 0; j < _GSTEP; j++)
            {
                // When inData does not have exactly _GSTEP values, knot y defaults to the step
                // table shifted by 8. That equals knot x everywhere except the last knot, where x
                // is 0xFFFF.
                if (inData.Length == _GSTEP)
                {
                    ca[j] = inData[j];
                }
                else
                {
                    ca[j] = _GAMMASTEP[j] << 8;
                }
            }

            // 変数の初期化
            for (j = 0; j < _GSTEP; j++)
            {
                cb[j] = ca[j];
            }

            // スプライン計算
            for (i = 0; i < _GSTEP - 1; i++)
            {
                // cf[i] is the width of segment i. Two equal consecutive knot x values make it
                // zero, and the divisions below then give non-finite values.
                cf[i] = bz[i + 1] - bz[i];
            }

            for (i = 1; i < _GSTEP - 1; i++)
            {
                // Right-hand side of the spline equations: three times the change in slope between
                // the two segments that meet at knot i.
                ci[i] = 3.0 / cf[i] * (cb[i + 1] - cb[i]) - 3.0 / cf[i - 1] * (cb[i] - cb[i - 1]);
            }

            // Zero starting terms give the natural left end, because back-substitution then yields
            // cd[0] = 0.
            cg[0] = 0;
            ch[0] = 0;
            cj[0] = 0;
            // Forward sweep of the tridiagonal (Thomas) elimination: cg is the pivot, ch the
            // scaled upper diagonal and cj the reduced right-hand side.
            for (i = 1; i < _GSTEP - 1; i++)
            {
                cg[i] = 2.0 * (bz[i + 1] - bz[i - 1]) - (cf[i - 1] * ch[i - 1]);
                ch[i] = cf[i] / cg[i];
                cj[i] = (ci[i] - cf[i - 1] * cj[i - 1]) / cg[i];
            }

            // Natural right end: the quadratic coefficient at the last knot is zero, and
            // back-substitution starts from it.
            cg[_GSTEP - 1] = 1;
            cj[_GSTEP - 1] = 0;
            cd[_GSTEP - 1] = 0;

            // Runs right to left because each cd[i] needs cd[i + 1]. The linear term cc and cubic
            // term ce of segment i then follow from the two adjacent cd values and the width
            // cf[i].
            for (i = _GSTEP - 2; i >= 0; i--)
            {
                cd[i] = cj[i] - ch[i] * cd[i + 1];
                cc[i] = (cb[i + 1] - cb[i]) / cf[i] - cf[i] * (cd[i + 1] + 2.0 * cd[i]) / 3.0;
                ce[i] = (cd[i + 1] - cd[i]) / (3.0 * cf[i]);
            }

            // Each segment covers integer x from its left knot up to but not including the next
            // knot; only the last segment includes its right end, so 0xFFFF itself is evaluated.
            // With knots 0 and 16384, x = 0..16383 use segment 0.
            for (i = 0; i < _GSTEP - 1; i++)
            {
                int top, fin;
                top = (int)bz[i];
                if (i < _GSTEP - 2)
                    fin = (int)bz[i + 1];
                else
                    fin = (int)bz[i + 1] + 1;

                for (j = top; j < fin; j++)
                {
                    // Cubic in the offset from the segment's left knot. Results below zero are
                    // clamped to 0, with no upper clamp here.
                    ck = cb[i] + cc[i] * (j - bz[i]) + cd[i] * Math.Pow(j - bz[i], 2.0) + ce[i] * Math.Pow(j - bz[i], 3.0);
                    if (ck < 0) ck = 0;

                    // outData may be shorter than the x range; values past its length are computed
                    // and dropped.
                    if (j < outData.Length) outData[j] = ck;
                }
            }
        }


        /// <summary>
        /// スプライン計算（対数ガンマ曲線）
        /// </summary>
        /// <param name="inData">入力データ 使用する場合はbyte型からdouble型へのキャスト必要</param>
        /// <param name="outData">スプライン計算によって算出された補間値</param>
        private void splineCalcLogGamma(ref double[] inData, ref double[] outData)
        {
            // Same natural spline, but with 9 knots spread over 0..outStep-1, y from the first
            // nine entries of inData, and output clamped to 0..0xFFFF. outData must hold at least
            // outStep entries, because it is indexed without a bound check.
            int i, j;

            int _GSTEP = 9;
            int outStep = GSTEP_17;
            int max16 = 0xFFFF;

            double[] points_x = new double[_GSTEP];
            double[] points_y = new double[_GSTEP];
            double[] cb = new double[_GSTEP];
            double[] cc = new double[_GSTEP];
            double[] cd = new double[_GSTEP];
            double[] ce = new double[_GSTEP];
            double ck;

            // 入力データを定義域へ
            for (j = 0; j < _GSTEP; j++)
            {
                // The division is integer and truncates before conversion to double. With an
                // outStep of 17 the knots fall on 0, 2, 4, ..., 16.
                points_x[j] = j * (outStep - 1) / (_GSTEP - 1);
            }
            // Pins the last knot to outStep - 1, so the final segment always ends on the last
            // output index.
            points_x[_GSTEP - 1] = outStep - 1;

            // 入力データを値域へ
            for (j = 0; j < _GSTEP; j++)
            {
                // inData must supply at least nine values; a shorter array throws on indexing.
                points_y[j] = inData[j];
            }

            double[] hi, xm, tmp, x, y;
            // The length 9 matches _GSTEP. hi holds segment widths, xm the right-hand side, x and
            // y the elimination terms, and tmp[0] a scratch pivot.
            hi = new double[9];
            xm = new double[9];
            tmp = new double[9];
            x = new double[9];
            y = new double[9];

            // スプライン計算
            for (i = 0; i < _GSTEP - 1; i++)
            {
                hi[i] = points_x[i + 1] - points_x[i];
            }

            for (i = 1; i < _GSTEP - 1; i++)
            {
                xm[i] = 3.0 / hi[i] * (points_y[i + 1] - points_y[i]) - 3.0 / hi[i - 1] * (points_y[i] - points_y[i - 1]);
            }

            // Spline計算用
            tmp[0] = 1;
            x[0] = 0;
            y[0] = 0;

            for (i = 1; i < _GSTEP - 1; i++)
            {
                // tmp[0] is overwritten each iteration, and only x[i] and y[i] carry the
                // elimination forward. This mirrors cg, ch and cj in splineCalc.
                tmp[0] = 2.0 * (points_x[i + 1] - points_x[i - 1]) - hi[i - 1] * x[i - 1]; 
                x[i] = hi[i] / tmp[0];
                y[i] = (xm[i] - hi[i - 1] * y[i - 1]) / tmp[0];
            }

            // Spline計算用
            y[_GSTEP - 1] = 0;
            // Natural ends: cc at the last knot is zero, and x[0] = y[0] = 0 make cc[0] come out
            // zero.
            cc[_GSTEP - 1] = 0;

            // Unlike splineCalc, cc here is the quadratic coefficient, cb the linear one and cd
            // the cubic one.
            for (i = _GSTEP - 2; i >= 0; i--)
            {
                cc[i] = y[i] - x[i] * cc[i + 1];
                cb[i] = (points_y[i + 1] - points_y[i]) / hi[i] - hi[i] * (cc[i + 1] + 2.0 * cc[i]) / 3.0;
                cd[i] = (cc[i + 1] - cc[i]) / (3.0 * hi[i]);
            }

            for (i = 0; i < _GSTEP - 1; i++)
            {
                int top, fin;
                top = (int)points_x[i];
                // Only the last segment includes its right knot, so indices 0 through outStep - 1
                // are each written once.
                if (i < _GSTEP - 2)
                    fin = (int)points_x[i + 1];
                else
                    fin = (int)points_x[i + 1] + 1;

                for (j = top; j < fin; j++)
                {
                    ck = points_y[i] + cb[i] * (j - points_x[i]) + cc[i] * (j - points_x[i]) * (j - points_x[i]) + cd[i] * (j - points_x[i]) * (j - points_x[i]) * (j - points_x[i]);
                    // Both clamps are needed because the spline can overshoot between knots and
                    // leave the 16-bit range.
                    if (ck > max16) ck = max16;
                    if (ck < 0) ck = 0;
                    outData[j] = ck;
                }
            }
        }
        #endregion

        #region 行列計算メソッド
        //---------------- 行列計算処理 ----------------
        //
        //        X11 X12 X13        X'11 X'12 X'13
        //  A  X  X21 X22 X23    =   X'21 X'22 X'23
        //        X31 X32 X33        X'31 X'32 X'33 
        //
        // 上記の計算を行う　いずれの行列も要素数が[0～8]の3x3の行列とする。

        /// <summary>行列計算処理</summary>
        /// <param name="A">左辺</param>
        /// <param name="B">右辺</param>
        /// <param name="C">計算結果を格納する要素数9の配列</param>
        private void matrixMulti(ref double[] A, ref double[] B, ref double[] C)
        {
            // Row-major 3x3 product C = A × B on flat nine-element arrays, where element [r, c]
            // sits at index 3r + c.
            int i, j;
            double[,] tmpA = new double[3, 3];
            double[,] tmpB = new double[3, 3];
            double[,] tmpC = new double[3, 3];

            // 引数チェック
            if ((A.Length != 9 || B.Length != 9) || (C.Length != 9))
            {
                // C is passed by ref, so this replaces the caller's reference with null whenever
                // any array is not nine long.
                C = null;
                return;
            }

            // 変数の初期化
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    tmpA[i, j] = A[3 * i + j];
                    tmpB[i, j] = B[3 * i + j];
                }
            }

            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    // The product is built in tmpC from copies of A and B before C is written. C
                    // may therefore be the same array as A or B and still get the right product.
                    tmpC[i, j] = tmpA[i, 0] * tmpB[0, j] + tmpA[i, 1] * tmpB[1, j] + tmpA[i, 2] * tmpB[2, j];
                }
            }

            // 計算結果をCにセット
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    C[3 * i + j] = tmpC[i, j];
                }
            }
        }

        /// <summary>逆行列計算</summary>
        /// <param name="A">入力行列(要素数9)</param>
        /// <param name="B">出力行列(要素数9)</param>
        private void matrixInverse(ref double[] A, ref double[] B)
        {
            // Gauss-Jordan inversion. tmpA starts as A and tmpH as the identity, and every row
            // operation on tmpA is repeated on tmpH. When tmpA becomes the identity, tmpH holds
            // the inverse.
            int i, j, l;
            double scale;
            double[,] tmpA = new double[3, 3];
            double[,] tmpH = new double[3, 3];

            // 引数チェック
            if (A.Length != 9 || B.Length != 9)
            {
                // A wrong-sized array sets the caller's B to null through ref.
                B = null;
                return;
            }

            // Aの逆行列をBに格納→Aを単位行列gに、Aに対して行われる行列演算と同じ演算をBに対して行うことでAが単位行列のときBにA-1が算出が出来る。
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    tmpA[i, j] = A[3 * i + j];
                    tmpH[i, j] = (i == j) ? 1 : 0;
                }
            }

            for (i = 0; i < 3; i++)
            {
                // The pivot is the current diagonal entry, with no row exchange. A zero there at
                // the moment it is reached, such as A[0] = 0, ends the method with B null.
                if (tmpA[i, i] == 0)
                {
                    B = null;
                    return;
                }
                else
                {
                    // Dividing row i by its pivot makes tmpA[i, i] equal 1.
                    scale = 1.0 / tmpA[i, i];
                }

                for (j = 0; j < 3; j++)
                {
                    tmpA[i, j] *= scale;
                    tmpH[i, j] *= scale;
                }

                // Subtracting scale times row i from each other row clears column i off the
                // diagonal. scale is read before row j changes.
                for (j = 0; j < 3; j++)
                {
                    if (i != j)
                    {
                        scale = tmpA[j, i];
                        for (l = 0; l < 3; l++)
                        {
                            tmpA[j, l] = tmpA[j, l] - tmpA[i, l] * scale;
                            tmpH[j, l] = tmpH[j, l] - tmpH[i, l] * scale;
                        }
                    }
                }
            }

            //Bに結果をセット
            for (i = 0; i < 3; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    // B is filled only when all three pivots were non-zero; on the early exits the
                    // caller's variable is null instead.
                    B[3 * i + j] = tmpH[i, j];
                }
            }
        }
        #endregion



        #region カラーテンプラ算出メソッド
        /// <summary>
        /// 相関色温度を算出するメソッド
        /// </summary>
        /// <param name="X">X</param>
        /// <param name="Y">Y</param>
        /// <param name="Z">Z</param>
        /// <param name="CT">相関色温度の格納領域</param>
        /// <param name="delta">duv値の格納領域</param>
        /// <returns></returns>
        public int calcColotTemp(double X, double Y, double Z, out double CT, out double delta)
        {
            // Locates the sample between two consecutive lines of the uvt table and interpolates
            // the reciprocal temperatures in rt. It returns 1 with CT and delta set, or 0 with
            // both left at -1.
            int i;
            double cx, cy, d, dij;
            double up, vp;

            CT = -1;
            delta = -1;

            // 渡されたXYZがすべて0の場合はスキップ
            if (X < 0.00000000000000000001 && Y < 0.00000000000000000001 && Z < 0.00000000000000000001)
            {
                // Inputs all below 1e-20 count as no light and return 0 before the divisions
                // below.
                return 0;
            }

            // ２次元等温線のu' v'を求める
            up = (4.0 * X) / (X + 15.0 * Y + 3.0 * Z);
            // CIE 1960 u, v coordinates: 4X and 6Y over X + 15Y + 3Z.
            vp = (6.0 * Y) / (X + 15.0 * Y + 3.0 * Z);

            // 線の左右を判定

            double d00 = 0;

            // Each uvt row holds a point (u, v) in columns 0 and 1 and a slope in column 2, and d
            // is the signed vertical offset of the sample from that line. The scan stops at the
            // first consecutive pair where d changes sign, meaning the sample lies between those
            // two lines.
            for (i = 0; ; i++)
            {
                if (i == 31)
                {
                    // No sign change among rows 0 to 30 means the sample is outside the table's
                    // range, so the method returns 0. uvt therefore needs at least 31 rows.
                    return 0;
                }

                // 遷移線から相関色温度点の判定
                d = vp - uvt[i, 1] - uvt[i, 2] * (up - uvt[i, 0]);

                // 中間点条件判定
                if (i > 0)
                {
                    if ((d < 0 && d00 >= 0) || (d >= 0 && d00 < 0))
                    {
                        break;
                    }
                }
                // d00 keeps the previous row's offset. Row 0 only seeds it, so i is at least 1
                // after the loop and i - 1 is a valid row.
                d00 = d;
            }

            // 相関色温度点を垂線の図工の判定
            d = d / Math.Sqrt(1 + uvt[i, 2] * uvt[i, 2]);
            // Dividing by sqrt(1 + slope²) turns each offset into a perpendicular distance. dij =
            // d00 / (d00 - d) is then the fraction of the way from line i - 1 to line i, e.g. d00
            // = 0.002 and d = -0.006 give 0.25. CT is the reciprocal of rt interpolated by that
            // fraction, so rt values 0.0002 and 0.0003 would give 1/0.000225 ≈ 4444.
            d00 = d00 / Math.Sqrt(1 + uvt[i - 1, 2] * uvt[i - 1, 2]);

            // AB間の比率を求める
            dij = d00 / (d00 - d);

            // 補間により相関色温度＆duvを求める
            CT = 1.0 / (((rt[i] - rt[i - 1]) * dij) + rt[i - 1]);


            // The same fraction dij places the reference point (cx, cy) between the two table
            // points of lines i - 1 and i.
            cx = ((uvt[i, 0] - uvt[i - 1, 0]) * dij) + uvt[i - 1, 0];
            cy = ((uvt[i, 1] - uvt[i - 1, 1]) * dij) + uvt[i - 1, 1];

            // delta is the distance from the sample to that reference point, made negative when
            // the sample's v is below cy.
            delta = Math.Sqrt((up - cx) * (up - cx) + (vp - cy) * (vp - cy));

            if (vp - cy < 0)
            {
                delta = -1 * delta;
            }
            return 1;
        }
        #endregion

        #region 吸込ログデータの整形メソッド
        /// <summary>
        /// 格納されたログ(ColorChecker)を画面描画用に整形する
        /// </summary>
        /// <param name="log_type">log_before or log_after</param>
        /// <param name="originX">ガンマ表示用原点X</param>
        /// <param name="originY">ガンマ表示用原点Y</param>
        /// <param name="scale_gm">ガンマ表示用倍率</param>
        /// <param name="scale_ct">色温度表示用倍率</param>
        /// <param name="scale_csx">色度表示用倍率x</param>
        /// <param name="scale_csy">色度表示用倍率y</param>
        /// <param name="gamma">算出された値を格納する領域</param>
        /// <param name="cspace">算出された値を格納する領域</param>
        /// <param name="ctemp">算出された値を格納する領域</param>
        /// <param name="wpoint">算出された値を格納する領域</param>
        public void logToPointF(
                                    bool log_type,
                                    float originX, float originY,
                                    float scale_gm, float scale_ct, float scale_csx, float scale_csy,
                                    ref PointF[] gamma, ref PointF[] cspace, ref PointF[] ctemp, ref PointF wpoint)
        {
            // Turns one stored log into screen points: nine grey steps into a gamma curve, six
            // patches into chromaticity points, and eight patches into colour-temperature points
            // plus a white point. Rows 0, 1 and 2 serve as X, Y and Z, so target needs at least 3
            // rows and 15 columns. gamma, cspace and ctemp need at least 9, 6 and 8 points.
            int i;
            double[] wpoint_pn = new double[9];
            double x, y, Y0;
            double X, Y, Z;
            double[,] target;

            // true selects log_after and false selects log_before.
            if (log_type)
                target = log_after;
            else
                target = log_before;

            // The Y of column 6, the first of the nine grey steps in columns 6 to 14, is the dark
            // level.
            Y0 = target[1, 6];

            for (i = 0; i < 9; i++)
            {
                // With offsetDarkLevel set, the dark level is subtracted from each step not below
                // it, and a step below it stays raw. The first step therefore becomes 0.
                if (offsetDarkLevel)
                {
                    if (target[1, 6 + i] >= Y0)
                        wpoint_pn[i] = target[1, 6 + i] - Y0;
                    else
                        wpoint_pn[i] = target[1, 6 + i];
                }
                else
                    wpoint_pn[i] = target[1, 6 + i];
            }

            // Steps are normalised to the last one (column 14) and raised to 0.45. A step at half
            // that luminance plots at 0.5^0.45 ≈ 0.732 × scale_gm above originY, while x runs from
            // originX in eighths of scale_gm.
            Y0 = wpoint_pn[8];
            for (i = 0; i < 9; i++)
            {
                // A zero top step would divide by zero, so all nine points are set to (0, 0)
                // instead.
                if (Y0 != 0)
                    gamma[i] = new PointF(originX + (float)((i / 8.0) * scale_gm), originY - (float)((Math.Pow(wpoint_pn[i] / Y0, 0.45)) * scale_gm));
                else
                    gamma[i] = new PointF(0, 0);
            }

            // Columns 0 to 5 become xy chromaticity scaled by scale_csx and scale_csy. y is
            // subtracted from originY because screen y grows downwards.
            for (i = 0; i < 6; i++)
            {
                X = target[0, i];
                Y = target[1, i];
                Z = target[2, i];

                if (X + Y + Z != 0)
                {
                    x = X / (X + Y + Z);
                    y = Y / (X + Y + Z);
                }
                else
                {
                    // A zero XYZ sum plots at chromaticity (-1, -1), which lands left of and below
                    // the origin after scaling.
                    x = -1;
                    y = -1;
                }

                cspace[i] = new PointF(originX + (float)(x * scale_csx), originY - (float)(y * scale_csy));
            }

            for (i = 0; i < 8; i++)
            {
                // Columns 7 to 14 are shifted by ct_originX and ct_originY before scaling by
                // scale_ct, giving a magnified view around that point.
                X = target[0, 7 + i];
                Y = target[1, 7 + i];
                Z = target[2, 7 + i];

                if (X + Y + Z != 0)
                {
                    x = X / (X + Y + Z);
                    y = Y / (X + Y + Z);
                }
                else
                {
                    x = -1;
                    y = -1;
                }

                ctemp[i] = new PointF(originX + (float)((x - ct_originX) * scale_ct), originY - (float)((y - ct_originY) * scale_ct));

                // Column 14 is both the last grey step and the last colour-temperature patch. It
                // is drawn again at the chromaticity scale as the white point.
                if (i == 7)
                {
                    wpoint = new PointF(originX + (float)(x * scale_csx), originY - (float)(y * scale_csy));
                }
            }
        }
        #endregion
    }
}
