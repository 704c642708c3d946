/*
 * Shows a wizard step with a diagram of screen, sensor and projector, and moves a range box along
 * it from live brightness readings. SetItem_Load puts up a projector test pattern and then starts
 * a worker thread. That thread loops on getMeasuredVal, reading Y from the shared
 * Program.mainCtrl, turning it into a position, and passing changeLocate and LED updates to the UI
 * thread through Invoke. Back, Next, the sensor error dialog and FormClosing each turn the
 * patterns and LED off, and FormClosing or showErrorMessage aborts the thread. The selected sensor
 * type decides which curves and limits apply.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace AppCtrl
{
	public class SetItem : System.Windows.Forms.Form {
		/// <summary>
		/// Null until SetItem_Load creates and starts it. FormClosing and showErrorMessage read its
		/// ThreadState to decide whether to abort it.
		/// </summary>
		private System.Threading.Thread sensorThread;

        /// <summary>
        /// Y_val is always divided by this value to get _Y, even for i1Pro. For i1Pro that _Y is
        /// then compared with 2500 instead of 1000.
        /// </summary>
        private const double MAX_VAL = 1000;//センサーの入力可能範囲(1000馴れるが最大なのに3006を入力可としている)
        private const double MAX_VAL_I1PRO = 2500;//センサーの入力可能範囲(i1Pro)

        private const double MIN_VAL = 50;
        private const double MIN_VAL_I1PRO = 5;//(i1Pro)

        /// <summary>
        /// With MIN_RANGE, this sets the band on _Y, after the division by MAX_VAL, inside which
        /// getMeasuredVal lights the LED.
        /// </summary>
        private const double MAX_RANGE = 7000;//靴箱範囲
        private const double MAX_RANGE_I1PRO = 2200;//(i1Pro)

        private const double MIN_RANGE = 750;
        private const double MIN_RANGE_I1PRO = 60;//(i1Pro)

        /// <summary>
        /// Compared with == against Y_val, so only an exact -1 counts as a failed read. Any other
        /// negative value, such as -2, takes the zero-light path.
        /// </summary>
        private const double MEASURE_ERROR = -1;//センサー正常か異常かを判別
        private const double MEASURE_TIME = 0.5;//センサーで値を測定する時間

		/// <summary>
		/// changeLocate places the moving parts at RANGE_Y, PROJECTOR_Y and PROJECTORNAME_Y, so
		/// those parts slide only horizontally.
		/// </summary>
		private const int PC_Y           = 400;
		private const int PCNAME_Y		 = 387;
		private const int LINE_Y         = 341;
		private const int SENSOR_Y       = 310;
		private const int SENSORNAME_Y   = 297;
		private const int RANGE_Y        = 270;
		private const int PROJECTOR_Y    = 265;
		private const int PROJECTORNAME_Y= 258;

		private const int PC_OFFSETX         = -30;
		private const int PCNAME_OFFSETX     = -30;//Widthが20だから
		private const int LINE_OFFSETX       = 0;
		private const int SENSOR_OFFSETX     = -10;
		private const int SENSORNAME_OFFSETX = -25;
		private const int OFFSET             = 0;
		private const int RANGE_OFFSETX      = 0;
		/// <summary>
		/// The projector image sits this far to the right of the range box. With newX=86 it lands
		/// at 366, and its label at 86+313 = 399.
		/// </summary>
		private const int PROJECTOR_OFFSETX = 280;//もとは230
		private const int PROJECTORNAME_OFFSETX = 313;//もとは258
		/// <summary>
		/// Through RANGE_X, centerLine's width works out to newX+170. Example: newX=86 gives
		/// 490-(320-86) = 256.
		/// </summary>
		private const int RANGE_X			= 320;
		private const int CENTERLINE_OFFSETX = 490;

		/// <summary>
		/// Ends of the position scale. The square-root curve maps readings into 40..390, the mirror
		/// about 215 keeps them in that range, and changeLocate clamps its output to the same
		/// bounds.
		/// </summary>
		private const double LENGTH_MAX = 390;
		private const double LENGTH_MIN = 40;

		/// <summary>
		/// Written only by the sensor thread. Each loop pass overwrites it, and the same pass reads
		/// it for both the position and the LED band.
		/// </summary>
		private double _Y = 0;

		/// <summary>
		/// Shared by Back_MouseUp and Next_MouseUp, so after either button fires once, both ignore
		/// later clicks.
		/// </summary>
		private bool click_flag = false;

		private System.Windows.Forms.PictureBox Projector;
		private System.Windows.Forms.PictureBox Screen;
		private Icon_Library.Switch Back;
		private Icon_Library.Switch Next;
		private System.Windows.Forms.PictureBox Item;
		private System.Windows.Forms.PictureBox PC;
		private System.Windows.Forms.PictureBox centerLine;
		private System.Windows.Forms.PictureBox Range;
		private System.Windows.Forms.PictureBox itemLine;
		private System.Windows.Forms.Label projector_name;
		private System.Windows.Forms.Label screen_name;
		private System.Windows.Forms.Label PC_name;
		private System.Windows.Forms.Label item_name;
		private System.Windows.Forms.PictureBox topLine;
		private System.Windows.Forms.Label Title;
		private System.Windows.Forms.Label Wizard;
		private System.Windows.Forms.Label warning_help;
		private System.Windows.Forms.PictureBox help_icon;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Program.mainCtrl and its resource manager rm are used directly, so both must exist
		/// before this form is constructed.
		/// </summary>
		public SetItem() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Title.Text = Program.mainCtrl.rm.GetString("str_title_setItem");
			Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_setItem");

			//100717214次追加
			//i1Proが選択されている場合は表示内容を変更する
			if(Program.mainCtrl.sensor_type == AppControl.SensorType.I1PRO)
			{
				// For i1Pro, the label and image of the item are changed. changeLocate and
				// getMeasuredVal also switch to the i1Pro curve and limits.
				item_name.Text = Program.mainCtrl.rm.GetString("str_icon8");
				Item.Image = AppCtrl.Properties.Resources.Spider1_a_rotate;
			}

			// Cleared here as well so both navigation buttons start enabled.
			click_flag = false;

			showRange();
		}

		/// <summary>
		/// Maps a mirrored position in the range 40..390 to the diagram's X coordinate and moves
		/// the range box, the projector and its label together. Non-i1Pro: x=0 gives 86, x=215
		/// gives 86.538*e^0.8385 = 200, x=330 gives 1.2037*330+77.037 = 474, which is clamped to
		/// 390. i1Pro: x=0 gives 81, x=250 gives 196.
		/// </summary>
		private void changeLocate(int x) {
			int newX;
            
            //100717214次追加
			//i1Proが選択されている場合の軌跡計算
			if(Program.mainCtrl.sensor_type == AppControl.SensorType.I1PRO)
			{
				// getMeasuredVal passes x in 40..390, so the LENGTH_MIN clamp is not reached here:
				// x=40 gives 105. At x=390 the upper branch gives 390.
				if( x<250 )
				{
					newX = (int)(0.6025 * x + 81.599);
					if (newX <= LENGTH_MIN) newX = (int)LENGTH_MIN;
				}
				else
				{
					newX = (int)(1.383 * x - 149.36);
					if (newX >= LENGTH_MAX) newX = (int)LENGTH_MAX;
				}
			}
			else
			{
				if( x<330 )
				{
					// x=40 gives 101 here. Every x from 330 up gives at least 474 in the linear
					// branch, so that branch always ends clamped at 390.
					newX = (int)(86.538 * Math.Exp(0.0039 * x));
					if (newX <= LENGTH_MIN) newX = (int)LENGTH_MIN;
				}
				else
				{
					newX = (int)(1.2037 * x + 77.037);
					if (newX >= LENGTH_MAX) newX = (int)LENGTH_MAX;
				}
			}
			// The range box, projector and projector label all take the same newX. Their relative
			// spacing stays fixed while the group moves.
			Point point1 = new Point(newX, RANGE_Y);
			Range.Location = point1;
			Point point2 = new Point(newX + PROJECTOR_OFFSETX, PROJECTOR_Y);
			Projector.Location = point2;
			Point point3 = new Point(newX + PROJECTORNAME_OFFSETX, PROJECTORNAME_Y);
			projector_name.Location = point3;
			// The line width follows the range box. newX=390 gives 490-(320-390) = 560.
			centerLine.Width = CENTERLINE_OFFSETX - (RANGE_X - newX);
		}

		/// <summary>
		/// Passed through Invoke as the single argument of changeLEDStatus.
		/// </summary>
		enum LEDStatus : int { ON, OFF };
		/// <summary>
		/// These delegate types wrap the methods handed to Control.Invoke. Their signatures must
		/// match changeLocate, changeLEDStatus and showErrorMessage.
		/// </summary>
		delegate void changeLocation(int x);
		delegate void displayLEDStatus(LEDStatus status);
		delegate void delegateShowErrorMessage();
		delegate void displayWarning();

		/// <summary>
		/// Runs on the UI thread for every successful reading. setLEDStatus is therefore called on
		/// each pass, even when the status has not changed.
		/// </summary>
		private void changeLEDStatus(LEDStatus status) {
			switch (status) {
				case LEDStatus.ON:
					Program.mainCtrl.setLEDStatus(true);
					break;
				case LEDStatus.OFF:
					Program.mainCtrl.setLEDStatus(false);
					break;
			}
		}

		/// <summary>
		/// The text and icon image are always updated. The controls become visible only when
		/// onFocusHelp is set.
		/// </summary>
		private void displaySensorError() {
			warning_help.Text = Program.mainCtrl.rm.GetString("str_warning5");
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
			help_icon.BackgroundImage = AppCtrl.Properties.Resources.button40_a;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
		}

		/// <summary>
		/// Hides the two controls under the same onFocusHelp condition that displaySensorError uses
		/// to show them.
		/// </summary>
		public void offDisplaySensorError() {
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
		}

		/// <summary>
		/// Runs on sensorThread and never returns by itself. It ends only when the thread is
		/// aborted in showErrorMessage or FormClosing. All UI changes go through Invoke because
		/// this is not the UI thread.
		/// </summary>
		public void getMeasuredVal() 
		{
			bool flag = true;
			delegateShowErrorMessage delegate_showErrorMessage = new delegateShowErrorMessage(showErrorMessage);
			int count = 0;

			while (flag) 
			{
				// The pause before each read and after it spaces out the sensor calls. Each
				// reading is taken over MEASURE_TIME seconds.
				Thread.Sleep(100);
				// The reading is not returned. It is read from the shared Program.mainCtrl.Y_val
				// right after this call.
				Program.mainCtrl.getValue(MEASURE_TIME, AppControl.measureType.BACK_XYZ);
				Thread.Sleep(10);
				// MEASURE_ERROR (-1) marks a failed read. It is checked before the general
				// negative case below.
				if (Program.mainCtrl.Y_val == MEASURE_ERROR)//測定が失敗した時
				{
					// When OkVersionKai is false, or the sensor is not a SpyderX model, each
					// single failed read brings up the dialog at once.
					if (Program.mainCtrl.OkVersionKai)
					{
						if (Program.mainCtrl.sensor_type == AppControl.SensorType.SPYDERX || Program.mainCtrl.sensor_type == AppControl.SensorType.SPYDERX2)
						{							
							// On SpyderX models the failures are counted across the whole loop,
							// not per run. Every 51st failure shows the message, so brief dropouts
							// do not interrupt the user.
							count++;
							if (count > 50)
							{
								count = 0;
								// Invoke blocks this thread until the dialog in showErrorMessage
								// is dismissed, so no reads happen while it is open.
								this.Invoke(delegate_showErrorMessage);
							}
						}
						else
						{
							this.Invoke(delegate_showErrorMessage);
						}
					}
					else
					{
						this.Invoke(delegate_showErrorMessage);
					}
				}
				else //測定が成功した時
				{
					// Any other negative value is treated as zero light. The diagram is moved to
					// the far end.
					if( Program.mainCtrl.Y_val < 0)//未測定時のみ？
					{
						// This writes 0 back into the shared Program.mainCtrl.Y_val, not into a
						// local copy. The LED is not updated in this branch, so it keeps its
						// previous state.
						Program.mainCtrl.Y_val = 0;
						// 390 reaches changeLocate as x=390, which ends at 390 for both curves. A
						// normal reading of 0 gives the same result: 40 mirrored to 390.
						double newLoc = LENGTH_MAX;
						try
						{
							// Invoke can throw once the form is closing and its handle is gone.
							// The empty catch lets the loop continue in that case.
							this.Invoke(new changeLocation(changeLocate), new object[] { (int)newLoc });
						}
						catch{}
					}
					else//普段の測定時
					{
						// _Y is Y_val in thousands. It is compared against max_val and the range
						// limits on that scale.
						_Y = Program.mainCtrl.Y_val/MAX_VAL;

						double newY;
						//100717214次追加
						//i1Proが選択されている場合は補正値を変更する
						double max_val = MAX_VAL;
						// A larger top value for i1Pro means a given _Y climbs the curve more
						// slowly. For example, _Y=625 gives 215 here instead of 316.
						if(Program.mainCtrl.sensor_type == AppControl.SensorType.I1PRO)
						{
							max_val = MAX_VAL_I1PRO;
						}

						// Readings above max_val are pinned to 390. After mirroring that becomes
						// 40, which changeLocate turns into 101, or 105 for i1Pro.
						if (_Y <= max_val) 
						{
							// A square-root curve spreads out low readings. Example with max_val
							// 1000: _Y=250 gives 350*sqrt(0.25)+40 = 215.
							newY = (LENGTH_MAX-LENGTH_MIN)*Math.Pow(_Y/max_val,0.5) + LENGTH_MIN;
						}
						else
						{
							newY = LENGTH_MAX;
						}

						double x = 215;
						// Mirrors newY about 215 so that brighter readings give smaller positions:
						// 40 becomes 390, 390 becomes 40, and 215 stays 215.
						newY = (2 * x) - newY;

						try
						{
							// Invoke waits until changeLocate has run on the UI thread. The move
							// therefore finishes before the LED status is worked out and sent.
							this.Invoke(new changeLocation(changeLocate), new object[] { (int)newY });
						}
						catch{}
                      
						LEDStatus ledstatus;

						//100717215次追加
						//i1Proが選択されている場合の計算
						double max_range = MAX_RANGE;
						double min_range = MIN_RANGE;
						if(Program.mainCtrl.sensor_type == AppControl.SensorType.I1PRO)
						{
							max_range = MAX_RANGE_I1PRO;
							min_range = MIN_RANGE_I1PRO;
						}

						// The LED is lit only while _Y is inside the acceptable band: 750..7000,
						// or 60..2200 for i1Pro. Both ends are inclusive.
						if (_Y >= min_range && _Y <= max_range) 
						{
							ledstatus = LEDStatus.ON;
						}
						else
						{
							ledstatus = LEDStatus.OFF;
						}

						try
						{
							// A failure here is swallowed like the other Invoke calls, so the loop
							// goes on to the next reading.
							this.Invoke(new displayLEDStatus(changeLEDStatus), new object[] { ledstatus });
						}
						catch{}
					}
				}
			}
		}

		private void showRange() 
		{
			// Invalidate makes Range_Paint draw the orange frame inside the range box.
			Range.Invalidate();
		}

		private void Range_Paint(object sender, PaintEventArgs e) 
		{
			// Draws a 110x110 square at (1,1) inside the 115x120 box. The 2-pixel pen keeps the
			// frame within the control's edges.
			Graphics g = e.Graphics;
			// The pen is disposed after drawing because Paint runs on every repaint.
			Pen pen = new Pen(Color.FromArgb(240,154,0),2);
			g.DrawRectangle(pen,1,1,110,110);
			pen.Dispose();
		}

		private void showErrorMessage() 
		{
			// Runs on the UI thread through Invoke from getMeasuredVal.
			bool SpyderX = false;
			// The sensor type is saved before shutDownSensor. Retry restores it so initSensor
			// reopens the same kind of sensor.
			AppControl.SensorType originalType = Program.mainCtrl.sensor_type;

			SpyderX = (Program.mainCtrl.sensor_type == AppControl.SensorType.SPYDERX || Program.mainCtrl.sensor_type == AppControl.SensorType.SPYDERX2);

			// The sensor is shut down before the dialog opens. Both Retry and Cancel therefore
			// start from a closed sensor.
			Program.mainCtrl.shutDownSensor();

			string str ;

			if (Program.mainCtrl.OkVersionKai)
			{
				if (SpyderX)
				{
					str = Program.mainCtrl.rm.GetString("str_error_2_3");
				}
				else
				{
					str = Program.mainCtrl.rm.GetString("str_error_2_1");
				}
			}
			else 
			{
				str = Program.mainCtrl.rm.GetString("str_error_2_1");
			}


			// A modal box owned by this form, shown on the UI thread. The sensor thread stays
			// blocked in Invoke until the user answers.
			DialogResult result = MessageBox.Show(this, str,
				Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.RetryCancel);
			if (result == DialogResult.Retry) 
			{
				Program.mainCtrl.sensor_type = originalType;
				Program.mainCtrl.initSensor();

				// If reconnecting fails, str_error_4 is shown and control falls through to the
				// same teardown as Cancel.
				if(Program.mainCtrl.OkConnectSensor == false)
				{
					DialogResult result2 = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_4"), Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
				}
				else
				{
					// After a successful reconnect the form stays open and the measuring loop
					// resumes after Invoke returns.
					return;
				}
			}
			else 
			{
				DialogResult result2 = MessageBox.Show(this, Program.mainCtrl.rm.GetString("str_error_3"),
					Program.mainCtrl.rm.GetString("str_title_message1"), MessageBoxButtons.OK);
			}

			//プロジェクタ(Testpattern)を消す.
			Program.mainCtrl.setDynamic_OFF(false);
			// Here BackAutoTrans runs for these types regardless of OkVersionKai. Back_MouseUp
			// calls it only for NX9, NX7 and NX5, and only when OkVersionKai is false.
			if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 || 
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 || 
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5 ||
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH ||
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM ||
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL ||
				Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
			{
				Program.mainCtrl.BackAutoTrans();
			}
			Program.mainCtrl.setTestPattern(0);

			//150618214
			if (Program.mainCtrl.OnSAXPattern)
			{
				Program.mainCtrl.setSaxPattern_leo3(0,false);
			}

			//150630214
			//測定LEDがONだったらLEDを消す
			if(Program.mainCtrl.OnSensorLED) Program.mainCtrl.setLEDStatus(false);

			//計測スレッドが生きていような処理……
			if ((sensorThread.ThreadState != System.Threading.ThreadState.Stopped)
				&& (sensorThread.ThreadState != System.Threading.ThreadState.Unstarted))
			{
				// Aborting from within this method also ends the thread's blocked Invoke call.
				// Stopped and Unstarted threads are skipped because Abort has nothing to do for
				// them.
				sensorThread.Abort();
			}
			//起動状態のフラグを取り消す。
			Program.mainCtrl.focusForm = 0;

			Program.topMenu.Visible = true;
			Program.topMenu.ShowInTaskbar = true;

			this.Visible = false;
			ShowInTaskbar = false;
			// Close raises FormClosing, which repeats the pattern and LED clean-up.
			Close();
		}

		/// <summary>
		/// Turns the dynamic setting off and then opens SelectItem. The new form is made visible
		/// before this one closes.
		/// </summary>
		private void Back_MouseUp(object sender, MouseEventArgs e) {
			// click_flag ignores a second MouseUp, so only one next or previous form is created.
			// It is never cleared because the form closes.
			if (click_flag) return;
			click_flag = true;

			//プロジェクタ(Testpattern)を消す.
			Program.mainCtrl.setDynamic_OFF(false);
			if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5)
			{
				// On NX models BackAutoTrans is skipped when OkVersionKai is true.
				if (Program.mainCtrl.OkVersionKai == false) 
				{
					Program.mainCtrl.BackAutoTrans();
				}
			}

			// The SAX pattern is cleared here only when EnableInput is false. Next_MouseUp clears
			// it by OnSAXPattern instead.
			if (Program.mainCtrl.EnableInput == false)
			{
				Program.mainCtrl.setSaxPattern_leo3(0,false);
			}

			SelectItem selectItem = new SelectItem();
			selectItem.ShowInTaskbar = true;
			selectItem.Visible = true;
			this.Visible = false;
			ShowInTaskbar = false;
			Close();
		}

		/// <summary>
		/// Sets the help text every time. The button50_a icon shown here differs from the
		/// button40_a icon used for the sensor error.
		/// </summary>
		private void Back_MouseEnter(object sender, EventArgs e) {
			warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn3");
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
			help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
		}

		private void Back_MouseLeave(object sender, EventArgs e) {
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
		}

		/// <summary>
		/// Unlike Back_MouseUp, this leaves setDynamic_OFF and BackAutoTrans alone, so the dynamic
		/// setting stays off for the next step.
		/// </summary>
		private void Next_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			if (click_flag) return;

			click_flag = true;

			// The pattern goes off before setTarget starts its first load, so the two never talk
			// to the projector at once; FormClosing then finds it off.
			if (Program.mainCtrl.OnReonInternalPattern) {
				//プロジェクタ(Testpattern)を消す.
				Program.mainCtrl.setTestPattern(0);
			}
			if (Program.mainCtrl.OnSAXPattern) {
				//プロジェクタ(Testpattern)を消す.
				Program.mainCtrl.setSaxPattern_leo3(0,false);
			}
			// The local variable has the same name as the setTarget form type it holds.
			setTarget setTarget = new setTarget();
			setTarget.ShowInTaskbar = true;
			setTarget.Visible = true;
			this.Visible = false;
			ShowInTaskbar = false;
			Close();
		}

		/// <summary>
		/// Shares warning_help and help_icon with the Back hover and the sensor error, so the last
		/// writer decides the text shown.
		/// </summary>
		private void Next_MouseEnter(object sender, EventArgs e) {
			warning_help.Text = Program.mainCtrl.rm.GetString("str_help_btn4");
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = true;
			help_icon.BackgroundImage = AppCtrl.Properties.Resources.button50_a;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = true;
		}

		private void Next_MouseLeave(object sender, EventArgs e) {
			if (Program.mainCtrl.onFocusHelp) warning_help.Visible = false;
			if (Program.mainCtrl.onFocusHelp) help_icon.Visible = false;
		}

		/// <summary>
		/// Runs on every close path, including after showErrorMessage and the navigation buttons.
		/// It assumes SetItem_Load has already created sensorThread.
		/// </summary>
		private void SetItem_FormClosing(object sender, FormClosingEventArgs e) 
		{
			// Each step checks the live mainCtrl flags, so a pattern or LED already turned off by
			// the caller is not switched off again.
			if (Program.mainCtrl.OnReonInternalPattern)
			{
				//プロジェクタ(Testpattern)を消す.
				Program.mainCtrl.setTestPattern(0);
			}

			//150618214
			if (Program.mainCtrl.OnSAXPattern)
			{
				//プロジェクタ(Testpattern)を消す.
				Program.mainCtrl.setSaxPattern_leo3(0,false);
			}

			//150630214
			//測定LEDがONだったらLEDを消す
			if(Program.mainCtrl.OnSensorLED) Program.mainCtrl.setLEDStatus(false);

			//計測スレッドが生きていような処理……
			if ((sensorThread.ThreadState != System.Threading.ThreadState.Stopped)
				&& (sensorThread.ThreadState != System.Threading.ThreadState.Unstarted))
			{
				sensorThread.Abort();
			}
		}

		/// <summary>
		/// The test pattern is set up before the sensor thread starts, so the first readings are
		/// taken with the pattern showing.
		/// </summary>
		private void SetItem_Load(object sender, System.EventArgs e) 
		{
			//プロジェクタ(Testpattern)を出す.
			Program.mainCtrl.setDynamic_OFF(true);
			// X75 gets pattern 5 without the test-pattern-off handling. Any PJ_Type not listed in
			// either branch gets no test pattern, only setDynamic_OFF(true).
			if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X75)
			{
				Program.mainCtrl.setTestPattern(5);
			}
			else if (Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X700 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X500 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X750 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.X550 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZEUS_Z1 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX9 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX7 
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.NX5
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZH
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZM
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZL
				|| Program.mainCtrl.PJ_Type == AppControl.ProjectorType.ZP)
			{
				Program.mainCtrl.getTestpatternOff();
				// The 3.5 s wait follows only an actual switch of the test-pattern-off setting. It
				// happens before pattern 8 is requested, and it blocks the UI thread during Load.
				if (Program.mainCtrl.Testpattern_Off == false) 
				{
					Program.mainCtrl.setTestpatternOff();
					// Load runs before the form first appears, so this 3.5 s sleep delays the
					// form's first display.
					Thread.Sleep(3500);
				}
				Program.mainCtrl.setTestPattern(8);
			}

			// Started last. FormClosing and showErrorMessage check its state to decide whether to
			// abort it.
			sensorThread = new Thread(new ThreadStart(getMeasuredVal));
			// IsBackground is left at its default of false. This loop keeps the process alive
			// until FormClosing or showErrorMessage aborts it.
			sensorThread.Start();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only the designer container is disposed here. sensorThread is not touched by
			// Dispose.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppCtrl.SetItem));
            this.Projector = new System.Windows.Forms.PictureBox();
            this.Screen = new System.Windows.Forms.PictureBox();
            this.Item = new System.Windows.Forms.PictureBox();
            this.PC = new System.Windows.Forms.PictureBox();
            this.centerLine = new System.Windows.Forms.PictureBox();
            this.Range = new System.Windows.Forms.PictureBox();
            this.itemLine = new System.Windows.Forms.PictureBox();
            this.projector_name = new System.Windows.Forms.Label();
            this.screen_name = new System.Windows.Forms.Label();
            this.PC_name = new System.Windows.Forms.Label();
            this.item_name = new System.Windows.Forms.Label();
            this.topLine = new System.Windows.Forms.PictureBox();
            this.Title = new System.Windows.Forms.Label();
            this.Wizard = new System.Windows.Forms.Label();
            this.warning_help = new System.Windows.Forms.Label();
            this.help_icon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Next = new Icon_Library.Switch();
            this.Back = new Icon_Library.Switch();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Projector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Screen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Range)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Projector
            // 
            this.Projector.BackColor = System.Drawing.Color.Transparent;
            this.Projector.BackgroundImage = global::AppCtrl.Properties.Resources.projector_a;
            this.Projector.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Projector.Location = new System.Drawing.Point(600, 265);
            this.Projector.Name = "Projector";
            this.Projector.Size = new System.Drawing.Size(120, 120);
            this.Projector.TabIndex = 0;
            this.Projector.TabStop = false;
            // 
            // Screen
            // 
            this.Screen.BackColor = System.Drawing.Color.Transparent;
            this.Screen.BackgroundImage = global::AppCtrl.Properties.Resources.screen_a;
            this.Screen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Screen.Location = new System.Drawing.Point(253, 175);
            this.Screen.Name = "Screen";
            this.Screen.Size = new System.Drawing.Size(7, 300);
            this.Screen.TabIndex = 1;
            this.Screen.TabStop = false;
            // 
            // Item
            // 
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Item.Image = global::AppCtrl.Properties.Resources.Spider1_a_rotate;
            this.Item.Location = new System.Drawing.Point(278, 339);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(29, 30);
            this.Item.TabIndex = 4;
            this.Item.TabStop = false;
            // 
            // PC
            // 
            this.PC.BackColor = System.Drawing.Color.Transparent;
            this.PC.BackgroundImage = global::AppCtrl.Properties.Resources.PC_a;
            this.PC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PC.Location = new System.Drawing.Point(267, 450);
            this.PC.Name = "PC";
            this.PC.Size = new System.Drawing.Size(60, 60);
            this.PC.TabIndex = 5;
            this.PC.TabStop = false;
            // 
            // centerLine
            // 
            this.centerLine.BackColor = System.Drawing.Color.Gray;
            this.centerLine.Location = new System.Drawing.Point(110, 325);
            this.centerLine.Name = "centerLine";
            this.centerLine.Size = new System.Drawing.Size(490, 2);
            this.centerLine.TabIndex = 6;
            this.centerLine.TabStop = false;
            // 
            // Range
            // 
            this.Range.BackColor = System.Drawing.Color.Transparent;
            this.Range.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Range.Location = new System.Drawing.Point(321, 270);
            this.Range.Name = "Range";
            this.Range.Size = new System.Drawing.Size(115, 120);
            this.Range.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Range.TabIndex = 7;
            this.Range.TabStop = false;
            this.Range.Paint += new System.Windows.Forms.PaintEventHandler(this.Range_Paint);
            // 
            // itemLine
            // 
            this.itemLine.BackColor = System.Drawing.Color.Gray;
            this.itemLine.Location = new System.Drawing.Point(294, 365);
            this.itemLine.Name = "itemLine";
            this.itemLine.Size = new System.Drawing.Size(3, 85);
            this.itemLine.TabIndex = 8;
            this.itemLine.TabStop = false;
            // 
            // projector_name
            // 
            this.projector_name.AutoSize = true;
            this.projector_name.BackColor = System.Drawing.Color.Transparent;
            this.projector_name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.projector_name.ForeColor = System.Drawing.Color.Gainsboro;
            this.projector_name.Location = new System.Drawing.Point(633, 258);
            this.projector_name.Name = "projector_name";
            this.projector_name.Size = new System.Drawing.Size(60, 12);
            this.projector_name.TabIndex = 9;
            this.projector_name.Text = "Projector";
            // 
            // screen_name
            // 
            this.screen_name.AutoSize = true;
            this.screen_name.BackColor = System.Drawing.Color.Transparent;
            this.screen_name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.screen_name.ForeColor = System.Drawing.Color.Gainsboro;
            this.screen_name.Location = new System.Drawing.Point(266, 177);
            this.screen_name.Name = "screen_name";
            this.screen_name.Size = new System.Drawing.Size(46, 12);
            this.screen_name.TabIndex = 10;
            this.screen_name.Text = "Screen";
            // 
            // PC_name
            // 
            this.PC_name.AutoSize = true;
            this.PC_name.BackColor = System.Drawing.Color.Transparent;
            this.PC_name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PC_name.ForeColor = System.Drawing.Color.Gainsboro;
            this.PC_name.Location = new System.Drawing.Point(267, 437);
            this.PC_name.Name = "PC_name";
            this.PC_name.Size = new System.Drawing.Size(22, 12);
            this.PC_name.TabIndex = 11;
            this.PC_name.Text = "PC";
            // 
            // item_name
            // 
            this.item_name.AutoSize = true;
            this.item_name.BackColor = System.Drawing.Color.Transparent;
            this.item_name.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.item_name.ForeColor = System.Drawing.Color.Gainsboro;
            this.item_name.Location = new System.Drawing.Point(305, 367);
            this.item_name.Name = "item_name";
            this.item_name.Size = new System.Drawing.Size(46, 12);
            this.item_name.TabIndex = 12;
            this.item_name.Text = "Spyder";
            // 
            // topLine
            // 
            this.topLine.BackColor = System.Drawing.Color.LightGray;
            this.topLine.Location = new System.Drawing.Point(0, 60);
            this.topLine.Name = "topLine";
            this.topLine.Size = new System.Drawing.Size(800, 1);
            this.topLine.TabIndex = 13;
            this.topLine.TabStop = false;
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.BackColor = System.Drawing.Color.Transparent;
            this.Title.Font = new System.Drawing.Font("Arial", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Title.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.Title.Location = new System.Drawing.Point(15, 20);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(59, 26);
            this.Title.TabIndex = 14;
            this.Title.Text = "Title";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Wizard
            // 
            this.Wizard.AutoSize = true;
            this.Wizard.BackColor = System.Drawing.Color.Transparent;
            this.Wizard.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Wizard.ForeColor = System.Drawing.Color.Gainsboro;
            this.Wizard.Location = new System.Drawing.Point(20, 70);
            this.Wizard.Name = "Wizard";
            this.Wizard.Size = new System.Drawing.Size(41, 14);
            this.Wizard.TabIndex = 16;
            this.Wizard.Text = "Wizard";
            // 
            // warning_help
            // 
            this.warning_help.AutoSize = true;
            this.warning_help.BackColor = System.Drawing.Color.Transparent;
            this.warning_help.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.warning_help.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.warning_help.Location = new System.Drawing.Point(185, 551);
            this.warning_help.Name = "warning_help";
            this.warning_help.Size = new System.Drawing.Size(83, 14);
            this.warning_help.TabIndex = 24;
            this.warning_help.Text = "help & warning";
            this.warning_help.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.warning_help.Visible = false;
            // 
            // help_icon
            // 
            this.help_icon.BackColor = System.Drawing.Color.Transparent;
            this.help_icon.BackgroundImage = global::AppCtrl.Properties.Resources.button40_a;
            this.help_icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.help_icon.Location = new System.Drawing.Point(147, 544);
            this.help_icon.Name = "help_icon";
            this.help_icon.Size = new System.Drawing.Size(30, 30);
            this.help_icon.TabIndex = 26;
            this.help_icon.TabStop = false;
            this.help_icon.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(259, 210);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 15);
            this.label1.TabIndex = 27;
            this.label1.Text = "30cm / 12in";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(254, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 48);
            this.label2.TabIndex = 28;
            this.label2.Text = "↔";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(259, 314);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(7, 25);
            this.label3.TabIndex = 29;
            // 
            // Next
            // 
            this.Next.BackColor = System.Drawing.Color.Transparent;
            this.Next.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Next.BackgroundImage")));
            this.Next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Next.Language = 0;
            this.Next.Location = new System.Drawing.Point(711, 540);
            this.Next.Name = "Next";
            this.Next.Size = new System.Drawing.Size(57, 35);
            this.Next.SwitchType = 1;
            this.Next.TabIndex = 3;
            this.Next.MouseEnter += new System.EventHandler(this.Next_MouseEnter);
            this.Next.MouseLeave += new System.EventHandler(this.Next_MouseLeave);
            this.Next.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Next_MouseUp);
            // 
            // Back
            // 
            this.Back.BackColor = System.Drawing.Color.Transparent;
            this.Back.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Back.BackgroundImage")));
            this.Back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Back.Language = 0;
            this.Back.Location = new System.Drawing.Point(32, 540);
            this.Back.Name = "Back";
            this.Back.Size = new System.Drawing.Size(57, 35);
            this.Back.SwitchType = 2;
            this.Back.TabIndex = 2;
            this.Back.MouseEnter += new System.EventHandler(this.Back_MouseEnter);
            this.Back.MouseLeave += new System.EventHandler(this.Back_MouseLeave);
            this.Back.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Back_MouseUp);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Gray;
            this.pictureBox1.Location = new System.Drawing.Point(296, 230);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(1, 120);
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // SetItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.Item);
            this.Controls.Add(this.item_name);
            this.Controls.Add(this.Screen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.itemLine);
            this.Controls.Add(this.centerLine);
            this.Controls.Add(this.Range);
            this.Controls.Add(this.PC_name);
            this.Controls.Add(this.PC);
            this.Controls.Add(this.projector_name);
            this.Controls.Add(this.Projector);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.help_icon);
            this.Controls.Add(this.warning_help);
            this.Controls.Add(this.Wizard);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.topLine);
            this.Controls.Add(this.screen_name);
            this.Controls.Add(this.Next);
            this.Controls.Add(this.Back);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SetItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Projector Calibration Software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetItem_FormClosing);
            this.Load += new System.EventHandler(this.SetItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Projector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Screen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Range)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.help_icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
