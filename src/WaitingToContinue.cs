/*
 * Shows a countdown on a form placed at the screen's top left. Load copies
 * GlobalVariables.waitingTime into secondsLeft and starts a one-second timer. Each tick lowers the
 * count until it reaches zero, when the timer stops and the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    /// <summary>
    /// Counts down GlobalVariables.waitingTime seconds after a flycut, then closes itself.
    /// </summary>
    public class WaitingToContinue : Form
    {
        private Label lblWaiting;
        private Label lblSecondsLeft;
        private Timer timerCountDown;
        private IContainer components = null;
        private int secondsLeft;

        public WaitingToContinue()
        {
            this.InitializeComponent();
        }

        private void WaitingToContinue_Load(object sender, EventArgs e)
        {
            this.Location = new Point(0, 0);
            this.secondsLeft = GlobalVariables.waitingTime;
            this.lblSecondsLeft.Text = this.secondsLeft.ToString();
            this.timerCountDown.Start();
        }

        private void timerCountDown_Tick(object sender, EventArgs e)
        {
            // Decrementing before the check means a waitingTime of 3 shows 3, then 2, 1 and 0, and
            // closes on the third tick. A value of 0 or below still waits for one tick.
            this.secondsLeft--;
            this.lblSecondsLeft.Text = this.secondsLeft.ToString();
            if (this.secondsLeft <= 0)
            {
                this.timerCountDown.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// The timer is created inside components, so disposing components also releases the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblWaiting = new Label();
            this.lblSecondsLeft = new Label();
            this.timerCountDown = new Timer(this.components);
            this.SuspendLayout();

            // Waiting Label
            this.lblWaiting.AutoSize = true;
            this.lblWaiting.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblWaiting.Location = new Point(20, 30);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Text = "Please wait, seconds left:";

            // Seconds Left Label
            this.lblSecondsLeft.AutoSize = true;
            this.lblSecondsLeft.Font = new Font("Microsoft Sans Serif", 36f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSecondsLeft.Location = new Point(20, 80);
            this.lblSecondsLeft.Name = "lblSecondsLeft";

            // Count Down Timer
            this.timerCountDown.Interval = 1000;
            this.timerCountDown.Tick += new EventHandler(this.timerCountDown_Tick);

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(400, 170);
            base.Controls.Add(this.lblWaiting);
            base.Controls.Add(this.lblSecondsLeft);
            base.Name = "WaitingToContinue";
            this.Text = "Fused Silica First Pass Yield - Waiting";
            base.Load += new EventHandler(this.WaitingToContinue_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
