/*
 * Chooses correction banks for the projector from its stored adjustment settings. The
 * setRegM2BankNo methods pick an M2 bank number, and setP1BankNo picks a P1 bank together with its
 * red, green and blue register addresses. Each public entry point dispatches on
 * Program.mainCtrl.PJ_Type to a table for that model, and keeps an inline table for types not
 * listed. Inputs are ASCII byte arrays in Program.mainCtrl.adjParam (lens aperture as hex, lamp
 * power, cine filter, cmdrive), the integer ldCurrent and the source_type field. Results land in
 * the shared fields bankNo_M2 and bankNo_P1, where 255 marks a combination with no bank, so
 * callers read those fields after the call.
 */
using System.Text;


namespace AppCtrl
{
    public partial class AppControl
    {
        //选择M2的拓扑序号（间接控制寄存器参数）
        private ushort setM2BankNo_LEOCI()
        {
             // Maps lens aperture, lamp power and cine filter to an M2 bank, storing the bank
             // number in bankNo_M2 and returning the register address that goes with it. Filter
             // "00" uses addresses 0x2CA0–0x2CA7 and filter "01" uses 0x2CB0–0x2CB7. Each lamp
             // setting takes four consecutive addresses, one per aperture band. Every other
             // combination returns 0x2CC9 with bank 255, so a caller can test either value to
             // detect that no bank applies.
             ushort bank_adrs_h;
            string sLapIN;
            // The adjParam fields are byte arrays holding ASCII text. A null field becomes an
            // empty string, which matches no branch below and so leads to the no-bank result.
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                sLapIN = "";
            }
            short LapADJ = 0;
            // HexNumber accepts no sign, so negative apertures must arrive as 16-bit
            // two's-complement text. For example, "FFF4" parses to -12, "FFF8" to -8 and "0000" to
            // 0. A leading minus sign, a non-hex character or a value too large for a short makes
            // TryParse return false.
            bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
            if (!ret)
            {
                // A missing or unparsable aperture is forced to 1, the first value above every
                // band, so it ends in the no-bank branch. Without this, TryParse's failure value
                // of 0 would select the "<= 0" band as if the aperture were valid.
                LapADJ = 1;
            }
            string strLamp;
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                strLamp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                strLamp = "";
            }
            // The cine-filter code is compared below as a two-character string, so it must be
            // stored as exactly "00" or "01".
            string bytTone;
            if(Program.mainCtrl.adjParam.cineFilter != null)
            {
                bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                bytTone = "";
            }
            // These are exact string comparisons. A filter stored as the single character "0", or
            // followed by padding bytes such as spaces or zeros, matches neither "00" nor "01" and
            // yields 0x2CC9 / 255.
            if (bytTone == "00")
            {
                if (strLamp == "0")
                {
                    // Bands are tested from the most negative upward, and each value lands in the
                    // first band it fits: -12 and below, -11 to -8, -7 to -4, or -3 to 0. Example:
                    // "FFF6" is -10, which fails "<= -12" but passes "<= -8", giving address
                    // 0x2CA2 and bank 3.
                    if (LapADJ <= -12)
                    {
                        bank_adrs_h = 0x2CA3;
                        bankNo_M2 = 4;
                    }
                    else if (LapADJ <= -8)
                    {
                        bank_adrs_h = 0x2CA2;
                        bankNo_M2 = 3;
                    }
                    else if (LapADJ <= -4)
                    {
                        bank_adrs_h = 0x2CA1;
                        bankNo_M2 = 2;
                    }
                    else if (LapADJ <= 0)
                    {
                        bank_adrs_h = 0x2CA0;
                        bankNo_M2 = 1;
                    }
                    else
                    {
                        // Positive apertures, including the 1 substituted for a parse failure,
                        // have no bank, so the method falls back to 0x2CC9 and 255.
                        bank_adrs_h = 0x2CC9;
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    // Lamp power "1" uses the next four addresses in the same block. Here the bank
                    // number is one more than the address's low digit, from 0x2CA4 / bank 5 up to
                    // 0x2CA7 / bank 8.
                    if (LapADJ <= -12)
                    {
                        bank_adrs_h = 0x2CA7;
                        bankNo_M2 = 8;
                    }
                    else if (LapADJ <= -8)
                    {
                        bank_adrs_h = 0x2CA6;
                        bankNo_M2 = 7;
                    }
                    else if (LapADJ <= -4)
                    {
                        bank_adrs_h = 0x2CA5;
                        bankNo_M2 = 6;
                    }
                    else if (LapADJ <= 0)
                    {
                        bank_adrs_h = 0x2CA4;
                        bankNo_M2 = 5;
                    }
                    else
                    {
                        bank_adrs_h = 0x2CC9;
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    // A lamp power other than "0" or "1", for example "2" or an empty string from
                    // a null field, has no M2 bank in this table.
                    bank_adrs_h = 0x2CC9;
                    bankNo_M2 = 255;
                }
            }
            else if (bytTone == "01")
            {
                // Filter "01" moves to the 0x2CB0 block. The address's low digit again rises by
                // one for each band toward more negative apertures, and lamp "1" continues at
                // 0x2CB4.
                if (strLamp == "0")
                {
                    if (LapADJ <= -12)
                    {
                        bank_adrs_h = 0x2CB3;
                        bankNo_M2 = GSTEP_ORIGIN;
                    }
                    else if (LapADJ <= -8)
                    {
                        bank_adrs_h = 0x2CB2;
                        bankNo_M2 = 19;
                    }
                    else if (LapADJ <= -4)
                    {
                        bank_adrs_h = 0x2CB1;
                        bankNo_M2 = 18;
                    }
                    else if (LapADJ <= 0)
                    {
                        bank_adrs_h = 0x2CB0;
                        bankNo_M2 = GSTEP_17;
                    }
                    else
                    {
                        bank_adrs_h = 0x2CC9;
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    if (LapADJ <= -12)
                    {
                        bank_adrs_h = 0x2CB7;
                        bankNo_M2 = MG0_DATA_LENGTH;
                    }
                    else if (LapADJ <= -8)
                    {
                        bank_adrs_h = 0x2CB6;
                        bankNo_M2 = 23;
                    }
                    else if (LapADJ <= -4)
                    {
                        bank_adrs_h = 0x2CB5;
                        bankNo_M2 = 22;
                    }
                    else if (LapADJ <= 0)
                    {
                        bank_adrs_h = 0x2CB4;
                        bankNo_M2 = 21;
                    }
                    else
                    {
                        bank_adrs_h = 0x2CC9;
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    bank_adrs_h = 0x2CC9;
                    bankNo_M2 = 255;
                }
            }
            else
            {
                // Any filter text other than "00" or "01" ends here with the no-bank pair.
                bank_adrs_h = 0x2CC9;
                bankNo_M2 = 255;
            }
            // Every branch above assigns both bank_adrs_h and bankNo_M2, so one call gives the
            // caller a matching address and bank number.
            return bank_adrs_h;
        }
        //---------------------------------------
        public void setRegM2BankNo()
        {
            // Each branch writes bankNo_M2 and returns nothing, so callers read the field
            // afterwards. Among the listed models, ZL goes to the laser-current variant and ZP to
            // the lamp variant; unlisted types use the inline table below.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                setRegM2BankNo_ZEUS();
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                setRegM2BankNo_LEOCI();
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL)
            {
                setRegM2BankNo_LEO3_LD();
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                setRegM2BankNo_LEO3_Lamp();
            }
            else
            {
                // For unlisted projector types the bank comes from an inline table keyed first by
                // lamp power, then by filter. This layout differs from setM2BankNo_LEOCI: here
                // lamp "0" with filter "01" gives banks 5–8, whereas there filter "00" with lamp
                // "1" gives 5–8. The same inputs can therefore select different banks depending on
                // the model.
                string sLapIN;
                if (Program.mainCtrl.adjParam.lensAperture != null)
                {
                    sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
                }
                else
                {
                    sLapIN = "";
                }
                short LapADJ = 0;
                // The aperture is parsed exactly as in the other methods, so "FFF4" means -12 and
                // unreadable text becomes 1, which has no bank.
                bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
                if (!ret)
                {
                    LapADJ = 1;
                }
                string strLamp;
                if (Program.mainCtrl.adjParam.lampPower != null)
                {
                    strLamp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
                }
                else
                {
                    strLamp = "";
                }
                string bytTone;
                if (Program.mainCtrl.adjParam.cineFilter != null)
                {
                    bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
                }
                else
                {
                    bytTone = "";
                }
                // Each lamp and filter pair owns a group of four banks. Within a group, the bank
                // rises by one for each 4-step fall in aperture; for example, lamp "0", filter
                // "00" and "FFF8" (-8) give bank 3.
                if (strLamp == "0")
                {
                    if (bytTone == "00")
                    {
                        if (LapADJ <= -12)
                        {
                            bankNo_M2 = 4;
                        }
                        else if (LapADJ <= -8)
                        {
                            bankNo_M2 = 3;
                        }
                        else if (LapADJ <= -4)
                        {
                            bankNo_M2 = 2;
                        }
                        else if (LapADJ <= 0)
                        {
                            bankNo_M2 = 1;
                        }
                        else
                        {
                            bankNo_M2 = 255;
                        }
                    }
                    else if (bytTone == "01")
                    {
                        if (LapADJ <= -12)
                        {
                            bankNo_M2 = 8;
                        }
                        else if (LapADJ <= -8)
                        {
                            bankNo_M2 = 7;
                        }
                        else if (LapADJ <= -4)
                        {
                            bankNo_M2 = 6;
                        }
                        else if (LapADJ <= 0)
                        {
                            bankNo_M2 = 5;
                        }
                        else
                        {
                            bankNo_M2 = 255;
                        }
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    // Lamp "1" takes two further groups: filter "00" ends at bank 12 and filter
                    // "01" ends at bank 16, each for apertures of -12 and below.
                    if (bytTone == "00")
                    {
                        if (LapADJ <= -12)
                        {
                            bankNo_M2 = 12;
                        }
                        else if (LapADJ <= -8)
                        {
                            bankNo_M2 = 11;
                        }
                        else if (LapADJ <= -4)
                        {
                            bankNo_M2 = SN_NUM;
                        }
                        else if (LapADJ <= 0)
                        {
                            bankNo_M2 = 9;
                        }
                        else
                        {
                            bankNo_M2 = 255;
                        }
                    }
                    else if (bytTone == "01")
                    {
                        if (LapADJ <= -12)
                        {
                            bankNo_M2 = 16;
                        }
                        else if (LapADJ <= -8)
                        {
                            bankNo_M2 = LOGSTEP;
                        }
                        else if (LapADJ <= -4)
                        {
                            bankNo_M2 = NAME_LENGTH;
                        }
                        else if (LapADJ <= 0)
                        {
                            bankNo_M2 = 13;
                        }
                        else
                        {
                            bankNo_M2 = 255;
                        }
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    // Lamp power other than "0" or "1" leaves no bank. This path computes no
                    // register address, only bankNo_M2.
                    bankNo_M2 = 255;
                }
            }
        }
        ////---------------------------------------
        public void setRegM2BankNo_ZEUS()
        {
            // For ZEUS_Z1 the lamp-power text is replaced by a band derived from the laser
            // current. Four current bands, two filters and four aperture bands give 32 table
            // cells, and 255 covers everything else.
            string sLapIN;
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                sLapIN = "";
            }
            short LapADJ = 0;
            bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
            if (!ret)
            {
                LapADJ = 1;
            }
            // ldCurrent is compared directly with thresholds produced by convertLDCurrentValue, so
            // both must be on the scale that conversion returns.
            int iADJ = Program.mainCtrl.adjParam.ldCurrent;
            //↓調整済みのData：1.75A/1.35A/1.05A
            int threshold_highest;
            // The three thresholds are converted from fixed currents on every call, so any change
            // to the conversion takes effect here at the next call.
            convertLDCurrentValue(1.75, out threshold_highest);
            int threshold_high;
            convertLDCurrentValue(1.35, out threshold_high);
            int threshold_low;
            convertLDCurrentValue(1.05, out threshold_low);
            // sgV rises as the current falls. Above the 1.75 A threshold it stays 0; at or below
            // 1.75 A it becomes 1, at or below 1.35 A it becomes 2, and at or below 1.05 A it
            // becomes 3. The bounds are inclusive, so a current exactly equal to the 1.35 A
            // threshold gives 2. Because the lowest threshold is tested first, the bands only
            // separate this way if the converted thresholds keep the order of the currents.
            short sgV;
            sgV = 0;
            if (iADJ <= threshold_low)
            {
                sgV = 3;
            }
            else if (iADJ <= threshold_high)
            {
                sgV = 2;
            }
            else if (iADJ <= threshold_highest)
            {
                sgV = 1;
            }
            string bytTone;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                bytTone = "";
            }
            // With filter "00", sgV 0 gives banks 1–4 and sgV 1 gives 5–8. sgV 2 gives the group
            // ending in 12 and sgV 3 the group ending in 16. Inside each group the aperture
            // selects the bank as in the other tables.
            if (bytTone == "00")
            {
                if (sgV == 0)
                {
                    // Example: a current above the 1.75 A threshold (sgV 0) with aperture "FFF4"
                    // (-12) gives bank 4, while "0002" (+2) gives 255.
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 4;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 3;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 2;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 1;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 1)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 8;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 7;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 6;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 5;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 2)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 12;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 11;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = SN_NUM;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 9;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 3)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 16;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = LOGSTEP;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = NAME_LENGTH;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 13;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    bankNo_M2 = 255;
                }
            }
            else if (bytTone == "01")
            {
                // Filter "01" repeats the four current groups with higher bank numbers. For
                // example, sgV 2 gives 25–28, and sgV 3 reaches 32 at apertures of -12 and below.
                if (sgV == 0)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = GSTEP_ORIGIN;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 19;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 18;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = GSTEP_17;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 1)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = MG0_DATA_LENGTH;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 23;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 22;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 21;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 2)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 28;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 27;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 26;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 25;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 3)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 32;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 31;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = AUTHOR_LENGTH;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 29;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    bankNo_M2 = 255;
                }
            }
            else
            {
                // Unlike the LEO3 variants, a null cine filter gets no default here, so it ends
                // with bank 255.
                bankNo_M2 = 255;
            }
        }
        ////---------------------------------------
        public void setRegM2BankNo_LEOCI()
        {
            // Same bank mapping as setM2BankNo_LEOCI, with filter checked first and lamp power
            // second, but this version stores only the bank number and returns no register
            // address.
            string sLapIN;
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                sLapIN = "";
            }
            short LapADJ = 0;
            bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
            if (!ret)
            {
                LapADJ = 1;
            }
            //得到点灯设定
            string strLamp;
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                strLamp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                strLamp = "";
            }
            string bytTone;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                bytTone = "";
            }
            // Presetting 255 is what covers lamp values other than "0" or "1" and filter values
            // other than "00" or "01". The branches below have no final else, so without this line
            // those cases would leave the previous bankNo_M2 in place.
            bankNo_M2 = 255;
            if (bytTone == "00")
            {
                if (strLamp == "0")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 4;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 3;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 2;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 1;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    // Lamp "1" with filter "00" gives banks 5–8. For example, "FFFC" (-4) fails
                    // the -12 and -8 tests and gives bank 6.
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 8;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 7;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 6;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 5;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
            }
            else if (bytTone == "01")
            {
                if (strLamp == "0")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = GSTEP_ORIGIN;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 19;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 18;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = GSTEP_17;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = MG0_DATA_LENGTH;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 23;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 22;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 21;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
            }
        }
        /// <summary>
        /// Selected by setRegM2BankNo for ZP. Its bank table matches setRegM2BankNo_LEOCI; it
        /// differs only in supplying a default filter when none is stored.
        /// </summary>
        public void setRegM2BankNo_LEO3_Lamp()
        {
            string sLapIN;
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                sLapIN = "";
            }
            short LapADJ = 0;
            bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
            if (!ret)
            {
                LapADJ = 1;
            }
            string bytTone;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                // When no cine filter is stored, ZL and ZP are treated as filter "00". Any other
                // type gets an empty string and so ends at bank 255.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                {
                    bytTone = "00";
                }
                else
                {
                    bytTone = "";
                }
            }
            string strLamp;
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                strLamp = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                strLamp = "";
            }
            // As in setRegM2BankNo_LEOCI, this preset is the only source of 255 for lamp or filter
            // values that the branches below do not handle.
            bankNo_M2 = 255;
            if (bytTone == "00")
            {
                if (strLamp == "0")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 4;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 3;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 2;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 1;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    // Lamp "1" continues the filter "00" table at banks 5–8, banked by aperture in
                    // steps of four.
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 8;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 7;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 6;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 5;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
            }
            else if (bytTone == "01")
            {
                // Filter "01" uses the same lamp and aperture split as filter "00", but with banks
                // from the second half of the numbering.
                if (strLamp == "0")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = GSTEP_ORIGIN;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 19;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 18;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = GSTEP_17;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (strLamp == "1")
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = MG0_DATA_LENGTH;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 23;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 22;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 21;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
            }
        }
        /// <summary>
        /// Selected by setRegM2BankNo for ZH, ZM and ZL. It uses the same 32-cell current, filter
        /// and aperture table as setRegM2BankNo_ZEUS, but with current thresholds of 2.5 A, 2.0 A
        /// and 1.5 A. Only ZL gets a default filter when none is stored.
        /// </summary>
        public void setRegM2BankNo_LEO3_LD()
        {
            string sLapIN;
            if (Program.mainCtrl.adjParam.lensAperture != null)
            {
                sLapIN = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lensAperture);
            }
            else
            {
                sLapIN = "";
            }
            short LapADJ = 0;
            bool ret = short.TryParse(sLapIN, System.Globalization.NumberStyles.HexNumber, null, out LapADJ);
            if (!ret)
            {
                LapADJ = 1;
            }
            // The raw current is compared against converted thresholds, so it has to be on the
            // same scale convertLDCurrentValue returns.
            int iADJ = Program.mainCtrl.adjParam.ldCurrent;
            //↓調整済みのData：2.5A/2.0A/1.5A
            int threshold_highest;
            convertLDCurrentValue(2.5, out threshold_highest);
            int threshold_high;
            convertLDCurrentValue(2.0, out threshold_high);
            int threshold_low;
            convertLDCurrentValue(1.5, out threshold_low);
            // sgV is 3 at or below the 1.5 A threshold, 2 at or below 2.0 A, 1 at or below 2.5 A,
            // and 0 above that. Example: a current between the 1.5 A and 2.0 A thresholds gives
            // sgV 2. With filter "00" and aperture "FFF8" (-8), that selects bank 11.
            short sgV;
            sgV = 0;
            if (iADJ <= threshold_low)
            {
                sgV = 3;
            }
            else if (iADJ <= threshold_high)
            {
                sgV = 2;
            }
            else if (iADJ <= threshold_highest)
            {
                sgV = 1;
            }
            string bytTone;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                bytTone = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                // Only ZL gets the "00" default. ZH and ZM with no stored filter fall through to
                // the final else and bank 255.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZL)
                {
                    bytTone = "00";
                }
                else
                {
                    bytTone = "";
                }
            }
            if (bytTone == "00")
            {
                if (sgV == 0)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 4;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 3;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 2;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 1;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 1)
                {
                    // sgV 1 uses banks 5–8. A higher current means a lower sgV and therefore a
                    // lower-numbered group.
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 8;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 7;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 6;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 5;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 2)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 12;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 11;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = SN_NUM;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 9;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 3)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 16;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = LOGSTEP;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = NAME_LENGTH;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 13;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    bankNo_M2 = 255;
                }
            }
            else if (bytTone == "01")
            {
                // Filter "01" repeats the four current groups from the second half of the
                // numbering, ending at 32 for the lowest current and most negative aperture.
                if (sgV == 0)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = GSTEP_ORIGIN;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 19;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 18;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = GSTEP_17;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 1)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = MG0_DATA_LENGTH;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 23;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 22;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 21;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 2)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 28;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 27;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = 26;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 25;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else if (sgV == 3)
                {
                    if (LapADJ <= -12)
                    {
                        bankNo_M2 = 32;
                    }
                    else if (LapADJ <= -8)
                    {
                        bankNo_M2 = 31;
                    }
                    else if (LapADJ <= -4)
                    {
                        bankNo_M2 = AUTHOR_LENGTH;
                    }
                    else if (LapADJ <= 0)
                    {
                        bankNo_M2 = 29;
                    }
                    else
                    {
                        bankNo_M2 = 255;
                    }
                }
                else
                {
                    bankNo_M2 = 255;
                }
            }
            else
            {
                bankNo_M2 = 255;
            }
        }
        //选择P1的BankNo  
        private void setP1BankNo(out ushort adrs_red, out ushort adrs_green, out ushort adrs_blue)
        {
            // Every branch must assign all three out addresses before returning, which is why
            // branches with no bank still assign 0x3150. ZL and ZP share one P1 method here,
            // although they use different M2 methods.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                setP1BankNo_ZEUS(out adrs_red, out adrs_green, out adrs_blue);
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 || Program.mainCtrl.PJ_Type == ProjectorType.NX7 || Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                setP1BankNo_LEOCI(out adrs_red, out adrs_green, out adrs_blue);
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH || Program.mainCtrl.PJ_Type == ProjectorType.ZM || Program.mainCtrl.PJ_Type == ProjectorType.ZL || Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                setP1BankNo_LEO3(out adrs_red, out adrs_green, out adrs_blue);
            }
            else
            {
            // For unlisted types, filter, lamp power, source type and cmdrive choose one of twelve
            // address blocks. Within a block the red, green and blue addresses are 0x20 apart, and
            // consecutive blocks are 0x60 apart, so the nth block's red address is 0x2CD0 +
            // (n−1)×0x60. Example: the fourth block's red address is 0x2CD0 + 0x120 = 0x2DF0.
            // 0x3150, one step after the last blue address (0x3130 + 0x20), is the address used
            // when nothing matches.
            string strFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                strFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                strFilter = "";
            }
            string strLampPower;
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                strLampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                strLampPower = "";
            }
            string cmdrive_Name;
            // A null cmdrive becomes an empty string here, so 2D sources with no cmdrive get no
            // bank. setP1BankNo_ZEUS instead defaults cmdrive to "0".
            if (Program.mainCtrl.adjParam.cmdrive != null)
            {
                cmdrive_Name = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            }
            else
            {
                cmdrive_Name = "";
            }
            if (strFilter == "00")
            {
                if (strLampPower == "0")
                {
                    // Only the four 2D source types are split further by cmdrive. Every other
                    // source_type takes the row's third block without looking at cmdrive. The
                    // single "|" evaluates all four comparisons but gives the same result as "||".
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        // cmdrive "0" selects the row's first block, and "3", "4" and "5" share
                        // its second block. Any other text, such as "1" or an empty string, gives
                        // 0x3150 for all three colours and bank 255.
                        if (cmdrive_Name == "0")
                        {
                            adrs_red = 0x2CD0;
                            adrs_green = 0x2CF0;
                            adrs_blue = 0x2D10;
                            bankNo_P1 = 1;
                        }
                        else if ((cmdrive_Name == "3") | (cmdrive_Name == "4") | (cmdrive_Name == "5"))
                        {
                            adrs_red = 0x2D30;
                            adrs_green = 0x2D50;
                            adrs_blue = 0x2D70;
                            bankNo_P1 = 2;
                        }
                        else
                        {
                            adrs_red = 0x3150;
                            adrs_green = 0x3150;
                            adrs_blue = 0x3150;
                            bankNo_P1 = 255;
                        }
                    }
                    else
                    {
                        // Non-2D sources with filter "00" and lamp "0" use the third block, at
                        // 0x2D90, 0x2DB0 and 0x2DD0.
                        adrs_red = 0x2D90;
                        adrs_green = 0x2DB0;
                        adrs_blue = 0x2DD0;
                        bankNo_P1 = 3;
                    }
                }
                else if (strLampPower == "1")
                {
                    // Lamp "1" uses blocks four to six, with the same split by source type and
                    // cmdrive.
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        if (cmdrive_Name == "0")
                        {
                            adrs_red = 0x2DF0;
                            adrs_green = 0x2E10;
                            adrs_blue = 0x2E30;
                            bankNo_P1 = 4;
                        }
                        else if ((cmdrive_Name == "3") | (cmdrive_Name == "4") | (cmdrive_Name == "5"))
                        {
                            adrs_red = 0x2E50;
                            adrs_green = 0x2E70;
                            adrs_blue = 0x2E90;
                            bankNo_P1 = 5;
                        }
                        else
                        {
                            adrs_red = 0x3150;
                            adrs_green = 0x3150;
                            adrs_blue = 0x3150;
                            bankNo_P1 = 255;
                        }
                    }
                    else
                    {
                        adrs_red = 0x2EB0;
                        adrs_green = 0x2ED0;
                        adrs_blue = 0x2EF0;
                        bankNo_P1 = 6;
                    }
                }
                else
                {
                    // Lamp power other than "0" or "1" has no P1 bank, whatever the source type.
                    adrs_red = 0x3150;
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }
            else if (strFilter == "01")
            {
                // Filter "01" shifts to blocks seven to twelve: lamp "0" takes the three blocks
                // starting at 0x2F10, and lamp "1" takes those starting at 0x3030.
                if (strLampPower == "0")
                {
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        if (cmdrive_Name == "0")
                        {
                            adrs_red = 0x2F10;
                            adrs_green = 0x2F30;
                            adrs_blue = 0x2F50;
                            bankNo_P1 = 7;
                        }
                        else if ((cmdrive_Name == "3") | (cmdrive_Name == "4") | (cmdrive_Name == "5"))
                        {
                            adrs_red = 0x2F70;
                            adrs_green = 0x2F90;
                            adrs_blue = 0x2FB0;
                            bankNo_P1 = 8;
                        }
                        else
                        {
                            adrs_red = 0x3150;
                            adrs_green = 0x3150;
                            adrs_blue = 0x3150;
                            bankNo_P1 = 255;
                        }
                    }
                    else
                    {
                        adrs_red = 0x2FD0;
                        adrs_green = 0x2FF0;
                        adrs_blue = 0x3010;
                        bankNo_P1 = 9;
                    }
                }
                else if (strLampPower == "1")
                {
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        if (cmdrive_Name == "0")
                        {
                            adrs_red = 0x3030;
                            adrs_green = 0x3050;
                            adrs_blue = 0x3070;
                            bankNo_P1 = SN_NUM;
                        }
                        else if ((cmdrive_Name == "3") | (cmdrive_Name == "4") | (cmdrive_Name == "5"))
                        {
                            adrs_red = 0x3090;
                            adrs_green = 0x30B0;
                            adrs_blue = 0x30D0;
                            bankNo_P1 = 11;
                        }
                        else
                        {
                            adrs_red = 0x3150;
                            adrs_green = 0x3150;
                            adrs_blue = 0x3150;
                            bankNo_P1 = 255;
                        }
                    }
                    else
                    {
                        adrs_red = 0x30F0;
                        adrs_green = 0x3110;
                        adrs_blue = 0x3130;
                        bankNo_P1 = 12;
                    }
                }
                else
                {
                    adrs_red = 0x3150;
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }
            else
            {
                // A filter other than "00" or "01", including an empty string from a null field,
                // has no P1 bank.
                adrs_red = 0x3150;
                adrs_green = 0x3150;
                adrs_blue = 0x3150;
                bankNo_P1 = 255;
            }
            }
        }
        /// <summary>
        /// ZEUS_Z1 selects P1 blocks without using cmdrive, and treats lamp power "0", "1" and "2"
        /// alike. Only blocks one to three (filter "00") and seven to nine (filter "01") are
        /// reachable. The choice within them rests on source_type alone.
        /// </summary>
        private void setP1BankNo_ZEUS(out ushort adrs_red, out ushort adrs_green, out ushort adrs_blue)
        {
            string strFilter;
            if (Program.mainCtrl.adjParam.cineFilter != null)
            {
                strFilter = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cineFilter);
            }
            else
            {
                strFilter = "";
            }
            string strLampPower;
            if (Program.mainCtrl.adjParam.lampPower != null)
            {
                strLampPower = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.lampPower);
            }
            else
            {
                strLampPower = "";
            }
            string cmdrive_Name;
            if (Program.mainCtrl.adjParam.cmdrive != null)
            {
                cmdrive_Name = Encoding.ASCII.GetString(Program.mainCtrl.adjParam.cmdrive);
            }
            else
            {
                cmdrive_Name = "0";
            }
            if (strFilter == "00")
            {
                // Lamp power beyond "0"–"2", or an empty string from a null field, gives 0x3150
                // for every colour and bank 255.
                if (strLampPower == "0" || strLampPower == "1" || strLampPower == "2")
                {
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        // Among 2D sources, _2D24Hz and _2D4K24Hz take the second block (red
                        // 0x2D30, bank 2), while _2D60Hz and _2D4K60Hz take the first (red 0x2CD0,
                        // bank 1). Every non-2D source takes the third block.
                        if (source_type == SourceType._2D24Hz || source_type == SourceType._2D4K24Hz)
                        {
                            adrs_red = 0x2D30;
                            adrs_green = 0x2D50;
                            adrs_blue = 0x2D70;
                            bankNo_P1 = 2;
                        }
                        else
                        {
                            adrs_red = 0x2CD0;
                            adrs_green = 0x2CF0;
                            adrs_blue = 0x2D10;
                            bankNo_P1 = 1;
                        }
                    }
                    else
                    {
                        adrs_red = 0x2D90;
                        adrs_green = 0x2DB0;
                        adrs_blue = 0x2DD0;
                        bankNo_P1 = 3;
                    }
                }
                else
                {
                    adrs_red = 0x3150;
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }
            else if (strFilter == "01")
            {
                if (strLampPower == "0" || strLampPower == "1" || strLampPower == "2")
                {
                    if ((source_type == SourceType._2D60Hz) | (source_type == SourceType._2D24Hz) | (source_type == SourceType._2D4K60Hz) | (source_type == SourceType._2D4K24Hz))
                    {
                        // Filter "01" mirrors the "00" split: the 24 Hz 2D sources give bank 8 at
                        // red 0x2F70, the 60 Hz ones give bank 7 at 0x2F10, and non-2D sources
                        // give bank 9 at 0x2FD0.
                        if (source_type == SourceType._2D24Hz || source_type == SourceType._2D4K24Hz)
                        {
                            adrs_red = 0x2F70;
                            adrs_green = 0x2F90;
                            adrs_blue = 0x2FB0;
                            bankNo_P1 = 8;
                        }
                        else
                        {
                            adrs_red = 0x2F10;
                            adrs_green = 0x2F30;
                            adrs_blue = 0x2F50;
                            bankNo_P1 = 7;
                        }
                    }
                    else
                    {
                        adrs_red = 0x2FD0;
                        adrs_green = 0x2FF0;
                        adrs_blue = 0x3010;
                        bankNo_P1 = 9;
                    }
                }
                else
                {
                    adrs_red = 0x3150;
                    adrs_green = 0x3150;
                    adrs_blue = 0x3150;
                    bankNo_P1 = 255;
                }
            }
            else
            {
                // A filter text other than "00" or "01" has no P1 bank, regardless of lamp power
                // or source type.
                adrs_red = 0x3150;
                adrs_green = 0x3150;
                adrs_blue = 0x3150;
                bankNo_P1 = 255;
            }
        }
        //end
    }
}
