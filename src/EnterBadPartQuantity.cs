/*
 * Collects a bad-part count on a fixed-layout form. OK only closes the form, and the caller reads
 * the typed text afterwards through Quantity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    /// <summary>
    /// Touch screen for how many bad parts a flycut gave.
    /// </summary>
    public class EnterBadPartQuantity : Form
    {
        private Label lblQuantity;
        private TextBox txtQuantity;
        private Button btnOK;

        public EnterBadPartQuantity()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The quantity as typed; the entry form reads it as a whole number.
        /// </summary>
        public string Quantity
        {
            // The text is returned as typed, with no check here, so empty or non-digit text
            // reaches the caller.
            get { return this.txtQuantity.Text; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closed, not given a result, so ShowDialog returns Cancel.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblQuantity = new Label();
            this.txtQuantity = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            // Quantity
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblQuantity.Location = new Point(20, 30);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Text = "Bad parts:";
            this.txtQuantity.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtQuantity.Location = new Point(170, 27);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new Size(150, 35);
            this.txtQuantity.TabIndex = 0;

            // OK Button
            this.btnOK.BackColor = Color.DarkRed;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(170, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(150, 75);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(350, 190);
            base.Controls.Add(this.lblQuantity);
            base.Controls.Add(this.txtQuantity);
            base.Controls.Add(this.btnOK);
            base.Name = "EnterBadPartQuantity";
            // The entry form places it, at the screen's top left.
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Fused Silica First Pass Yield - Flycut Quantity";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
