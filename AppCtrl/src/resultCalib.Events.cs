/*
 * Event handlers for the calibration result form. A single Paint handler draws the gamma,
 * color-space or color-temperature graph into colorBox, depending on graph_type. The three tab
 * click handlers set graph_type and invalidate colorBox to trigger a repaint. Load turns off
 * projector features according to PJ_Type and keeps some previous values in Program.mainCtrl
 * (dynamic_ctrl_status_before). The save button starts a background save thread chosen by PJ_Type,
 * plus a progress thread. The to-top button aborts both threads, puts back the projector settings
 * changed for this screen, shows topMenu and closes the form, which in turn runs FormClosing.
 * click_flag, onSave and the two thread fields are shared across these handlers.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using static AppCtrl.AppControl;
using AppSetingInfoFile;
using FileIO_Library;
using Icon_Library;

namespace AppCtrl
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class resultCalib : Form
    {
        /// <summary>
        /// Paints in four passes: grid and frame with axis labels, then reference curves, then
        /// measured log data, then a header line. Each pass creates its own pens, brushes and fonts
        /// and disposes them before the next pass starts. The plot area runs from (ORIGINX,
        /// ORIGINY) at bottom-left to x = 424 on the right and y = 16 at the top, so later layers
        /// are drawn on top of earlier ones.
        /// </summary>
        private void colorBox_Paint(object sender, PaintEventArgs e)
        {
            // font_size is used for axis tick labels, dot_size for reference point names and
            // percentage labels, point_size for the color-temperature markers, color_size for the
            // color-space primary markers, and axis_size for the reference color-temperature dots.
            float font_size = 8.0f, dot_size = 6.5f, point_size = 14.0f, color_size = 9.0f, axis_size = 4.0f;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            Pen mypen = new Pen(Color.FromArgb(192, 192, 192));
            Pen mypen2 = new Pen(Color.FromArgb(80, 80, 80));
            SolidBrush mybrush = new SolidBrush(Color.FromArgb(160, 160, 160));
            SolidBrush mybrush2 = new SolidBrush(Color.FromArgb(0, 160, 160));
            Font drawFont = new Font("Arial", font_size);

            string str;
            PointF strPoint;

            switch (graph_type)
            {
                case GraphType.GAMMA:
                    // Gamma grid: i runs from 1 to 15, so only the interior lines are drawn at 24
                    // px spacing, and the frame drawn below supplies the edges. This gives 16
                    // cells per axis, 16 × 24 = 384 px.
                    for (int i = 1; i < 16; i++)
                    {
                        g.DrawLine(mypen2, ORIGINX, ORIGINY - 24 * i, 424, ORIGINY - 24 * i);
                    }
                    for (int j = 1; j < 16; j++)
                    {
                        g.DrawLine(mypen2, ORIGINX + 24 * j, ORIGINY, ORIGINX + 24 * j, 16);
                    }
                    break;
                case GraphType.COLOR_SPACE:
                    // Color-space grid: 17 interior horizontal lines at OFFSET_CSY spacing. The
                    // vertical lines use the same 24 px step as the gamma grid.
                    for (int i = 1; i < 18; i++)
                    {
                        g.DrawLine(mypen2, ORIGINX, ORIGINY - OFFSET_CSY * i, 424, ORIGINY - OFFSET_CSY * i);
                    }
                    for (int j = 1; j < 16; j++)
                    {
                        g.DrawLine(mypen2, ORIGINX + 24 * j, ORIGINY, ORIGINX + 24 * j, 16);
                    }
                    break;
                case GraphType.COLOR_TEMP:
                    // Color-temperature grid: 9 interior lines on each axis, both spaced
                    // OFFSET_CT, which gives a square 10 × 10 grid.
                    for (int i = 1; i < 10; i++)
                    {
                        g.DrawLine(mypen2, ORIGINX, ORIGINY - OFFSET_CT * i, 424, ORIGINY - OFFSET_CT * i);
                    }
                    for (int j = 1; j < 10; j++)
                    {
                        g.DrawLine(mypen2, ORIGINX + OFFSET_CT * j, ORIGINY, ORIGINX + OFFSET_CT * j, 16);
                    }
                    break;
            }
            // The outer frame is drawn after the grid with a lighter pen so that it covers the
            // dark grid lines at the edges.
            g.DrawLine(mypen, ORIGINX, ORIGINY, 424, ORIGINY);
            g.DrawLine(mypen, ORIGINX, ORIGINY, ORIGINX, 16);
            g.DrawLine(mypen, ORIGINX, 16, 424, 16);
            g.DrawLine(mypen, 424, ORIGINY, 424, 16);

            switch (graph_type)
            {
                case GraphType.GAMMA:
                    // Labels every 4th gridline, i = 4, 8, 12, 16, which gives 0.25, 0.50, 0.75
                    // and 1.00. Each is shifted left 3.25 font sizes and up by font_size/1.25 so
                    // the text sits beside its line.
                    for (int i = 1; i < 17; i++)
                    {
                        if (i % 4 == 0)
                        {
                            str = string.Format("{0,0:F2}", i / 16.0);
                            strPoint = new PointF(ORIGINX - font_size * 3.25f, ORIGINY - 24 * i - font_size / 1.25f);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    // The x labels start at i = 0, so 0.00 is printed once at the origin. The y
                    // loop starts at 1, so no 0.00 is printed on the y axis.
                    for (int i = 0; i < 17; i++)
                    {
                        if (i % 4 == 0)
                        {
                            str = string.Format("{0,0:F2}", i / 16.0);
                            strPoint = new PointF(ORIGINX + 24 * i - font_size * 1.75f, ORIGINY);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    break;
                case GraphType.COLOR_SPACE:
                    // The axis names use a different brush from the tick labels and are placed at
                    // fixed pixel coordinates below the x axis and left of the y axis.
                    str = string.Format(" x ");
                    g.DrawString(str, drawFont, mybrush2, new PointF(223.6f, ORIGINY + font_size * 2));
                    str = string.Format(" y ");
                    g.DrawString(str, drawFont, mybrush2, new PointF(ORIGINX - font_size * 4, 201.60309f));
                    // Labels every even step, i/20, formatted with one decimal. For example, i = 2
                    // gives 0.1 and i = 18 gives 0.9. Each label sits 2 × OFFSET_CSY higher than
                    // the previous one.
                    for (int i = 1; i < 19; i++)
                    {
                        if (i % 2 == 0)
                        {
                            str = string.Format("{0,0:F1}", i / 20.0);
                            strPoint = new PointF(ORIGINX - font_size * 2.5f, ORIGINY - OFFSET_CSY * i - font_size / 1.25f);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    // The x labels use the 24 px vertical grid step and the same i/20 scale. Even
                    // i from 0 to 16 gives 0.0 to 0.8, and each label is shifted 8.4 px left to
                    // centre it on its line.
                    for (int i = 0; i < 17; i++)
                    {
                        if (i % 2 == 0)
                        {
                            str = string.Format("{0,0:F1}", i / 20.0);
                            strPoint = new PointF(ORIGINX + 24 * i - 8.4f, ORIGINY);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    break;
                case GraphType.COLOR_TEMP:
                    // The axis names are placed at fixed coordinates, slightly different from the
                    // color-space ones.
                    str = string.Format(" x ");
                    g.DrawString(str, drawFont, mybrush2, new PointF(224.32f, ORIGINY + font_size * 1.5f));
                    str = string.Format(" y ");
                    g.DrawString(str, drawFont, mybrush2, new PointF(ORIGINX - font_size * 4.5f, 200.31999f));
                    // Color-temperature labels are offsets from ct_originY, with 1/80 = 0.0125 per
                    // grid step and a label on every second step. For example, with ct_originY =
                    // 0.300 the labels read 0.325, 0.350 and so on up to 0.425 at i = 10.
                    for (int i = 1; i < 11; i++)
                    {
                        if (i % 2 == 0)
                        {
                            str = string.Format("{0,0:F3}", ct_originY + i / 80.0);
                            strPoint = new PointF(ORIGINX - font_size * 4.0f, ORIGINY - OFFSET_CT * i - font_size / 1.25f);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    // The x labels follow the same scheme from ct_originX and include i = 0, so
                    // the origin value itself is printed.
                    for (int i = 0; i < 11; i++)
                    {
                        if (i % 2 == 0)
                        {
                            str = string.Format("{0,0:F3}", ct_originX + i / 80.0);
                            strPoint = new PointF(ORIGINX + OFFSET_CT * i - font_size * 2.25f, ORIGINY);
                            g.DrawString(str, drawFont, mybrush, strPoint);
                        }
                    }
                    break;
            }

            // The grid pass's GDI objects are released here; the rest of the method only uses the
            // objects created after this point.
            mypen.Dispose();
            mypen2.Dispose();
            mybrush.Dispose();
            mybrush2.Dispose();
            drawFont.Dispose();

            Pen mypen3 = new Pen(Color.FromArgb(0, 160, 0));
            Pen mypen4 = new Pen(Color.FromArgb(64, 128, 64));
            Pen mypen5 = new Pen(Color.FromArgb(0, 160, 0));
            Pen mypen6 = new Pen(Color.FromArgb(160, 128, 128));
            SolidBrush mybrush3 = new SolidBrush(Color.FromArgb(160, 160, 96));
            Font drawFontA = new Font("Arial", dot_size);
            SolidBrush mybrush4 = new SolidBrush(Color.FromArgb(192, 160, 160));

            // Reference layer: the target gamma curve, the CIE xy boundary with the reference
            // gamut outline, or the BBR curve with nine labelled reference points. mypen3 and
            // mybrush3 are created and disposed but the gamma case uses mypen5.
            switch (graph_type)
            {
                case GraphType.GAMMA:
                    g.DrawLines(mypen5, refGamma);
                    break;
                case GraphType.COLOR_SPACE:
                    g.DrawLines(mypen3, CIEXY);
                    g.DrawLines(mypen6, refColorGamut);
                    break;
                case GraphType.COLOR_TEMP:
                    PointF point3 = new PointF();
                    g.DrawLines(mypen4, BBR);
                    string cct_name;
                    // refColorTemp is read at indexes 0 through 8, so it must hold at least nine
                    // points. The index selects the printed name, and the default label is
                    // unreachable while the loop stops at 9.
                    for (int j = 0; j < 9; j++)
                    {
                        point3 = refColorTemp[j];
                        g.FillEllipse(mybrush4, point3.X - axis_size / 2.0f, (point3.Y) + axis_size / 2.0f, axis_size, axis_size);

                        switch (j)
                        {
                            case 0: cct_name = " A "; break;
                            case 1: cct_name = " B "; break;
                            case 2: cct_name = " C "; break;
                            case 3: cct_name = "D50"; break;
                            case 4: cct_name = "D55"; break;
                            case 5: cct_name = "D65"; break;
                            case 6: cct_name = "D75"; break;
                            case 7: cct_name = "D93"; break;
                            case 8: cct_name = " E "; break;
                            default: cct_name = " - "; break;
                        }

                        // The name is offset up and left of the dot by fractions of dot_size.
                        g.DrawString(cct_name, drawFontA, mybrush4, new PointF(point3.X - dot_size * 1.0f, point3.Y - dot_size * 1.2f));
                    }
                    break;
            }

            mypen3.Dispose();
            mypen4.Dispose();
            mypen5.Dispose();
            mypen6.Dispose();
            mybrush3.Dispose();
            mybrush4.Dispose();
            drawFontA.Dispose();

            // graph_light sets the channel intensity for the six primary and secondary marker
            // colours. Brushes 12 to 19 form a gray ramp from 32 to 255 for the eight
            // color-temperature points, darkest first.
            int graph_light = 224;
            PointF[] log_point1 = new PointF[7];
            PointF[] log_point2 = new PointF[7];

            Pen mypen7 = new Pen(Color.FromArgb(236, 224, 224), 2);
            Pen mypen8 = new Pen(Color.FromArgb(96, 160, 160), 2);
            Pen mypen9 = new Pen(Color.FromArgb(224, 224, 224), 2);
            Pen mypen10 = new Pen(Color.FromArgb(160, 0, 0), 1);
            SolidBrush mybrush5 = new SolidBrush(Color.FromArgb(graph_light, 0, 0));
            SolidBrush mybrush6 = new SolidBrush(Color.FromArgb(0, graph_light, 0));
            SolidBrush mybrush7 = new SolidBrush(Color.FromArgb(0, 0, graph_light));
            SolidBrush mybrush8 = new SolidBrush(Color.FromArgb(0, graph_light, graph_light));
            SolidBrush mybrush9 = new SolidBrush(Color.FromArgb(graph_light, 0, graph_light));
            SolidBrush mybrush10 = new SolidBrush(Color.FromArgb(graph_light, graph_light, 0));
            SolidBrush mybrush11 = new SolidBrush(Color.FromArgb(graph_light, graph_light, graph_light));
            SolidBrush mybrush12 = new SolidBrush(Color.FromArgb(32, 32, 32));
            SolidBrush mybrush13 = new SolidBrush(Color.FromArgb(64, 64, 64));
            SolidBrush mybrush14 = new SolidBrush(Color.FromArgb(96, 96, 96));
            SolidBrush mybrush15 = new SolidBrush(Color.FromArgb(128, 128, 128));
            SolidBrush mybrush16 = new SolidBrush(Color.FromArgb(160, 160, 160));
            SolidBrush mybrush17 = new SolidBrush(Color.FromArgb(192, 192, 192));
            SolidBrush mybrush18 = new SolidBrush(Color.FromArgb(224, 224, 224));
            SolidBrush mybrush19 = new SolidBrush(Color.FromArgb(255, 255, 255));

            Font drawFontB = new Font("Arial", dot_size);
            SolidBrush mybrushB = new SolidBrush(Color.FromArgb(204, 204, 204));

            // Reorders the six color-space points into the order 0, 5, 1, 3, 2, 4 and repeats
            // point 0 at the end so that DrawLines closes the outline. Going by the brushes used
            // below, this traces red, yellow, green, cyan, blue, magenta and back to red.
            log_point1[0] = logCSpace_A[0];
            log_point1[1] = logCSpace_A[5];
            log_point1[2] = logCSpace_A[1];
            log_point1[3] = logCSpace_A[3];
            log_point1[4] = logCSpace_A[2];
            log_point1[5] = logCSpace_A[4];
            log_point1[6] = logCSpace_A[0];

            // The same reordering is applied to the second data set, which is only drawn when
            // swColor is set.
            log_point2[0] = logCSpace_B[0];
            log_point2[1] = logCSpace_B[5];
            log_point2[2] = logCSpace_B[1];
            log_point2[3] = logCSpace_B[3];
            log_point2[4] = logCSpace_B[2];
            log_point2[5] = logCSpace_B[4];
            log_point2[6] = logCSpace_B[0];

            switch (graph_type)
            {
                case GraphType.GAMMA:
                    // The second curve is drawn first so the first curve lies on top of it. Both
                    // are cardinal splines with tension 0.4 through the logged points.
                    if (Program.mainCtrl.swGamma)
                    {
                        g.DrawCurve(mypen8, logGamma_SP_B, 0.4f);
                    }

                    g.DrawCurve(mypen7, logGamma_SP_A, 0.4f);
                    break;
                case GraphType.COLOR_SPACE:
                    // As with gamma, the optional second outline goes underneath the first outline
                    // and its markers.
                    if (Program.mainCtrl.swColor)
                    {
                        g.DrawLines(mypen8, log_point2);
                    }

                    g.DrawLines(mypen9, log_point1);

                    g.FillEllipse(mybrush5, logCSpace_A[0].X - color_size / 2.0f, logCSpace_A[0].Y - color_size / 2.0f, color_size, color_size);
                    g.FillEllipse(mybrush6, logCSpace_A[1].X - color_size / 2.0f, logCSpace_A[1].Y - color_size / 2.0f, color_size, color_size);
                    g.FillEllipse(mybrush7, logCSpace_A[2].X - color_size / 2.0f, logCSpace_A[2].Y - color_size / 2.0f, color_size, color_size);
                    g.FillEllipse(mybrush8, logCSpace_A[3].X - color_size / 2.0f, logCSpace_A[3].Y - color_size / 2.0f, color_size, color_size);
                    g.FillEllipse(mybrush9, logCSpace_A[4].X - color_size / 2.0f, logCSpace_A[4].Y - color_size / 2.0f, color_size, color_size);
                    g.FillEllipse(mybrush10, logCSpace_A[5].X - color_size / 2.0f, logCSpace_A[5].Y - color_size / 2.0f, color_size, color_size);
                    // The white marker at logWPoint_A is drawn last so it appears above the
                    // primaries.
                    g.FillEllipse(mybrush11, logWPoint_A.X - color_size / 2.0f, logWPoint_A.Y - color_size / 2.0f, color_size, color_size);
                    break;
                case GraphType.COLOR_TEMP:
                    // Eight measured points are drawn from dark to light gray. The circle of
                    // diameter ct_range is centred on point 7, which is the one labelled 100%.
                    g.FillEllipse(mybrush12, logCTemp_A[0].X - point_size / 2.0f, logCTemp_A[0].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush13, logCTemp_A[1].X - point_size / 2.0f, logCTemp_A[1].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush14, logCTemp_A[2].X - point_size / 2.0f, logCTemp_A[2].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush15, logCTemp_A[3].X - point_size / 2.0f, logCTemp_A[3].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush16, logCTemp_A[4].X - point_size / 2.0f, logCTemp_A[4].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush17, logCTemp_A[5].X - point_size / 2.0f, logCTemp_A[5].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush18, logCTemp_A[6].X - point_size / 2.0f, logCTemp_A[6].Y - point_size / 2.0f, point_size, point_size);
                    g.FillEllipse(mybrush19, logCTemp_A[7].X - point_size / 2.0f, logCTemp_A[7].Y - point_size / 2.0f, point_size, point_size);
                    g.DrawEllipse(mypen10, logCTemp_A[7].X - ct_range / 2.0f, logCTemp_A[7].Y - ct_range / 2.0f, ct_range, ct_range);

                    // dist is the square root of |dx × dy| between point 3 (labelled 50%) and
                    // point 7. For example, dx = 20 and dy = 5 gives sqrt(100) = 10, so the 50%
                    // label is drawn. If dx or dy is zero the result is 0 and the 50% label is
                    // left out.
                    var dist = Math.Sqrt(Math.Abs((logCTemp_A[3].X - logCTemp_A[7].X) * (logCTemp_A[3].Y - logCTemp_A[7].Y)));
                    if (dist >= 10.0)
                    {
                        g.DrawString(" 50%", drawFontB, mybrushB, new PointF(logCTemp_A[3].X - point_size * 0.8f, logCTemp_A[3].Y - point_size * 1.2f));
                    }

                    g.DrawString("100%", drawFontB, mybrushB, new PointF(logCTemp_A[7].X - point_size * 0.8f, logCTemp_A[7].Y - point_size * 1.2f));
                    break;
            }

            mypen7.Dispose();
            mypen8.Dispose();
            mypen9.Dispose();

            mybrush5.Dispose();
            mybrush6.Dispose();
            mybrush7.Dispose();
            mybrush8.Dispose();
            mybrush9.Dispose();
            mybrush10.Dispose();
            mybrush11.Dispose();
            mybrush12.Dispose();
            mybrush13.Dispose();
            mybrush14.Dispose();
            mybrush15.Dispose();
            mybrush16.Dispose();
            mybrush17.Dispose();
            mybrush18.Dispose();
            mybrush19.Dispose();

            drawFontB.Dispose();
            mybrushB.Dispose();

            bool factOfCustom = false;
            string strInfo;
            string info;

            // factOfCustom is true only for the exact names Custom1 to Custom6; any other value,
            // including null, leaves it false.
            if (Program.mainCtrl.osdName.colorProfile == "Custom1")
            {
                factOfCustom = true;
            }
            else if (Program.mainCtrl.osdName.colorProfile == "Custom2")
            {
                factOfCustom = true;
            }
            else if (Program.mainCtrl.osdName.colorProfile == "Custom3")
            {
                factOfCustom = true;
            }
            else if (Program.mainCtrl.osdName.colorProfile == "Custom4")
            {
                factOfCustom = true;
            }
            else if (Program.mainCtrl.osdName.colorProfile == "Custom5")
            {
                factOfCustom = true;
            }
            else if (Program.mainCtrl.osdName.colorProfile == "Custom6")
            {
                factOfCustom = true;
            }
            else
            {
                factOfCustom = false;
            }

            Font drawFontC = new Font("Arial", 10);
            SolidBrush mybrushC = new SolidBrush(Color.FromArgb(0, 192, 192));

            // For custom profiles the gamma and color-temperature headers print " - " instead of
            // the OSD value. The color-space header always shows the profile name.
            switch (graph_type)
            {
                case GraphType.GAMMA:
                    if (!factOfCustom)
                    {
                        info = Program.mainCtrl.osdName.gamma;
                    }
                    else
                    {
                        info = " - ";
                    }
                    strInfo = " gamma :  " + info;
                    break;
                case GraphType.COLOR_SPACE:
                    info = Program.mainCtrl.osdName.colorProfile;
                    strInfo = " color profile :  " + info;
                    break;
                case GraphType.COLOR_TEMP:
                    if (!factOfCustom)
                    {
                        info = Program.mainCtrl.osdName.colorTemp;
                    }
                    else
                    {
                        info = " - ";
                    }
                    strInfo = " color temperature :  " + info;
                    break;
                default:
                    strInfo = "-";
                    break;
            }

            // The header is drawn last, just inside the top-left of the frame, so no graph layer
            // covers it.
            g.DrawString(strInfo, drawFontC, mybrushC, new PointF(42, 18));

            drawFontC.Dispose();
            mybrushC.Dispose();
        }

        /// <summary>
        /// Chooses a save routine by PJ_Type and runs it and showProgress on two background
        /// threads, which do not keep the process alive on exit. click_flag is cleared again before
        /// returning, so it only guards this handler's own run; disabling save is what stops a
        /// second save. Setting onSave changes the message totop_MouseUp shows.
        /// </summary>
        private void save_MouseUp(object sender, MouseEventArgs e)
        {
            if (click_flag == true) return;

            click_flag = true;

            progress.Visible = true;
            save.Enabled = false;
            onSave = true;

            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                // ZEUS_Z1 uses doSave_ZEUS, NX9/NX7/NX5 use doSave_LEOCI, ZH/ZM/ZL/ZP use
                // doSave_LEO3, and any other type uses doSave.
                saveThread = new Thread(new ThreadStart(doSave_ZEUS));
            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                saveThread = new Thread(new ThreadStart(doSave_LEOCI));

            }
            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                Program.mainCtrl.PJ_Type == ProjectorType.ZP)
            {
                saveThread = new Thread(new ThreadStart(doSave_LEO3));
            }
            else
            {
                saveThread = new Thread(new ThreadStart(doSave));
            }
            saveThread.IsBackground = true;
            saveThread.Start();

            progressThread = new Thread(new ThreadStart(showProgress));
            progressThread.IsBackground = true;
            progressThread.Start();
            click_flag = false;
        }

        /// <summary>
        /// The help text and icon are always set, but they only become visible when onFocusHelp is
        /// on; the same pattern is repeated in the other hover handlers.
        /// </summary>
        private void save_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn10");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void save_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /// <summary>
        /// Asks for confirmation only when swColor or swGamma is on, and picks the message by
        /// whether a save was started. On OK it stops the threads, reverses the projector changes
        /// made in resultCalib_Load, shows topMenu and closes. On Cancel it clears click_flag; on
        /// OK the flag stays set because the form is closing.
        /// </summary>
        private void totop_MouseUp(object sender, MouseEventArgs e)
        {
            if (click_flag == true) return;

            click_flag = true;

            DialogResult result;
            if (Program.mainCtrl.swColor || Program.mainCtrl.swGamma)
            {
                if (!onSave)
                {
                    result = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message1"), Program.mainCtrl.rm.GetString("str_title_message2"), MessageBoxButtons.OKCancel);
                }
                else
                {
                    result = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_message2"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OKCancel);
                }

            }
            else
            {
                result = DialogResult.OK;
            }

            if (result.CompareTo(DialogResult.OK) == 0)
            {
                if (saveThread != null)
                {
                    // The save thread is aborted while holding syncObject, so the abort waits
                    // until any other holder of that lock has left it.
                    lock (syncObject)
                    {
                        saveThread.Abort();
                    }
                }
                if (progressThread != null)
                {
                    progressThread.Abort();
                }

                bool is_ZP_ZH = Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZP;

                // ZEUS_Z1: -1 in dynamic_ctrl_status_before means Load stored nothing. Otherwise
                // the stored status is written back and the field reset to -1, so the next Load
                // captures a fresh value.
                if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
                {
                    Program.mainCtrl.resetM2BankZeus();

                    // dynamic_backup
                    if (Program.mainCtrl.dynamic_ctrl_status_before != -1)
                    {
                        Program.mainCtrl.setDynamicCtrlStatus(Program.mainCtrl.dynamic_ctrl_status_before);
                        Program.mainCtrl.dynamic_ctrl_status_before = -1;
                    }

                    Program.mainCtrl.writeCmsM2calcType(false, true);
                    Thread.Sleep(50);
                }
                else if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                    Program.mainCtrl.PJ_Type == ProjectorType.NX5)
                {
                    // BackAutoTrans runs for NX9/NX7/NX5 even when Load did not call NotAutoTrans
                    // because OkVersionKai was set.
                    Program.mainCtrl.BackAutoTrans();
                    Program.mainCtrl.writeCmsM2calcType(false, true);

                    // aperture_before に値があれば、戻す (元が自動の場合は null)
                    if (Program.mainCtrl.aperture_before != null)
                    {
                        Program.mainCtrl.adjParam.lensAperture = Program.mainCtrl.aperture_before;
                        // The stored aperture is copied into adjParam before setPctAdjParam(5) is
                        // called, and the field is then cleared so it is not restored twice.
                        Program.mainCtrl.setPctAdjParam(5);
                        Program.mainCtrl.aperture_before = null;
                    }
                    Thread.Sleep(50);
                }
                else if (is_ZP_ZH)
                {
                    // ZH/ZM/ZL/ZP: reverses Load's two calls, setDynamic_OFF(true) and
                    // NotAutoTrans.
                    Program.mainCtrl.setDynamic_OFF(false);
                    Program.mainCtrl.BackAutoTrans();
                    Thread.Sleep(50);
                }

                // topMenu is made visible before this form is hidden and closed. Close also runs
                // resultCalib_FormClosing.
                Program.topMenu.Visible = true;
                Program.topMenu.ShowInTaskbar = true;
                this.Visible = false;
                this.ShowInTaskbar = false;

                this.Close();
            }
            else
            {
                click_flag = false;
            }
        }

        private void totop_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn9");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }

        private void totop_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        }

        /**
         * @defgroup ガンマタブクリック
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void gamma_Click(object sender, EventArgs e)
        {
            // Invalidate only queues a repaint, so colorBox_Paint runs later with the new
            // graph_type.
            graph_type = GraphType.GAMMA;
            colorBox.Invalidate();
        } // End of ガンマタブクリック

        /**
         * @defgroup 色空間タブクリック
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_space_Click(object sender, EventArgs e)
        {
            // Same pattern as gamma_Click: the next paint draws the color-space graph.
            graph_type = GraphType.COLOR_SPACE;
            colorBox.Invalidate();
        } // End of 色空間タブクリック

        /**
         * @defgroup 色温度タブクリック
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_temp_Click(object sender, EventArgs e)
        {
            // Same pattern: the next paint draws the color-temperature graph and its reference
            // points.
            graph_type = GraphType.COLOR_TEMP;
            colorBox.Invalidate();
        } // End of 色温度タブクリック

        /**
         * @defgroup グラフエリアフォーカス
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void colorBox_MouseEnter(object sender, EventArgs e)
        {
            // The help text depends on which graph is showing; each graph type has its own
            // resource string.
            if (graph_type == GraphType.GAMMA)
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_focus2");
            }
            else if (graph_type == GraphType.COLOR_SPACE)
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_focus3");
            }
            else if (graph_type == GraphType.COLOR_TEMP)
            {
                warning_help.Text = Program.mainCtrl.rm.GetString("str_focus4");
            }
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
            help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        } // End of グラフエリアフォーカス

        /**
         * @defgroup グラフエリアフォーカスアウト
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void colorBox_MouseLeave(object sender, EventArgs e)
        {
            // Hiding is gated by onFocusHelp, matching the MouseEnter handler that showed them.
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        } // End of グラフエリアフォーカスアウト

        /**
         * @defgroup ガンマタブフォーカス
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void gamma_MouseEnter(object sender, EventArgs e)
        {
        } // End of ガンマタブフォーカス

        /**
         * @defgroup ガンマタブフォーカスアウト
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void gamma_MouseLeave(object sender, EventArgs e)
        {
        } // End of ガンマタブフォーカスアウト

        /**
         * @defgroup 色空間タブフォーカス
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_space_MouseEnter(object sender, EventArgs e)
        {
        } // End of 色空間タブフォーカス

        /**
         * @defgroup 色空間イブフォーカスアウト
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_space_MouseLeave(object sender, EventArgs e)
        {
        } // End of 色空間タブフォーカスアウト

        /**
         * @defgroup 色温度イブフォーカス
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_temp_MouseEnter(object sender, EventArgs e)
        {
        } // End of 色温度タブフォーカス

        /**
         * @defgroup 色温度タブフォーカスアウト
         * @ingroup ガンマ補正デー表示画面
         * @{
         */
        private void color_temp_MouseLeave(object sender, EventArgs e)
        {
            // Unlike the other tab hover handlers, which are empty, this one hides the help text
            // and icon.
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
        } // End of 色温度タブフォーカスアウト

        private void resultCalib_Load(object sender, EventArgs e)
        {
            // save starts disabled when neither swColor nor swGamma is on. In that same case
            // totop_MouseUp skips its confirmation.
            progress.Visible = false;

            if ((Program.mainCtrl.swColor == false) && (Program.mainCtrl.swGamma == false))
            {
                save.Enabled = false;
            }

            bool is_ZP_ZH = Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                            Program.mainCtrl.PJ_Type == ProjectorType.ZP;

            // 表示更新値に対して、ZEUSのダイナミック調整機能をOFFする
            if (Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1)
            {
                // The status is captured only while the sentinel is -1, so an earlier saved value
                // is never overwritten. A current status of 0 is neither changed nor stored, which
                // leaves -1 and makes totop_MouseUp skip the restore.
                if (Program.mainCtrl.dynamic_ctrl_status_before == -1)
                {
                    int currentStatus = 0;
                    Program.mainCtrl.getDynamicCtrlStatus(out currentStatus);

                    if (currentStatus != 0)
                    {
                        Program.mainCtrl.setDynamicCtrlStatus(0);
                        Program.mainCtrl.dynamic_ctrl_status_before = currentStatus;
                    }
                }
            }
            // 表示更新値に対して、歪曲率に影響を与えない様に制御する
            if (is_ZP_ZH)
            {
                // For ZH/ZM/ZL/ZP, NotAutoTrans is called before setDynamic_OFF(true);
                // totop_MouseUp calls their counterparts in the opposite order.
                Program.mainCtrl.NotAutoTrans();
                Program.mainCtrl.setDynamic_OFF(true);
            }

            if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                Program.mainCtrl.PJ_Type == ProjectorType.NX5)
            {
                // For NX9/NX7/NX5, auto transfer is only switched off when OkVersionKai is false.
                if (!Program.mainCtrl.OkVersionKai)
                {
                    Program.mainCtrl.NotAutoTrans();
                }
            }
        }

        private void resultCalib_FormClosing(object sender, FormClosingEventArgs e)
        {
                // This also runs after totop_MouseUp calls Close, so the abort calls here can
                // follow the ones made there. A thread field is null if save was never pressed.
                if (saveThread != null)
                {
                    saveThread.Abort();
                }
                if (progressThread != null)
                {
                    progressThread.Abort();
                }
                // focusForm is reset to 0. When OkNetWork is set, setToCEDIA runs before the
                // network is shut down.
                Program.mainCtrl.focusForm = 0;

                if (Program.mainCtrl.OkNetWork)
                {
                    // 待機画面強制解除(CEDIAのみ通知)
                    Program.mainCtrl.setToCEDIA();
                    // Network
                    Program.mainCtrl.shutDownNetwork();
                }
            }

        /// <summary>
        /// When disposing, this releases the form's component container if one was created, then
        /// hands off to the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
