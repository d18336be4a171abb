using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    /// <summary>
    /// Touch screen of reject reasons for a bad part; one touch picks a reason and closes it.
    /// </summary>
    public class SelectRejectReasons : Form
    {
        private static readonly string[] reasons = { "Scratch", "Chip", "Crack", "Bubble" };

        /// <summary>
        /// The reason touched; empty when the screen was closed without one.
        /// </summary>
        public string RejectReason = "";

        public SelectRejectReasons()
        {
            this.InitializeComponent();
        }

        private void btnReason_Click(object sender, EventArgs e)
        {
            this.RejectReason = ((Button)sender).Text;
            // Closed, not given a result, so ShowDialog returns Cancel.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < reasons.Length; i++)
            {
                Button btnReason = new Button();
                btnReason.BackColor = Color.DarkRed;
                btnReason.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
                btnReason.ForeColor = Color.White;
                btnReason.Location = new Point(20 + (i % 2) * 220, 20 + (i / 2) * 95);
                btnReason.Name = "btn" + reasons[i];
                btnReason.Size = new Size(200, 75);
                btnReason.TabIndex = i;
                btnReason.Text = reasons[i];
                btnReason.UseVisualStyleBackColor = false;
                btnReason.Click += new EventHandler(this.btnReason_Click);
                base.Controls.Add(btnReason);
            }

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(460, 210);
            base.Name = "SelectRejectReasons";
            // The entry form places it, at the screen's top left.
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Fused Silica First Pass Yield - Reject Reason";
            base.ResumeLayout(false);
        }
    }
}
