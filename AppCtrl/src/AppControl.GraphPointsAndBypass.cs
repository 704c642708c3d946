/*
 * Converts measured luminance readings and stored calculation tables into screen points for
 * drawing graphs, and performs read-modify-write register changes on the projector over the
 * network command channel. The graph methods fill caller-supplied PointF arrays relative to a
 * given origin and subtract Y values from it, so larger values plot higher on screen. The register
 * methods share one pattern: start timeout_timer, send a get or set command, poll until rcv_flag
 * is cleared, then turn rcv_status into error_code and process_type. Retryable failures are tried
 * again up to TRIALNUM times, and a lost connection is reopened in Compatible mode up to
 * CONNECT_TRIALNUM times. resetDDR chains these writes in a fixed order between a switch to
 * compatible mode and a switch back to CEDIA.
 */
using System;
using System.Text;
using System.Drawing;
using System.Media;

using System.Timers;
using System.Net.Sockets;
using Network_Library;
using Sensor_Library;
using System.Threading;
using FileIO_Library;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using Icon_Library;
using AppSetingInfoFile;


namespace AppCtrl
{
    public partial class AppControl
    {
        #region MG文件數據添加程序段

        #region //將log軸數據轉換成point型數據

        /// <summary>
        /// Builds the gamma curve from nine readings in row 1, columns 6 to 14 of the chosen log
        /// table. It optionally subtracts the dark level, normalises each reading to the last
        /// (white) one, and applies a 0.45 power and scale_gm. splineCalcLogGamma then expands
        /// these to GSTEP_17 points, which are written into gamma from originX and originY. The
        /// caller must supply a gamma array with at least (int)GSTEP_17 elements.
        /// </summary>
        public void logToPointFLogGamma(bool log_type, float originX, float originY, float scale_gm,ref PointF[] gamma)
        {
            double[] value = new double[9];
            double temp;
            double[] log_point = new double[9];

            double[,] value_log;
            // log_type true reads the log_after table and false reads log_before; nothing else
            // differs between the two cases.
            if (log_type) //after
            {
                value_log = log_after;
            }
            else//before
            {
                value_log = log_before;
            }
            // Column 6 is the first of the nine readings, so it serves as the dark reference
            // subtracted below when offsetDarkLevel is set.
            temp = value_log[1, 6];
            double R_norm, G_norm, B_norm;
            double[] RGB_T = new double[9];
                
            for (int i = 0; i < 9; i++)
            {
                // With the offset on, a reading at or above the dark level has that level removed,
                // and a lower reading keeps its raw value instead of going negative. With dark
                // 0.5, a reading of 3.5 becomes 3.0 and a reading of 0.4 stays 0.4. value[0]
                // therefore always becomes 0 when the offset is applied.
                if (offsetDarkLevel)
                {
                    if (value_log[1, 6 + i] >= temp)
                    {
                        value[i] = value_log[1, 6 + i] - temp;
                    }
                    else
                    {
                        value[i] = value_log[1, 6 + i];
                    }
                }
                else
                {
                    value[i] = value_log[1, 6 + i];
                }
            }

            // The ninth value, after any dark offset, is the white reference that every reading is
            // divided by. If it is 0, every RGB_T entry and every output point below is zeroed
            // rather than dividing by zero.
            temp = value[8]; //白灰階築計算
            RGB_T = new double[9];
            log_point = new double[(int)GSTEP_17];
              
            for (int i = 0; i < 9; i++)
            {
                if (temp != 0)
                {
                    // Normalised ratio raised to 0.45, then scaled to graph height. For example, a
                    // value of 25 with white 100 and scale_gm 200 gives 0.25^0.45 ≈ 0.536, which
                    // becomes about 107.2. White itself always maps to exactly scale_gm.
                    RGB_T[i] = (Math.Pow(value[i] / temp, 0.45) * scale_gm); //RGB採樣率教正
                }
                else
                {
                    RGB_T[i] = 0;
                }
            }
            // Expands the nine sampled heights in RGB_T into the (int)GSTEP_17 entries of
            // log_point; log_point is freshly sized just above so the spline has room for all of
            // them.
            splineCalcLogGamma(ref RGB_T, ref log_point);

            for (int i = 0; i < (int)GSTEP_17; i++)
            {
                if (temp != 0)
                {
                    // X steps by scale_gm/16 per index, so index 0 sits at the origin and index 16
                    // lands at scale_gm, matching the height that white reaches.
                    float x = (float)((double)i * (double)scale_gm / 16.0);
                    float y = (float)log_point[i]; 
                    
                    // Any spline value above the last point is clamped to it, so overshoot between
                    // samples never rises above the white end of the curve.
                    if (log_point[i] > log_point[(int)(GSTEP_17 - 1.0)])
                        y = (float)log_point[(int)(GSTEP_17 - 1.0)];

                    // Screen Y grows downward, so the height is subtracted from originY to plot
                    // upward from the origin.
                    gamma[i] = new PointF(originX + x, originY - y);
                }
                else
                {
                    // With a zero white reference, every point is placed at (0, 0) instead of near
                    // the origin.
                    gamma[i] = new PointF(0, 0);
                }
            }
        }
        #endregion

        #region //將計算數據轉換成point型數據

        #region *計算%值轉換point型數據

        /// <summary>
        /// Copies a stored calculation table into point as screen coordinates. It returns false,
        /// leaving point unchanged, when length differs from the table's row count, and true after
        /// all rows are written. point must have at least length elements.
        /// </summary>
        public bool doubleToPointF(CalcType calc_type, int length, float scale_x, float scale_y, ref PointF[] point, float origin_x, float origin_y)
        {
            double[,] double_dat;

            // Each CalcType maps to one two-dimensional table field; the row count of that table
            // is what length is checked against.
            switch (calc_type)
            {
                case CalcType.CIE_XY:
                    double_dat = CIEXY;
                    break;

                case CalcType.COLORTEMP:
                    double_dat = COLOR_TEMP;
                    break;

                case CalcType.GAMMA22:
                    double_dat = GAMMA22;
                    break;

                case CalcType.GAMMA26:
                    double_dat = GAMMA26;
                    break;

                case CalcType.REC709:
                    double_dat = REC709;
                    break;

                case CalcType.DCI:
                    double_dat = DCI;
                    break;

                case CalcType.ADOBERGB:
                    double_dat = ADOBE;
                    break;

                case CalcType.SRGB:
                    double_dat = SRGB;
                    break;

                case CalcType.BLACK_BODY_RADIATION:
                    double_dat = BLACK_BODY_RADIATION;
                    break;
                default:
                    double_dat = null;
                    break;
            }

            // A mismatched length is rejected before any point is written, so a caller sized for a
            // different table gets false and no partial update.
            if (length != double_dat.GetLength(0))
            {
                return false;
            }

            for (int i = 0; i < length; i++)
            {
                PointF p;
                
                // Most tables plot column 0 as X and column 1 as Y, scaled and offset from the
                // origin. For example, with origin (50, 400), scale 500 and a row (0.3127,
                // 0.3290), the point is (206.35, 235.5).
                if(calc_type != CalcType.COLORTEMP && calc_type != CalcType.BLACK_BODY_RADIATION)
                {
                    p = new PointF(origin_x + (float)(double_dat[i, 0] * scale_x), origin_y - (float)(double_dat[i, 1] * scale_y));
                }
                else if(calc_type == CalcType.COLORTEMP)
                {
                    // Colour temperature rows are shifted by ct_originX and ct_originY before
                    // scaling, so the plotted window starts at that origin rather than at zero.
                    p = new PointF((origin_x + (float)((double_dat[i, 0]-ct_originX) * scale_x)), (origin_y - (float)((double_dat[i, 1] - ct_originY) * scale_y)));
                }
                else if (calc_type == CalcType.BLACK_BODY_RADIATION)
                {
                    // Black body rows use columns 1 and 2 for X and Y instead of columns 0 and 1,
                    // with the same ct_originX and ct_originY shift as COLORTEMP.
                    p = new PointF((origin_x + (float)((double_dat[i, 1] - ct_originX) * scale_x)), (origin_y - (float)((double_dat[i, 2] - ct_originY) * scale_y)));
                }
                else
                {
                    p = new PointF(0, 0);
                }

                point[i] = p;
            }



            return true;
        }

        #endregion

        #endregion

        



        #region //write RGB Mute

        /// <summary>
        /// Reads the register at c01_index, changes its low three bits and writes it back. on sets
        /// bits 0 to 2 and off clears them, leaving all other bits as read. The outcome is reported
        /// only through error_code and process_type: DO on success, RE_BOOT when reconnecting
        /// fails, TOP when a command cannot be sent, CLOSE otherwise.
        /// </summary>
        public void writeRGBMute(bool on)
        {
            bool result;
            ushort c01 = 0x0012;
            ushort c01_Comp = 0x0029;
            ushort c01_index;
            ushort c01_wr;
            ushort c01_rd = 0x0000;


            // NX5, NX7, NX9 and ZEUS_Z1 use the register number c01_Comp, and every other
            // projector type uses c01. The same index is used for both the read and the write.
            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                c01_index = c01_Comp;
            }
            else
            {
                c01_index = c01;
            }

            #region //read
            // Read phase: up to TRIALNUM attempts. If all attempts end in retryable errors, the
            // loop finishes with c01_rd still 0x0000 and execution continues to the write.
            for (int i = 0; i < TRIALNUM; i++)
            {
                // The timer is started before the command is sent, and the short sleep spaces out
                // consecutive commands.
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);

                result = getC01(c01_index);
                if (result)
                {
                    // Polls every SN_NUM milliseconds. This loop ends only when rcv_flag is
                    // cleared by code outside this method, so the method blocks until that
                    // happens.
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();

                    if (rcv_status == 0)
                    {
                        byte[] d = new byte[rcvLength];

                        for (int index = 0; index < rcvLength; index++)
                        {
                            d[index] = rcvData[index];
                        }

                        // The reply bytes are read as ASCII text and parsed as hexadecimal, so a
                        // reply such as "0012" gives 0x0012.
                        string strData = System.Text.Encoding.ASCII.GetString(d);
                        bool b = UInt16.TryParse(strData, NumberStyles.AllowHexSpecifier, null, out c01_rd);
                        if (!b)
                        {
                            // An unparsable reply still counts as a successful read, with the
                            // value taken as 0x0000, so the write below is based on 0.
                            c01_rd = 0x0000;
                        }

                        error_code = AppControl.ErrorCode.SUCCESS;
                    }
                    else if (rcv_status == 1)
                    {//Get Error Code
                        error_code = AppControl.ErrorCode.GET_ERRORCODE;
                    }
                    else if (rcv_status == 2)
                    {//TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }


                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    // Setting i to TRIALNUM ends the for loop after this pass, so no further
                    // attempts are made once the read succeeds.
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    // After a disconnect, reconnection is tried up to CONNECT_TRIALNUM times. If
                    // it succeeds, the outer loop goes on to its next attempt; if it fails, the
                    // method stops with RE_BOOT.
                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    // With no response, the network is shut down first so the reconnection starts
                    // from a closed connection, and then the same retry as for a disconnect
                    // follows.
                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    // NULL ends the method with CLOSE. In the read phase no rcv_status value maps
                    // to NULL, so this branch is reached only if error_code already held NULL.
                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    // A command that could not be sent ends the method at once with TOP; it is not
                    // retried.
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion

            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                // For example, a read of 0x0010 becomes 0x0017 when on, and 0x0017 becomes 0x0010
                // when off. Both projector branches compute the same value.
                if (on)
                    c01_wr = (ushort)(c01_rd | 0x0007);
                else
                    c01_wr = (ushort)(c01_rd & 0xFFF8);
            }
            else
            {
                if (on)
                    c01_wr = (ushort)(c01_rd | 0x0007);
                else
                    c01_wr = (ushort)(c01_rd & 0xFFF8);
            }

            #region //write
            // rcv_status is reset so that the status left over from the read phase cannot be
            // mistaken for a reply to the write.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);
                // Sends the modified value to the same register index used for the read.
                result = setC01(c01_index,c01_wr);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();


                    // For a set command, status 0 is not an acknowledgement. It maps to NULL,
                    // which closes. Only status 1 with a returnCode of Normal_OK counts as success.
                    if (rcv_status == 0)
                    {
                        error_code = AppControl.ErrorCode.NULL;
                    }
                    else if (rcv_status == 1)
                    {//Get C01-18 Get return ERRORCODE:1
                        // A reply of status 1 counts as success only when returnCode equals
                        // Normal_OK; any other code is treated as a rejection and retried.
                        if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                        {
                            error_code = AppControl.ErrorCode.SUCCESS;
                        }
                        else
                        {
                            error_code = AppControl.ErrorCode.GET_ERRORCODE;
                        }


                    }
                    else if (rcv_status == 2)
                    {//Get SN : TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }

                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion
        }
        #endregion

        #region //write DDR3 Reset3
        /// <summary>
        /// Same read-modify-write sequence and error handling as writeRGBMute, applied to a
        /// different register and bit. What on and off change depends on the projector type, as
        /// computed after the read.
        /// </summary>
        public void writeDDR3Reset3(bool on)
        {
            bool result;

            ushort c01 = 0x0011;
            ushort c01_Comp = 0x000A;
            ushort c01_index;
            ushort c01_wr;
            ushort c01_rd = 0x0000;

            // NX5, NX7, NX9 and ZEUS_Z1 use c01_Comp (0x000A), and every other type uses c01
            // (0x0011).
            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                c01_index = c01_Comp;
            }
            else
            {
                c01_index = c01;
            }

            #region //read
            // Identical read loop: hexadecimal ASCII reply into c01_rd, with 0 if it cannot be
            // parsed, and the same retry, reconnect and exit rules.
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);

                result = getC01(c01_index);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();

                    if (rcv_status == 0)
                    {
                        byte[] d = new byte[rcvLength];

                        for (int index = 0; index < rcvLength; index++)
                        {
                            d[index] = rcvData[index];
                        }

                        string strData = System.Text.Encoding.ASCII.GetString(d);
                        bool b = UInt16.TryParse(strData, NumberStyles.AllowHexSpecifier, null, out c01_rd);
                        if (!b)
                        {
                            c01_rd = 0x0000;
                        }
                        error_code = AppControl.ErrorCode.SUCCESS;
                    }
                    else if (rcv_status == 1)
                    {//Get Error Code
                        error_code = AppControl.ErrorCode.GET_ERRORCODE;
                    }
                    else if (rcv_status == 2)
                    {//TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }


                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion

            // For the four compatible types, bit 8 has inverted polarity: on clears it (0x0140
            // becomes 0x0040) and off sets it (0x0040 becomes 0x0140). Other types use bit 6
            // normally: on sets 0x0040 and off clears it with 0xFFBF.
            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                if (on)
                    c01_wr = (ushort)(c01_rd & 0xFEFF);
                else
                    c01_wr = (ushort)(c01_rd | 0x0100);
            }
            else
            {
                if (on)
                    c01_wr = (ushort)(c01_rd | 0x0040);
                else
                    c01_wr = (ushort)(c01_rd & 0xFFBF);
            }

            #region //write
            // As in the write phase of writeRGBMute, status 0 maps to NULL and closes; only status
            // 1 with Normal_OK succeeds.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);
                result = setC01(c01_index, c01_wr);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();


                    if (rcv_status == 0)
                    {
                        error_code = AppControl.ErrorCode.NULL;
                    }
                    else if (rcv_status == 1)
                    {//Get C01-18 Get return ERRORCODE:1
                        if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                        {
                            error_code = AppControl.ErrorCode.SUCCESS;
                        }
                        else
                        {
                            error_code = AppControl.ErrorCode.GET_ERRORCODE;
                        }


                    }
                    else if (rcv_status == 2)
                    {//Get SN : TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }

                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion
        }


        /// <summary>
        /// Mutes RGB, pulses the DDR3 reset on then off, waits 450 ms and unmutes, all in
        /// compatible command mode. The mute is set before the pulse and removed only after the
        /// wait, so the reset happens while output is muted. process_type is not checked between
        /// calls, so a failed step does not stop the later ones.
        /// </summary>
        public void resetDDR()
        {
            // ZH, ZM, ZL and ZP skip the whole sequence, including the mode switches.
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZP )
            {
                return;
            }
            // The register writes below reconnect using CmdProc.CommandMode.Compatible, so the
            // session is put into compatible mode before them and returned to CEDIA at the end.
            setToCompatible();
            Program.mainCtrl.sendN_Comp();

            writeRGBMute(true);
            // The on-then-off pair forms the reset pulse. Each call re-reads the register, so the
            // off write starts from the value the on write left.
            writeDDR3Reset3(true);
            writeDDR3Reset3(false);
            // Fixed 450 ms pause after releasing the reset, before RGB output is unmuted.
            System.Threading.Thread.Sleep(450);

            writeRGBMute(false);

            setToCEDIA();
        }

        #endregion

        #region //Set CTC Bypass

        /// <summary>
        /// Reads the register at c01_index into the shared field c11_18_dat and writes it back with
        /// bit 0 set. It uses the same retry, reconnect and process_type rules as the other
        /// register writers. There is no matching clear: this method only ever sets the bit.
        /// </summary>
        public void setCTCBypass()
        {
            bool result;

            ushort C11 = 0x0018;
            ushort C11_Comp = 0x0070;
            ushort c01_index;
            ushort c01_wr;

            // NX5, NX7, NX9 and ZEUS_Z1 use C11_Comp (0x0070), and every other type uses C11
            // (0x0018).
            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                c01_index = C11_Comp;
            }
            else
            {
                c01_index = C11;
            }

            #region //read
            // c11_18_valid is cleared before reading and becomes true only when a reply parses as
            // hexadecimal. Other code can therefore tell a real read from the fallback 0.
            c11_18_valid = false;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);

                result = getC01(c01_index);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();

                    if (rcv_status == 0)
                    {
                        byte[] d = new byte[rcvLength];

                        for (int index = 0; index < rcvLength; index++)
                        {
                            d[index] = rcvData[index];
                        }

                        string strData = System.Text.Encoding.ASCII.GetString(d);
                        // The parsed value goes straight into the class field c11_18_dat rather
                        // than a local, so it stays available after this method returns.
                        bool b = UInt16.TryParse(strData, NumberStyles.AllowHexSpecifier, null, out c11_18_dat);
                        if (!b)
                        {
                            c11_18_dat = 0;
                        }
                        else
                        {
                            c11_18_valid = true;
                        }
                        error_code = AppControl.ErrorCode.SUCCESS;
                    }
                    else if (rcv_status == 1)
                    {//Get Error Code
                        error_code = AppControl.ErrorCode.GET_ERRORCODE;
                    }
                    else if (rcv_status == 2)
                    {//TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }


                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion

            if (Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||

                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                // For example, a read of 0x0012 is written back as 0x0013. Both projector branches
                // compute the same value.
                c01_wr = (ushort)(c11_18_dat | 0x0001);
            }
            else
            {
                c01_wr = (ushort)(c11_18_dat | 0x0001);
            }

            #region //write
            // The write phase follows the same status mapping as the other set commands: 0 closes,
            // and only status 1 with Normal_OK succeeds.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);
                result = setC01(c01_index, c01_wr);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();


                    if (rcv_status == 0)
                    {
                        error_code = AppControl.ErrorCode.NULL;
                    }
                    else if (rcv_status == 1)
                    {//Get C01-18 Get return ERRORCODE:1
                        if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                        {
                            error_code = AppControl.ErrorCode.SUCCESS;
                        }
                        else
                        {
                            error_code = AppControl.ErrorCode.GET_ERRORCODE;
                        }


                    }
                    else if (rcv_status == 2)
                    {//Get SN : TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }

                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion
        }


        /// <summary>
        /// Writes a fixed value through setD01 with no read first, using the same wait, retry and
        /// reconnect handling as the other set commands. Nothing depends on projector type here;
        /// index 0, value 384 and parameter 1 are always sent as they are.
        /// </summary>
        public void setCTCBypass_Leo3()
        {
            bool result;
            int _value = 384;
            int c02_D01_3;
            byte _index = 0;
            byte c02_index;


            c02_D01_3 = _value;
            c02_index = 1;



            #region //寫入
            // rcv_status is cleared before the first send so that a status left by an earlier
            // command is not read as this command's reply.
            rcv_status = -1;
            for (int i = 0; i < TRIALNUM; i++)
            {
                timeout_timer.Start(); Thread.Sleep(WAIT_TIME_CMP);
                // The three arguments are passed in the order index, value, then c02_index; each
                // retry resends the same values.
                result = setD01(_index,c02_D01_3,c02_index);
                if (result)
                {
                    while (true)
                    {
                        Thread.Sleep(SN_NUM);
                        if (rcv_flag == false)
                            break;
                    }

                    if (timeout_timer.Enabled)
                        timeout_timer.Stop();


                    if (rcv_status == 0)
                    {
                        error_code = AppControl.ErrorCode.NULL;
                    }
                    else if (rcv_status == 1)
                    {//Get C01-18 Get return ERRORCODE:1
                        if (returnCode.CompareTo(CmdProc.ErrorParam.Normal_OK) == 0)
                        {
                            error_code = AppControl.ErrorCode.SUCCESS;
                        }
                        else
                        {
                            error_code = AppControl.ErrorCode.GET_ERRORCODE;
                        }


                    }
                    else if (rcv_status == 2)
                    {//Get SN : TimeOut
                        error_code = AppControl.ErrorCode.TIMEOUT;
                    }
                    else if (rcv_status == 3)
                    {//DisConnect
                        error_code = AppControl.ErrorCode.DISCONNECT;
                    }
                    else
                    {
                        error_code = AppControl.ErrorCode.NOT_RESPONSE;
                    }

                }
                else
                {
                    error_code = AppControl.ErrorCode.NOT_SETCOMMAND;
                }

                // Success ends the loop through i = TRIALNUM. Rejections and timeouts try again
                // until TRIALNUM attempts are used, after which the method returns with
                // process_type unchanged by this loop.
                if (error_code == AppControl.ErrorCode.SUCCESS)
                {
                    i = TRIALNUM; //成功直接跳出,進行下一步
                    process_type = AppControl.ProcessType.DO;
                }
                else if (error_code == AppControl.ErrorCode.GET_ERRORCODE || error_code == AppControl.ErrorCode.TIMEOUT)
                { //拒收或超時則下一個trial

                }
                else if (error_code == AppControl.ErrorCode.DISCONNECT)
                { //Reconnecting or exit if fails

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }

                }
                else if (error_code == AppControl.ErrorCode.NOT_RESPONSE)
                { //Reconnecting or exit if fails

                    shutDownNetwork(); Thread.Sleep(WAIT_TIME);

                    for (int re_cnt = 0; re_cnt < CONNECT_TRIALNUM; re_cnt++)
                    {
                        initNetwork(CmdProc.CommandMode.Compatible); Thread.Sleep(WAIT_TIME);
                        if (okNetWork)
                            break;
                    }

                    if (!okNetWork)
                    {
                        process_type = AppControl.ProcessType.RE_BOOT;

                        return;
                    }


                }
                else if (error_code == AppControl.ErrorCode.NULL)
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
                else if (error_code == AppControl.ErrorCode.NOT_SETCOMMAND)
                {
                    process_type = AppControl.ProcessType.TOP;

                    return;
                }
                else
                {

                    process_type = AppControl.ProcessType.CLOSE;

                    return;
                }
            }
            #endregion
        }


        #endregion
        #endregion
    }
}
