/*
 * Works as the program's top menu. A click on icon1, icon2, icon3, icon4 or icon7 runs a chain of
 * gates through the shared Program.mainCtrl object: serial-number length, network start-up, then
 * projector queries such as model, version, receivable inputs, input status or color profile.
 * After each query, showMessage checks the resulting process_type. Only when every gate passes
 * does the handler set mainCtrl.focusForm, open the next form non-modally and hide this menu.
 * icon5 opens the settings form with no checks. Hover handlers swap the small reference images and
 * fill the shared warning_help and help_icon labels, and VisibleChanged restores that look
 * whenever the hidden menu is shown again. Closing the form saves parameters and shuts down the
 * network and the sensor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Icon_Library;
using static AppCtrl.AppControl;
using static Network_Library.CmdProc;
using Sensor_Library;
using FileIO_Library;


namespace AppCtrl
{
    public partial class TopMenu : Form
    {
        /// <summary>
        /// Set to true the first time any gated icon finds an 8-character serial number. Nothing in
        /// this class sets it back to false, so after one pass every later click skips the serial
        /// gate, whatever serial_number[current_num] holds by then.
        /// </summary>
        private bool checkSN_flag;

        //============================================================
        // Public member functions
        //============================================================
        public TopMenu()
        {
            // Creates the controls and wires every mouse, paint, load, closing and visibility
            // handler below. Those handlers all read the control fields, so the fields exist only
            // after this call.
            InitializeComponent();

            // Starts false, so the first gated click decides it from the current serial number.
            this.checkSN_flag = false;
        }


        //============================================================
        // private member functions
        //============================================================
        private bool showMessage()
        {
            // Shared gate after every projector query (model, version, input, color profile). Any
            // process_type other than DO shows one generic error box and returns false, so callers
            // must stop the sequence and restore the hand cursor themselves.
            if (Program.mainCtrl.process_type != ProcessType.DO)
            {
                // The box is modal and owned by this form, so the click handler that called
                // showMessage is blocked until OK is pressed. The returned DialogResult is not
                // inspected.
                DialogResult drst_1 = MessageBox.Show(this,
                    Program.mainCtrl.rm.GetString("str_error_1"),
                    Program.mainCtrl.rm.GetString("str_title_message1"),
                    MessageBoxButtons.OK);

                return false;
            }

            // DO is the only process_type that lets the caller go on to its next query.
            return true;
        }


        //============================================================
        // Paint function of Strings
        //============================================================
        private void soft_ver_name_Paint(object sender, PaintEventArgs e)
        {
            // Paints the version string into a PictureBox that has no image of its own, so this
            // text is the box's whole content.
            Graphics grph_1 = e.Graphics;
            grph_1.SmoothingMode = SmoothingMode.HighQuality;

            // A new brush and font are built on every repaint and disposed at the end of the
            // handler, so no GDI objects outlive one Paint call.
            SolidBrush sb_1 = new SolidBrush(Color.FromArgb(240, 240, 240));
            Font font_1 = new Font("Arial", 13.5F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            // The text is drawn 6 px in and 1 px down inside the 360×25 box. A longer resource
            // string is clipped at the box edge rather than wrapped.
            grph_1.DrawString(Properties.Resources.str_ver, font_1, sb_1, new PointF(6, 1));

            sb_1.Dispose();
            font_1.Dispose();
        }

        /// <summary>
        /// Same pattern as soft_ver_name_Paint, but for the rights line. A 7-point font keeps the
        /// text inside the box's 15 px height.
        /// </summary>
        private void rights_name_Paint(object sender, PaintEventArgs e)
        {
            Graphics grph_1 = e.Graphics;
            grph_1.SmoothingMode = SmoothingMode.HighQuality;

            SolidBrush sb_1 = new SolidBrush(Color.FromArgb(200, 200, 200));
            Font font_1 = new Font("Arial", 7.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            grph_1.DrawString(Properties.Resources.str_rights, font_1, sb_1, new PointF(6, 1));

            sb_1.Dispose();
            font_1.Dispose();
        }


        //============================================================
        // ユーザシナリオ
        //============================================================
        #region ●調整パラメータ取得
        private void icon1_MouseUp(object sender, MouseEventArgs e)
        {
            // The calibration path runs these gates in order: serial length, network, model (after
            // setToCEDIA), LCD version, receivable inputs, LEO3 input status, a dynamic-feature
            // check for ZP/ZH/ZM/ZL, and finally a signal check. Only a full pass opens SelectItem
            // with focusForm 1. First the label and hover image are shown, because the pointer is
            // still over the icon when the button is released.
            if (Program.mainCtrl.onFocusName) icon1_name.Visible = true;
            icon1_ref.BackgroundImage = Properties.Resources.icon1_b_ref;
            // The wait cursor stays on while the blocking projector queries run. Every exit path
            // below sets Cursors.Hand again, so any new early return has to do the same.
            icon1.Cursor = Cursors.WaitCursor;

            // SN確認
            string m_str_sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            // Example: "12345678" has length 8 and sets the flag; a 7- or 10-character serial
            // leaves it as it was, which is false until some earlier click succeeded.
            if (m_str_sn.Length == 8)
            {
                checkSN_flag = true;            // SN(8桁)の場合にOKに
            }

            // The warning text overwrites the hover help text in the shared warning_help label.
            // help_icon switches from the button50_a help image to button40_a.
            if (checkSN_flag == false)
            {
                // SN確認ファイルが見つからない場合
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning0");
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;

                icon1.Cursor = Cursors.Hand;
            }
            else
            {
                // 初期化(まだやっていなければ)：エラー処理は showMessage 内で

                // ネットワーク設定
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                // Check ネットワーク
                if (Program.mainCtrl.OkNetWork == false)
                {
                    //-----------------------------------
                    //　ネットワーク不調
                    //-----------------------------------
                    string m_key;
                    // Picks between two network messages: str_warning1_2 when ok_netpass is false,
                    // str_warning1 for any other network failure.
                    if (Program.mainCtrl.ok_netpass == false)
                    {
                        m_key = "str_warning1_2";
                    }
                    else
                    {
                        m_key = "str_warning1";
                    }
                    warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                    help_icon.Visible = true;

                    icon1.Cursor = Cursors.Hand;
                }
                else
                {
                    // Only the calibration path clears CheckComMode and calls setToCEDIA before
                    // asking for the model. The other icons go straight to getModelType.
                    Program.mainCtrl.CheckComMode = false;  // Check comm mode is not present !

                    //-----------------------------------
                    // Get model type
                    //-----------------------------------
                    Program.mainCtrl.setToCEDIA();
                    // showMessage sees only the process_type present when it runs, so it must
                    // follow the query it guards directly.
                    Program.mainCtrl.getModelType();
                    bool m_ok = showMessage();
                    if (m_ok == false)
                    {
                        icon1.Cursor = Cursors.Hand;
                        // This gate returns at once. Later failures in this method fall through
                        // the nested branches to the end instead, and each of them also restores
                        // the hand cursor.
                        return;
                    }
                    else
                    {
                        // Check model type
                        if (Program.mainCtrl.OkModelType == false)
                        {
                            // OkModelType false stops the chain here, before any version or input
                            // query is sent.
                            warning_help.Text = Program.mainCtrl.rm.GetString("str_warning2");
                            warning_help.Visible = true;

                            help_icon.BackgroundImage = Properties.Resources.button40_a;
                            help_icon.Visible = true;

                            icon1.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            //-----------------------------------
                            // Get LCD version
                            //-----------------------------------
                            Program.mainCtrl.getVersion();
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon1.Cursor = Cursors.Hand;
                            }
                            else
                            {
                                // Check LCD Version
                                if (Program.mainCtrl.OkVersion == false)
                                {
                                    // 更新しないとできない。
                                    if (Program.mainCtrl.OkVersion == false)
                                    {
                                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning17");
                                    }
                                    else if (Program.mainCtrl.OkVersionLEO3Kai == false) // LEO-3({かい})
                                    {
                                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning18");
                                    }
                                    else
                                    {
                                        warning_help.Text = Program.mainCtrl.rm.GetString("str_warning19");
                                    }
                                    // Whichever version message was chosen, it is shown the same
                                    // way: label visible, warning image, hand cursor.
                                    warning_help.Visible = true;

                                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                                    help_icon.Visible = true;

                                    icon1.Cursor = Cursors.Hand;
                                }
                                else
                                {
                                    //-----------------------------------
                                    // 受信可能情報
                                    //-----------------------------------
                                    Program.mainCtrl.getEnableInput();
                                    // Only process_type is checked after this query. The signal
                                    // decision further down uses source_type, not EnableInput.
                                    m_ok = showMessage();
                                    if (m_ok == false)
                                    {
                                        icon1.Cursor = Cursors.Hand;
                                    }
                                    else
                                    {
                                        //-----------------------------------
                                        // 入力ステータスの取得
                                        //-----------------------------------
                                        Program.mainCtrl.getInputType_LEO3();
                                        // icon1 reads the input status with getInputType_LEO3,
                                        // whereas icon3 and icon4 use getInputType.
                                        m_ok = showMessage();
                                        if (m_ok == false)
                                        {
                                            icon1.Cursor = Cursors.Hand;
                                        }
                                        else
                                        {
                                            // ZP is checked with checkDynamicIris, and ZH, ZM and
                                            // ZL with checkDynamicCTRL. Every other projector type
                                            // skips this step. A failed check shows a modal error
                                            // box, not the warning label, and ends the click.
                                            if (Program.mainCtrl.PJ_Type == ProjectorType.ZP)
                                            {
                                                bool m_check = Program.mainCtrl.checkDynamicIris();
                                                if (m_check == false)
                                                {
                                                    // str_error_11 is the ZP-specific message; the
                                                    // ZH/ZM/ZL branch below uses str_error_11_1 instead.
                                                    DialogResult drst_1 = MessageBox.Show(this,
                                                        Program.mainCtrl.rm.GetString("str_error_11"),
                                                        Program.mainCtrl.rm.GetString("str_title_message1"),
                                                        MessageBoxButtons.OK);

                                                    icon1.Cursor = Cursors.Hand;
                                                    return;
                                                }
                                            }
                                            else if (Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                                                     Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                                                     Program.mainCtrl.PJ_Type == ProjectorType.ZL
                                                )
                                            {
                                                bool m_check = Program.mainCtrl.checkDynamicCTRL();
                                                if (m_check == false)
                                                {
                                                    DialogResult drst_1 = MessageBox.Show(this,
                                                        Program.mainCtrl.rm.GetString("str_error_11_1"),
                                                        Program.mainCtrl.rm.GetString("str_title_message1"),
                                                        MessageBoxButtons.OK);

                                                    icon1.Cursor = Cursors.Hand;
                                                    return;
                                                }
                                            }

                                            //-----------------------------------
                                            // 入力ステータスチェック
                                            //-----------------------------------
                                            bool m_input_check = false;
                                            // Both NOSIG and _OTHER count as having no usable
                                            // signal, so the calibration screen opens only for a
                                            // recognised source type.
                                            if ((Program.mainCtrl.source_type != SourceType.NOSIG) && Program.mainCtrl.source_type != SourceType._OTHER)
                                            {
                                                // Example: source_type NOSIG or _OTHER leaves this
                                                // false and shows str_warning3. Any other source
                                                // type opens the calibration screen.
                                                m_input_check = true;
                                            }

                                            if (m_input_check == true)
                                            {
                                                //-------------------------------------
                                                // 自動トランジション：解除
                                                //-------------------------------------
                                                if (Program.mainCtrl.OkVersionKai == true)
                                                {
                                                    // Auto-transition is switched off only when
                                                    // OkVersionKai is true. Other versions reach the
                                                    // next screen without this command.
                                                    Program.mainCtrl.NotAutoTrans();
                                                }

                                                // 次の画面で使用するディレクトリの設定
                                                Program.mainCtrl.focusForm = 1;

                                                //-----------------------------------
                                                // 次の画面へ
                                                //-----------------------------------
                                                SelectItem form = new SelectItem();
                                                // The next form is non-modal, so this handler
                                                // returns at once. The menu is hidden rather than
                                                // closed, so FormClosing does not run, and
                                                // TopMenu_VisibleChanged resets the icons when the
                                                // menu is shown again. icon4 opens the same
                                                // SelectItem form with focusForm 4 instead of 1.
                                                form.ShowInTaskbar = true;
                                                form.Visible = true;
                                                Program.topMenu.ShowInTaskbar = false;
                                                Program.topMenu.Visible = false;
                                            }
                                            else
                                            {
                                                //-----------------------------------
                                                // 信号がないので発信不可
                                                //-----------------------------------
                                                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning3");
                                                // No usable signal: the warning is shown and the
                                                // menu stays open.
                                                warning_help.Visible = true;

                                                help_icon.BackgroundImage = Properties.Resources.button40_a;
                                                help_icon.Visible = true;
                                            }

                                            // Reached after both the success and the no-signal
                                            // outcomes. After success the menu is already hidden,
                                            // so the hand cursor is there when it reappears.
                                            icon1.Cursor = Cursors.Hand;

                                        }// 入力ステータスの取得

                                    } // 受信可能情報

                                }// Check LCD Version

                            }// Get LCD version

                        }// Check model type

                    }// Get model type

                }// Check ネットワーク
                
            }// 初期化(まだやっていなければ)
        }


        /// <summary>
        /// The pressed image c_ref is shown while the button is held. MouseUp swaps back to the
        /// hover image b_ref before it starts the checks.
        /// </summary>
        private void icon1_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon1_name.Visible = true;
            icon1_ref.BackgroundImage = Properties.Resources.icon1_c_ref;
        }


        /// <summary>
        /// The name and help texts are reloaded from the resource manager on every entry.
        /// Visibility depends on onFocusName and onFocusHelp, but the texts are written either way.
        /// </summary>
        private void icon1_MouseEnter(object sender, EventArgs e)
        {
            icon1_name.Text = Program.mainCtrl.rm.GetString("str_icon1");
            if (Program.mainCtrl.onFocusName) icon1_name.Visible = true;
            icon1_ref.BackgroundImage = Properties.Resources.icon1_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon1");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Both warning_help and help_icon are hidden whatever the onFocus settings, so a warning
        /// left by a failed click disappears once the pointer leaves the icon.
        /// </summary>
        private void icon1_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon1_name.Visible = false;
            icon1_ref.BackgroundImage = Properties.Resources.icon1_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Runs the enter logic again whenever the name label is hidden, for example after
        /// VisibleChanged hid it while the pointer was already over the icon and no MouseEnter
        /// fired. With onFocusName false the label never shows, so each move re-runs MouseEnter and
        /// puts the help text back over any warning text.
        /// </summary>
        private void icon1_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon1_name.Visible == false)
            {
                icon1_MouseEnter(sender, e);
            }
        }

        #endregion 

        #region ●調整データ出力
        /// <summary>
        /// The profile-creation path gates on serial, network and a model query only. OkModelType,
        /// version and input are not checked, and a DO result opens createProfile with focusForm 2.
        /// </summary>
        private void icon2_MouseUp(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon2_name.Visible = true;
            icon2_ref.BackgroundImage = Properties.Resources.icon2_b_ref;
            // Same wait-cursor rule as icon1: every exit below puts the hand cursor back.
            icon2.Cursor = Cursors.WaitCursor;

            // SN確認
            string m_str_sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            // Same 8-character serial test as icon1. Success here also unlocks the other icons
            // through the shared flag.
            if (m_str_sn.Length == 8)
            {
                checkSN_flag = true;            // SN(8桁)の場合にOKに
            }

            if (checkSN_flag == false)
            {
                // SN確認ファイルが見つからない場合
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning0");
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;

                icon2.Cursor = Cursors.Hand;
            }
            else
            {
                // 初期化(まだやっていなければ)：エラー処理は showMessage 内で
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                // Check ネットワーク
                if (Program.mainCtrl.OkNetWork == false)
                {
                    //-----------------------------------
                    //　ネットワーク不調
                    //-----------------------------------
                    string m_key;
                    // Same two-way choice of network message as in icon1_MouseUp.
                    if (Program.mainCtrl.ok_netpass == false)
                    {
                        m_key = "str_warning1_2";
                    }
                    else
                    {
                        m_key = "str_warning1";
                    }
                    warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                    help_icon.Visible = true;

                    icon2.Cursor = Cursors.Hand;
                }
                else
                {
                    if (Program.mainCtrl.OkNetWork == true)
                    {
                        //-----------------------------------
                        // 機種情報
                        //-----------------------------------
                        Program.mainCtrl.getModelType();
                        // Only process_type is checked. Any model whose query ends in DO
                        // continues, even one that icon1 would reject through OkModelType.
                        bool m_ok = showMessage();
                        if (m_ok == false)
                        {
                            icon2.Cursor = Cursors.Hand;
                            return;
                        }
                    }

                    // 次の画面で使用するディレクトリの設定
                    Program.mainCtrl.focusForm = 2;

                    // 次の画面へ
                    createProfile form = new createProfile();
                    // createProfile is shown non-modally and the menu is hidden, as in the other
                    // gated paths.
                    form.ShowInTaskbar = true;
                    form.Visible = true;

                    Program.topMenu.ShowInTaskbar = false;
                    Program.topMenu.Visible = false;

                    // Restored even on success, so the icon looks right when the menu is shown
                    // again.
                    icon2.Cursor = Cursors.Hand;
                }
            }

        }

        /// <summary>
        /// Pressed-state image for icon2, the same pattern as icon1_MouseDown.
        /// </summary>
        private void icon2_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon2_name.Visible = true;
            icon2_ref.BackgroundImage = Properties.Resources.icon2_c_ref;
        }

        /// <summary>
        /// Loads str_icon2 and str_help_icon2. Visibility follows the onFocusName and onFocusHelp
        /// settings.
        /// </summary>
        private void icon2_MouseEnter(object sender, EventArgs e)
        {
            icon2_name.Text = Program.mainCtrl.rm.GetString("str_icon2");
            if (Program.mainCtrl.onFocusName) icon2_name.Visible = true;
            icon2_ref.BackgroundImage = Properties.Resources.icon2_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon2");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Restores the a_ref image and hides the help pair, as icon1_MouseLeave does.
        /// </summary>
        private void icon2_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon2_name.Visible = false;
            icon2_ref.BackgroundImage = Properties.Resources.icon2_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Re-enters when the name label is hidden, under the same conditions as icon1_MouseMove.
        /// </summary>
        private void icon2_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon2_name.Visible == false)
            {
                icon2_MouseEnter(sender, e);
            }
        }

        #endregion

        #region ●Import/Export

        /// <summary>
        /// The import/export path gates on serial, network, model (OkModelType must be true),
        /// receivable inputs and input status, then checks the signal by projector type. A pass
        /// opens IEport with focusForm 3. OkVersion is read here only through the query; it is
        /// never tested.
        /// </summary>
        private void icon3_MouseUp(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon3_name.Visible = true;
            icon3_ref.BackgroundImage = Properties.Resources.icon3_b_ref;
            // The wait cursor is set before the queries; both the returns and the fall-through end
            // set Hand again.
            icon3.Cursor = Cursors.WaitCursor;

            // SN確認
            string m_str_sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            // Same 8-character serial test. The shared flag may already be true from another icon.
            if (m_str_sn.Length == 8)
            {
                checkSN_flag = true;            // SN(8桁)の場合にOKに
            }

            if (checkSN_flag == false)
            {
                // SN確認ファイルが見つからない場合
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning0");
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;

                icon3.Cursor = Cursors.Hand;
            }
            else
            {
                //-----------------------------------
                // 初期化(まだやっていなければ)
                //-----------------------------------
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                if (Program.mainCtrl.OkNetWork == false)
                {
                    //-----------------------------------
                    //　ネットワーク不調
                    //-----------------------------------
                    string m_key;
                    // Same two-way choice of network message as the other gated icons.
                    if (Program.mainCtrl.ok_netpass == false)
                    {
                        m_key = "str_warning1_2";
                    }
                    else
                    {
                        m_key = "str_warning1";
                    }
                    warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                    help_icon.Visible = true;

                    icon3.Cursor = Cursors.Hand;
                }
                else
                {
                    if (Program.mainCtrl.OkNetWork == true)
                    {
                        //-----------------------------------
                        // MODELCODE
                        //-----------------------------------
                        Program.mainCtrl.getModelType();
                        // This early return restores the cursor itself, because it skips the
                        // cursor reset at the end of the method.
                        bool m_ok = showMessage();
                        if (m_ok == false)
                        {
                            icon3.Cursor = Cursors.Hand;
                            return;
                        }

                        //-----------------------------------
                        // Check model type
                        //-----------------------------------
                        if (Program.mainCtrl.OkModelType == false)
                        {
                            //「7K、9Kのみ、ドットバイドット、1帯域のみ使用可能です。」
                            warning_help.Text = Program.mainCtrl.rm.GetString("str_warning2");
                            // An unsupported model leaves the warning shown and falls through to
                            // the hand-cursor reset at the end.
                            warning_help.Visible = true;

                            help_icon.BackgroundImage = Properties.Resources.button40_a;
                            help_icon.Visible = true;
                        }
                        else
                        {
                            //-----------------------------------
                            // Get 受信可能情報
                            //-----------------------------------
                            Program.mainCtrl.getVersion();
                            // getVersion and getEnableInput run back to back, and a single
                            // showMessage call follows both.
                            Program.mainCtrl.getEnableInput();
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon3.Cursor = Cursors.Hand;
                                return;
                            }

                            //-----------------------------------
                            // 入力ステータスの取得
                            //-----------------------------------
                            Program.mainCtrl.getInputType();
                            // icon3 uses getInputType here; the calibration path uses the LEO3
                            // variant.
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon3.Cursor = Cursors.Hand;
                                return;
                            }

                            bool m_check = false;

                            //-----------------------------------
                            // 入力ステータスチェック
                            //-----------------------------------
                            if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||

                                Program.mainCtrl.PJ_Type == ProjectorType.ZP
                            )
                            {
                                // For the NX and Z families only source_type counts: anything
                                // except NOSIG or _OTHER passes.
                                if ((Program.mainCtrl.source_type != SourceType.NOSIG) && Program.mainCtrl.source_type != SourceType._OTHER)
                                {
                                    m_check = true;
                                }
                            }
                            else
                            {
                                // Every other projector type, for example X500, relies on
                                // EnableInput as set by getEnableInput; false there leads to
                                // str_warning3.
                                m_check = Program.mainCtrl.EnableInput;
                            }



                            if (m_check == true)
                            {
                                //-------------------------------------
                                // 自動トランジション：解除
                                //-------------------------------------
                                if (Program.mainCtrl.OkVersionKai == true)
                                {
                                    // Auto-transition is cleared only for OkVersionKai projectors,
                                    // as in the other paths that open a screen.
                                    Program.mainCtrl.NotAutoTrans();
                                }

                                // 次の画面で使用するディレクトリの設定
                                Program.mainCtrl.focusForm = 3;

                                //-----------------------------------
                                // 次の画面へ
                                //-----------------------------------
                                IEport form = new IEport();
                                // Opens IEport non-modally and hides the menu. VisibleChanged
                                // resets the icons on return.
                                form.ShowInTaskbar = true;
                                form.Visible = true;
                                Program.topMenu.ShowInTaskbar = false;
                                Program.topMenu.Visible = false;
                            }
                            else
                            {
                                //-----------------------------------
                                // 信号がないので発信不可
                                //-----------------------------------
                                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning3");
                                // No usable input: the warning stays on the menu and nothing else
                                // is opened.
                                warning_help.Visible = true;

                                help_icon.BackgroundImage = Properties.Resources.button40_a;
                                help_icon.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        //-----------------------------------
                        //　ネットワーク不調
                        //-----------------------------------
                        string m_key;
                        if (Program.mainCtrl.ok_netpass == false)
                        {
                            m_key = "str_warning1_2";
                        }
                        else
                        {
                            m_key = "str_warning1";
                        }
                        warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        help_icon.Visible = true;
                    }

                    // This common reset covers every outcome that did not return early, including
                    // success.
                    icon3.Cursor = Cursors.Hand;

                }
            }
        }

        /// <summary>
        /// Pressed-state image for icon3.
        /// </summary>
        private void icon3_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon3_name.Visible = true;
            icon3_ref.BackgroundImage = Properties.Resources.icon3_c_ref;
        }


        /// <summary>
        /// Loads str_icon3 and str_help_icon3 into the shared labels.
        /// </summary>
        private void icon3_MouseEnter(object sender, EventArgs e)
        {
            icon3_name.Text = Program.mainCtrl.rm.GetString("str_icon3");
            if (Program.mainCtrl.onFocusName) icon3_name.Visible = true;
            icon3_ref.BackgroundImage = Properties.Resources.icon3_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon3");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Restores icon3's idle image and hides the help pair.
        /// </summary>
        private void icon3_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon3_name.Visible = false;
            icon3_ref.BackgroundImage = Properties.Resources.icon3_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Same re-entry rule as the other icons' MouseMove handlers.
        /// </summary>
        private void icon3_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon3_name.Visible == false)
            {
                icon3_MouseEnter(sender, e);
            }
        }
        #endregion

        #region ●ファイルインポート
        /// <summary>
        /// The file-import path is the strictest chain. After serial, network and model it requires
        /// OkVersion and OkPicMode, then receivable inputs and input status, and for
        /// X700/X500/X750/X550 a matching color profile, before the signal check. A pass opens
        /// SelectItem with focusForm 4.
        /// </summary>
        private void icon4_MouseUp(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon4_name.Visible = true;
            icon4_ref.BackgroundImage = Properties.Resources.icon4_b_ref;
            // The wait cursor stays on during the queries; each early return below resets it.
            icon4.Cursor = Cursors.WaitCursor;

            // SN確認
            string m_str_sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            // Same 8-character serial test as the other gated icons.
            if (m_str_sn.Length == 8)
            {
                checkSN_flag = true;            // SN(8桁)の場合にOKに
            }

            if (checkSN_flag == false)
            {
                // SN確認ファイルが見つからない場合
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning0");
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;

                icon4.Cursor = Cursors.Hand;
            }
            else
            {
                // 初期化(まだやっていなければ)：エラー処理は showMessage 内で
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                if (Program.mainCtrl.OkNetWork == false)
                {
                    //-----------------------------------
                    //　ネットワーク不調
                    //-----------------------------------
                    string m_key;
                    // Same two-way choice of network message.
                    if (Program.mainCtrl.ok_netpass == false)
                    {
                        m_key = "str_warning1_2";
                    }
                    else
                    {
                        m_key = "str_warning1";
                    }
                    warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                    help_icon.Visible = true;

                    icon4.Cursor = Cursors.Hand;
                }
                else
                {
                    //-----------------------------------
                    // 機種情報
                    //-----------------------------------
                    if (Program.mainCtrl.OkNetWork == true)
                    {
                        //-----------------------------------
                        // 機種情報
                        //-----------------------------------
                        Program.mainCtrl.getModelType();
                        // On failure, the query's error box has already been shown by showMessage,
                        // so only the cursor is left to restore.
                        bool m_ok = showMessage();
                        if (m_ok == false)
                        {
                            icon4.Cursor = Cursors.Hand;
                            return;
                        }

                        //-----------------------------------
                        // Check model type
                        //-----------------------------------
                        if (Program.mainCtrl.OkModelType == false)
                        {
                            // 「7K、9Kのみ、ドットバイドット、1帯域のみ使用可能です。」
                            warning_help.Text = Program.mainCtrl.rm.GetString("str_warning2");
                            warning_help.Visible = true;

                            help_icon.BackgroundImage = Properties.Resources.button40_a;
                            help_icon.Visible = true;
                        }
                        else
                        {
                            //-----------------------------------
                            // Get LCD version
                            //-----------------------------------
                            Program.mainCtrl.getVersion();
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon4.Cursor = Cursors.Hand;
                                return;
                            }

                            // Check LCD バージョン
                            if (Program.mainCtrl.OkVersion == false || Program.mainCtrl.OkPicMode == false)
                            {
                                // 更新しないとできない。
                                if (Program.mainCtrl.OkVersion == false)
                                {
                                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning17");
                                }
                                else if (Program.mainCtrl.OkVersionLEO3Kai == false) // LEO-3({かい})
                                {
                                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning18");
                                }
                                else
                                {
                                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning19");
                                }
                                warning_help.Visible = true;

                                help_icon.BackgroundImage = Properties.Resources.button40_a;
                                help_icon.Visible = true;

                                icon4.Cursor = Cursors.Hand;
                                // Returning here skips the shared cursor reset at the end, which
                                // is why the cursor is restored just above.
                                return;
                            }

                            //-----------------------------------
                            // 受信可能情報
                            //-----------------------------------
                            Program.mainCtrl.getEnableInput();
                            // process_type is checked right after this query and again after
                            // getInputType, so each query's failure is caught separately.
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon4.Cursor = Cursors.Hand;
                                return;
                            }

                            //-----------------------------------
                            // 入力ステータスの取得
                            //-----------------------------------
                            Program.mainCtrl.getInputType();
                            m_ok = showMessage();
                            if (m_ok == false)
                            {
                                icon4.Cursor = Cursors.Hand;
                                return;
                            }

                            bool m_check = false;

                            //-----------------------------------
                            // 設定状況が必要？
                            //-----------------------------------
                            if( Program.mainCtrl.PJ_Type == ProjectorType.X700 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.X500 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.X750 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.X550
                            ) {
                                // Only the X700, X500, X750 and X550 need a matching color
                                // profile. Every other type passes this gate with true.
                                m_check = Program.mainCtrl.checkColorProfile();
                            }
                            else {
                                m_check = true;
                            }

                            //-----------------------------------
                            // 入力ステータスチェック
                            //-----------------------------------
                            bool m_input_check = false;
                            // The same signal rule as icon3: the NX/Z families use source_type,
                            // all other types use EnableInput.
                            if (Program.mainCtrl.PJ_Type == ProjectorType.NX9 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX7 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZP
                            )
                            {
                                if ((Program.mainCtrl.source_type != SourceType.NOSIG) && Program.mainCtrl.source_type != SourceType._OTHER)
                                {
                                    m_input_check = true;
                                }
                            }
                            else
                            {
                                m_input_check = Program.mainCtrl.EnableInput;
                            }
                            //----------------------------
                            // 規定のカラープロファイルか？
                            //----------------------------
                            if (m_check == true)
                            {
                                // The profile result is checked before the signal, so with a wrong
                                // profile the str_error_12 box appears whether or not a signal is
                                // present.
                                if (m_input_check == true)
                                {
                                    //-------------------------------------
                                    // 自動トランジション：解除
                                    //-------------------------------------
                                    if (Program.mainCtrl.OkVersionKai == true)
                                    {
                                        // Auto-transition is cleared only for OkVersionKai
                                        // projectors.
                                        Program.mainCtrl.NotAutoTrans();
                                    }

                                    // 次の画面で使用するディレクトリの設定
                                    Program.mainCtrl.focusForm = 4;

                                    //-----------------------------------
                                    // 次の画面へ
                                    //-----------------------------------
                                    SelectItem form = new SelectItem();
                                    // Same SelectItem form as icon1, told apart only by focusForm
                                    // 4.
                                    form.ShowInTaskbar = true;
                                    form.Visible = true;
                                    Program.topMenu.ShowInTaskbar = false;
                                    Program.topMenu.Visible = false;
                                }
                                else
                                {
                                    //-----------------------------------
                                    // 信号がないので発信不可
                                    //-----------------------------------
                                    warning_help.Text = Program.mainCtrl.rm.GetString("str_warning3");
                                    // No usable input: shows str_warning3 and stays on the menu.
                                    warning_help.Visible = true;

                                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                                    help_icon.Visible = true;
                                }

                            }
                            else
                            {
                                //-----------------------------------
                                // 規定のカラープロファイルでないので無理
                                //-----------------------------------
                                DialogResult drst_1 = MessageBox.Show(this,
                                    Program.mainCtrl.rm.GetString("str_error_12"),
                                    Program.mainCtrl.rm.GetString("str_title_message1"),
                                    MessageBoxButtons.OK);
                            }
                        }
                    }
                    else
                    {
                        //-----------------------------------
                        //　ネットワーク不調
                        //-----------------------------------
                        string m_key;
                        if (Program.mainCtrl.ok_netpass == false)
                        {
                            m_key = "str_warning1_2";
                        }
                        else
                        {
                            m_key = "str_warning1";
                        }
                        warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        help_icon.Visible = true;
                    }

                    // Reached after success, no signal, wrong profile or an unsupported model.
                    // Restores the hand cursor for all of them.
                    icon4.Cursor = Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// Pressed-state image for icon4.
        /// </summary>
        private void icon4_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon4_name.Visible = true;
            icon4_ref.BackgroundImage = Properties.Resources.icon4_c_ref;
        }


        /// <summary>
        /// Loads str_icon4 and str_help_icon4 into the shared labels.
        /// </summary>
        private void icon4_MouseEnter(object sender, EventArgs e)
        {
            icon4_name.Text = Program.mainCtrl.rm.GetString("str_icon4");
            if (Program.mainCtrl.onFocusName) icon4_name.Visible = true;
            icon4_ref.BackgroundImage = Properties.Resources.icon4_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon4");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Restores icon4's idle image and hides the help pair.
        /// </summary>
        private void icon4_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon4_name.Visible = false;
            icon4_ref.BackgroundImage = Properties.Resources.icon4_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Same re-entry rule as the other MouseMove handlers.
        /// </summary>
        private void icon4_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon4_name.Visible == false)
            {
                icon4_MouseEnter(sender, e);
            }
        }
        #endregion

        #region ●環境設定
        /// <summary>
        /// The settings path has no serial, network or projector gate and never changes the cursor,
        /// so nothing has to be restored afterwards.
        /// </summary>
        private void icon5_MouseUp(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon5_name.Visible = true;
            icon5_ref.BackgroundImage = Properties.Resources.icon5_b_ref;

            // 次の画面で使用するディレクトリの設定
            Program.mainCtrl.focusForm = 5;

            // settingMenu is shown with focusForm 5; the menu comes back through VisibleChanged
            // like the other screens.
            settingMenu form = new settingMenu();
            form.ShowInTaskbar = true;
            form.Visible = true;
            // ShowInTaskbar recreates the window; changed after hiding, Mono shows the menu again.
            Program.topMenu.ShowInTaskbar = false;
            Program.topMenu.Visible = false;
        }

        /// <summary>
        /// Pressed-state image for icon5.
        /// </summary>
        private void icon5_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon5_name.Visible = true;
            icon5_ref.BackgroundImage = Properties.Resources.icon5_c_ref;
        }


        /// <summary>
        /// Loads str_icon5 and str_help_icon5 into the shared labels.
        /// </summary>
        private void icon5_MouseEnter(object sender, EventArgs e)
        {
            icon5_name.Text = Program.mainCtrl.rm.GetString("str_icon5");
            if (Program.mainCtrl.onFocusName) icon5_name.Visible = true;
            icon5_ref.BackgroundImage = Properties.Resources.icon5_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon5");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Restores icon5's idle image and hides the help pair.
        /// </summary>
        private void icon5_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon5_name.Visible = false;
            icon5_ref.BackgroundImage = Properties.Resources.icon5_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Same re-entry rule as the other MouseMove handlers.
        /// </summary>
        private void icon5_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon5_name.Visible == false)
            {
                icon5_MouseEnter(sender, e);
            }
        }
        #endregion

        #region ●Gamma
        /// <summary>
        /// The gamma path gates on serial, network, model (OkModelType true), a list of supported
        /// projector types and a color-profile query, then opens createGamma with focusForm 7. It
        /// sends no version or input queries.
        /// </summary>
        private void icon7_MouseUp(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon7_name.Visible = true;
            icon7_ref.BackgroundImage = Properties.Resources.icon7_b_ref;
            // The wait cursor stays on during the queries; the early returns and the shared end
            // both restore Hand.
            icon7.Cursor = Cursors.WaitCursor;

            // SN確認
            string m_str_sn = Program.mainCtrl.serial_number[Program.mainCtrl.current_num];
            // Same 8-character serial test as the other gated icons.
            if (m_str_sn.Length == 8)
            {
                checkSN_flag = true;            // SN(8桁)の場合にOKに
            }

            if (checkSN_flag == false)
            {
                // SN確認ファイルが見つからない場合
                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning0");
                help_icon.BackgroundImage = Properties.Resources.button40_a;
                help_icon.Visible = true;

                icon7.Cursor = Cursors.Hand;
            }
            else
            {
                // 初期化(まだやっていなければ)：エラー処理は showMessage 内で
                Program.mainCtrl.initNetwork(CommandMode.Cedia);

                // Check ネットワーク
                if (Program.mainCtrl.OkNetWork == false)
                {
                    //-----------------------------------
                    //　ネットワーク不調
                    //-----------------------------------
                    string m_key;
                    // Same two-way choice of network message.
                    if (Program.mainCtrl.ok_netpass == false)
                    {
                        m_key = "str_warning1_2";
                    }
                    else
                    {
                        m_key = "str_warning1";
                    }
                    warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                    help_icon.BackgroundImage = Properties.Resources.button40_a;
                    help_icon.Visible = true;

                    icon7.Cursor = Cursors.Hand;
                }
                else
                {
                    //-----------------------------------
                    // Check ネットワーク
                    //-----------------------------------
                    if (Program.mainCtrl.OkNetWork == true)
                    {
                        //-----------------------------------
                        // 機種情報
                        //-----------------------------------
                        Program.mainCtrl.getModelType();
                        // On a non-DO result the error box has already been shown; returning skips
                        // the shared cursor reset, so it is done here.
                        bool m_ok = showMessage();
                        if (m_ok == false)
                        {
                            icon7.Cursor = Cursors.Hand;
                            return;
                        }

                        //-----------------------------------
                        // Check model type
                        //-----------------------------------
                        if (Program.mainCtrl.OkModelType == true)
                        {
                            //-----------------------------------------
                            //　対象機種か？
                            //-----------------------------------------
                            bool m_check = false;

                            // Ten types qualify. X700 and X500 are not among them, although icon4
                            // accepts them, so they get str_warning2 here.
                            if (Program.mainCtrl.PJ_Type == ProjectorType.X750 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.X550 || 
                                Program.mainCtrl.PJ_Type == ProjectorType.ZEUS_Z1 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.NX9 || 
                                Program.mainCtrl.PJ_Type == ProjectorType.NX7 || 
                                Program.mainCtrl.PJ_Type == ProjectorType.NX5 ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZH ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZM ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZL ||
                                Program.mainCtrl.PJ_Type == ProjectorType.ZP
                            )
                            {
                                m_check = true;
                            }
                            else
                            {
                                m_check = false;
                            }

                            if (m_check == true)
                            {
                                //-----------------------------------
                                // カラープロファイルの取得
                                //-----------------------------------
                                Program.mainCtrl.getColorProfile();
                                // The color profile is read into mainCtrl before createGamma is
                                // constructed, and the result is checked before the menu is left.
                                m_ok = showMessage();
                                if (m_ok == false)
                                {
                                    icon7.Cursor = Cursors.Hand;
                                    return;
                                }

                                // 次の画面で使用するディレクトリの設定
                                Program.mainCtrl.focusForm = 7;

                                //-----------------------------------
                                // 次の画面へ
                                //-----------------------------------
                                createGamma form = new createGamma();
                                // Opens createGamma non-modally and hides the menu until
                                // VisibleChanged resets it.
                                form.ShowInTaskbar = true;
                                form.Visible = true;
                                Program.topMenu.ShowInTaskbar = false;
                                Program.topMenu.Visible = false;
                            }
                            else
                            {
                                // An unsupported type and a rejected model both lead to the same
                                // str_warning2 message.
                                warning_help.Text = Program.mainCtrl.rm.GetString("str_warning2");
                                warning_help.Visible = true;

                                help_icon.BackgroundImage = Properties.Resources.button40_a;
                                help_icon.Visible = true;
                            }
                        }
                        else
                        {
                            warning_help.Text = Program.mainCtrl.rm.GetString("str_warning2");
                            warning_help.Visible = true;

                            help_icon.BackgroundImage = Properties.Resources.button40_a;
                            help_icon.Visible = true;
                        }
                    }
                    else
                    {
                        //-----------------------------------
                        //　ネットワーク不調
                        //-----------------------------------
                        string m_key;
                        if (Program.mainCtrl.ok_netpass == false)
                        {
                            m_key = "str_warning1_2";
                        }
                        else
                        {
                            m_key = "str_warning1";
                        }
                        warning_help.Text = Program.mainCtrl.rm.GetString(m_key);
                        help_icon.BackgroundImage = Properties.Resources.button40_a;
                        help_icon.Visible = true;
                    }

                    // Shared cursor reset for every outcome that did not return early.
                    icon7.Cursor = Cursors.Hand;

                }   // Check ネットワーク

            }
        }

        /// <summary>
        /// Pressed-state image for icon7.
        /// </summary>
        private void icon7_MouseDown(object sender, MouseEventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon7_name.Visible = true;
            icon7_ref.BackgroundImage = Properties.Resources.icon7_c_ref;
        }


        /// <summary>
        /// Loads str_icon7 and str_help_icon7 into the shared labels.
        /// </summary>
        private void icon7_MouseEnter(object sender, EventArgs e)
        {
            icon7_name.Text = Program.mainCtrl.rm.GetString("str_icon7");
            if (Program.mainCtrl.onFocusName) icon7_name.Visible = true;
            icon7_ref.BackgroundImage = Properties.Resources.icon7_b_ref;

            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_icon7");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;

        }

        /// <summary>
        /// Restores icon7's idle image and hides the help pair.
        /// </summary>
        private void icon7_MouseLeave(object sender, EventArgs e)
        {
            if (Program.mainCtrl.onFocusName) icon7_name.Visible = false;
            icon7_ref.BackgroundImage = Properties.Resources.icon7_a_ref;

            warning_help.Visible = false;
            help_icon.Visible = false;
        }

        /// <summary>
        /// Same re-entry rule as the other MouseMove handlers.
        /// </summary>
        private void icon7_MouseMove(object sender, MouseEventArgs e)
        {
            if (icon7_name.Visible == false)
            {
                icon7_MouseEnter(sender, e);
            }
        }
        #endregion

        #region ●閉じる
        /// <summary>
        /// Closing the form raises FormClosing, which does the saving and shutdown.
        /// </summary>
        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The close switch has no name label; only the help text and its icon are shown, and only
        /// when onFocusHelp is set.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn1");
            if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;

            help_icon.BackgroundImage = Properties.Resources.button50_a;
            if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
        }


        /// <summary>
        /// Hides the help pair whatever the onFocusHelp setting.
        /// </summary>
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            warning_help.Visible = false;
            help_icon.Visible = false;
        }
        #endregion


        /// <summary>
        /// The parameters are saved first, whatever the state of the network or sensor. The close
        /// is never cancelled here.
        /// </summary>
        private void TopMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 初期化情報の保存
            Program.mainCtrl.saveInitParameter();

            // Network shutdown is called only when OkNetWork reports a working connection.
            if( Program.mainCtrl.OkNetWork == true ) {
                Program.mainCtrl.shutDownNetwork();
            }

            if (Program.mainCtrl.OkConnectSensor == true)
            {
                // 後処理
                if(Program.mainCtrl.OnSensorLED == true) {
                    // Comes before shutDownSensor, so the LED is switched off while the sensor is
                    // still connected.
                    Program.mainCtrl.setLEDStatus( false );
                }
                Program.mainCtrl.shutDownSensor();
            }
        }

        /// <summary>
        /// Does nothing; all setup happens in the constructor and in TopMenu_VisibleChanged.
        /// </summary>
        private void TopMenu_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Child screens hide this menu instead of closing it. So whenever it becomes visible
        /// again, and also at first show, every icon is put back in its idle look. Hiding the menu
        /// does nothing here.
        /// </summary>
        private void TopMenu_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Label
                if (Program.mainCtrl.onFocusName) icon1_name.Visible = false;
                // Passes ImageType.NONE to the icon control and sets the a_ref image used by the
                // designer and MouseLeave. This clears the hover or pressed look left from the
                // click that opened the other screen.
                icon1.changeImageType(Icon1.ImageType.NONE);
                icon1_ref.BackgroundImage = Properties.Resources.icon1_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;


                if (Program.mainCtrl.onFocusName) icon2_name.Visible = false;
                // Same reset for icon2: name label hidden when onFocusName is set, ImageType.NONE,
                // a_ref image.
                icon2.changeImageType(Icon2.ImageType.NONE);
                icon2_ref.BackgroundImage = Properties.Resources.icon2_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;


                if (Program.mainCtrl.onFocusName) icon3_name.Visible = false;
                // Same reset for icon3.
                icon3.changeImageType(Icon3.ImageType.NONE);
                icon3_ref.BackgroundImage = Properties.Resources.icon3_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;


                if (Program.mainCtrl.onFocusName) icon4_name.Visible = false;
                // Same reset for icon4.
                icon4.changeImageType(Icon4.ImageType.NONE);
                icon4_ref.BackgroundImage = Properties.Resources.icon4_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;


                if (Program.mainCtrl.onFocusName) icon5_name.Visible = false;
                // Same reset for icon5, which opened its screen without any gates.
                icon5.changeImageType(Icon5.ImageType.NONE);
                icon5_ref.BackgroundImage = Properties.Resources.icon5_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;

                if (Program.mainCtrl.onFocusName) icon7_name.Visible = false;
                // Same reset for icon7, the last icon on the menu.
                icon7.changeImageType(Icon7.ImageType.NONE);
                icon7_ref.BackgroundImage = Properties.Resources.icon7_a_ref;

                warning_help.Visible = false;
                help_icon.Visible = false;

            }
        }
    }
}
