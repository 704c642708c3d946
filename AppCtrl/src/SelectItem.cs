/*
 * A form that lets the user pick one of five sensors from a row of icons with labels. selected is
 * the one shared index: showChoice paints from it, and clicks and hovers change it or override it.
 * Next writes the matching SENSOR entry to Program.mainCtrl.sensor_type and calls initSensor
 * before it opens the next form. Back shows Program.topMenu again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppCtrl
{
	/// <summary>
	/// The sensor-choice step. TopMenu opens it with focusForm 1 (calibration) or 4 (environment
	/// light), and SetItem's Back returns to it. Next opens the chosen sensor with initSensor and
	/// goes on to SetItem or envResult; a sensor that did not open is handled there.
	/// </summary>
	public class SelectItem : System.Windows.Forms.Form {
		// One choice for each sensor type that initSensor opens.
		private static readonly AppControl.SensorType[] SENSOR = {
			AppControl.SensorType.SPYDER4,
			AppControl.SensorType.SPYDER5,
			AppControl.SensorType.SPYDERX,
			AppControl.SensorType.SPYDERX2,
			AppControl.SensorType.I1PRO
		};

		/// <summary>
		/// Icon i sits at x = 130 + i*120, so icon 4 spans 610-690 within the 800-wide form. Its
		/// label starts 10 pixels further left and is 100 pixels wide.
		/// </summary>
		private const int CHOICE_X      = 130;
		private const int CHOICE_Y      = 240;
		private const int CHOICE_PITCH  = 120;
		private const int CHOICE_SIZE   = 80;

		// [choice][0: normal, 1: mouse over, 2: selected]
		private Image[][] images;
		/// <summary>
		/// choice, choice_name, images and SENSOR share one index, and each control's Tag holds
		/// that index.
		/// </summary>
		private PictureBox[] choice;
		private Label[] choice_name;
		private int selected;

		/// <summary>
		/// The first Back or Next sets this and nothing clears it, so further clicks while the form
		/// closes do nothing.
		/// </summary>
		private bool click_flag = false;

		private Icon_Library.Switch Back;
		private Icon_Library.Switch Next;
		private System.Windows.Forms.PictureBox topLine;
		private System.Windows.Forms.Label Title;
		private System.Windows.Forms.Label Wizard;

		public SelectItem() {
			// Rows must follow SENSOR's order. Columns are normal, hover and selected.
			images = new Image[][] {
				new Image[] { Properties.Resources.spyder5_a_ref_01, Properties.Resources.spyder5_b_ref_01, Properties.Resources.spyder5_c_ref_01 },
				new Image[] { Properties.Resources.spyder5_a_ref_01, Properties.Resources.spyder5_b_ref_01, Properties.Resources.spyder5_c_ref_01 },
				new Image[] { Properties.Resources.SpyderX_icon_gray_80x80_mirror, Properties.Resources.SpyderX_icon_orange_75x75_mirror, Properties.Resources.SpyderX_icon_orange_80x80_mirror },
				new Image[] { Properties.Resources.SpyderX_icon_gray_80x80_mirror, Properties.Resources.SpyderX_icon_orange_75x75_mirror, Properties.Resources.SpyderX_icon_orange_80x80_mirror },
				new Image[] { Properties.Resources.i1pro2_a_ref_01, Properties.Resources.i1pro2_b_ref_01, Properties.Resources.i1pro2_c_ref_01 }
			};

			// This creates the labels, so their texts can only be set after it.
			InitializeComponent();

			Title.Text = Program.mainCtrl.rm.GetString("str_title_selectItem");
			Wizard.Text = Program.mainCtrl.rm.GetString("str_wizard_selectItem");
			choice_name[4].Text = Program.mainCtrl.rm.GetString("str_icon8");

			// The sensor chosen last time stays chosen; otherwise the first one.
			selected = Math.Max(0, Array.IndexOf(SENSOR, Program.mainCtrl.sensor_type));
			// Needed because InitializeComponent leaves the icons without images.
			showChoice();
		}

		private void showChoice() {
			for (int i = 0; i < choice.Length; i++) {
				choice[i].BackgroundImage = images[i][(i == selected) ? 2 : 0];
				choice_name[i].ForeColor = (i == selected) ? Color.White : Color.Gray;
			}
		}

		private void choice_MouseEnter(object sender, EventArgs e) {
			int i = (int)((Control)sender).Tag;
			// The selected icon keeps its selected image while hovered.
			if (i != selected) choice[i].BackgroundImage = images[i][1];
		}

		private void choice_MouseLeave(object sender, EventArgs e) {
			showChoice();
		}

		private void choice_MouseUp(object sender, MouseEventArgs e) {
			// The labels share this handler and carry the same Tag, so clicking a name also
			// selects it.
			selected = (int)((Control)sender).Tag;
			showChoice();
		}

		private void Back_MouseUp(object sender, MouseEventArgs e) {
			if (click_flag) return;
			click_flag = true;

			// TopMenu stopped the automatic transition before opening this form.
			if (Program.mainCtrl.OkVersionKai)
			{
				Program.mainCtrl.BackAutoTrans();
			}
			Program.mainCtrl.focusForm = (int)AppControl.FOCUS_FORM.TOPFORM;
			Program.topMenu.Visible = true;
			Program.topMenu.ShowInTaskbar = true;
			this.Visible = false;
			ShowInTaskbar = false;
			Close();
		}

		private void Next_MouseUp(object sender, MouseEventArgs e) {
			if (click_flag) return;
			click_flag = true;

			// The sensor type is set before initSensor, which opens the sensor named by
			// sensor_type. A later SelectItem preselects the same type.
			Program.mainCtrl.sensor_type = SENSOR[selected];
			Program.mainCtrl.initSensor();

			Form next;
			if (Program.mainCtrl.focusForm == 4)
			{
				next = new envResult();
			}
			else
			{
				next = new SetItem();
			}
			// The next form is shown before this one hides, so a window is always visible.
			next.ShowInTaskbar = true;
			next.Visible = true;
			this.Visible = false;
			ShowInTaskbar = false;
			Close();
		}

		/// <summary>
		/// The controls are built in a loop over SENSOR. The name array needs at least as many
		/// entries as SENSOR.
		/// </summary>
		private void InitializeComponent()
		{
			string[] name = { "Spyder4", "Spyder5", "SpyderX", "SpyderX2", "i1Pro" };
			this.choice = new PictureBox[SENSOR.Length];
			this.choice_name = new Label[SENSOR.Length];
			this.topLine = new System.Windows.Forms.PictureBox();
			this.Title = new System.Windows.Forms.Label();
			this.Wizard = new System.Windows.Forms.Label();
			this.Next = new Icon_Library.Switch();
			this.Back = new Icon_Library.Switch();
			this.SuspendLayout();
			// 
			// choice, choice_name
			// 
			for (int i = 0; i < SENSOR.Length; i++)
			{
				this.choice[i] = new System.Windows.Forms.PictureBox();
				this.choice[i].BackColor = System.Drawing.Color.Transparent;
				this.choice[i].BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
				this.choice[i].Cursor = System.Windows.Forms.Cursors.Hand;
				this.choice[i].Location = new System.Drawing.Point(CHOICE_X + i * CHOICE_PITCH, CHOICE_Y);
				this.choice[i].Name = "choice" + i;
				this.choice[i].Size = new System.Drawing.Size(CHOICE_SIZE, CHOICE_SIZE);
				this.choice[i].Tag = i;
				this.choice[i].MouseEnter += new System.EventHandler(this.choice_MouseEnter);
				this.choice[i].MouseLeave += new System.EventHandler(this.choice_MouseLeave);
				this.choice[i].MouseUp += new System.Windows.Forms.MouseEventHandler(this.choice_MouseUp);

				this.choice_name[i] = new System.Windows.Forms.Label();
				this.choice_name[i].BackColor = System.Drawing.Color.Transparent;
				this.choice_name[i].Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
				this.choice_name[i].Location = new System.Drawing.Point(CHOICE_X + i * CHOICE_PITCH - 10, CHOICE_Y + CHOICE_SIZE + 8);
				this.choice_name[i].Name = "choice_name" + i;
				this.choice_name[i].Size = new System.Drawing.Size(CHOICE_SIZE + 20, 14);
				this.choice_name[i].Tag = i;
				this.choice_name[i].Text = name[i];
				this.choice_name[i].TextAlign = System.Drawing.ContentAlignment.TopCenter;
				this.choice_name[i].MouseUp += new System.Windows.Forms.MouseEventHandler(this.choice_MouseUp);
				this.Controls.Add(this.choice[i]);
				this.Controls.Add(this.choice_name[i]);
			}
			// 
			// topLine
			// 
			this.topLine.BackColor = System.Drawing.Color.LightGray;
			this.topLine.Location = new System.Drawing.Point(0, 60);
			this.topLine.Name = "topLine";
			this.topLine.Size = new System.Drawing.Size(800, 1);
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
			this.Title.Text = "Title";
			// 
			// Wizard
			// 
			this.Wizard.AutoSize = true;
			this.Wizard.BackColor = System.Drawing.Color.Transparent;
			this.Wizard.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Wizard.ForeColor = System.Drawing.Color.Gainsboro;
			this.Wizard.Location = new System.Drawing.Point(20, 70);
			this.Wizard.Name = "Wizard";
			this.Wizard.Text = "Wizard";
			// 
			// Next
			// 
			this.Next.BackColor = System.Drawing.Color.Transparent;
			this.Next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Next.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Next.Location = new System.Drawing.Point(711, 540);
			this.Next.Name = "Next";
			this.Next.Size = new System.Drawing.Size(57, 35);
			this.Next.SwitchType = 1;
			this.Next.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Next_MouseUp);
			// 
			// Back
			// 
			this.Back.BackColor = System.Drawing.Color.Transparent;
			this.Back.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Back.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Back.Location = new System.Drawing.Point(32, 540);
			this.Back.Name = "Back";
			this.Back.Size = new System.Drawing.Size(57, 35);
			this.Back.SwitchType = 2;
			this.Back.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Back_MouseUp);
			// 
			// SelectItem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = global::AppCtrl.Properties.Resources.back;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.ControlBox = false;
			this.Controls.Add(this.Wizard);
			this.Controls.Add(this.Title);
			this.Controls.Add(this.topLine);
			this.Controls.Add(this.Next);
			this.Controls.Add(this.Back);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SelectItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Projector Calibration Software";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
