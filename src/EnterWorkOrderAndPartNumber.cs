/*
 * Asks for a work order and a part number. OK stores both in shared GlobalVariables fields and
 * closes the form, so the form itself hands nothing back to its caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    /// <summary>
    /// Touch screen for the work order and part number that the following entries are recorded under.
    /// </summary>
    public class EnterWorkOrderAndPartNumber : Form
    {
        private Label lblWorkOrder;
        private TextBox txtWorkOrder;
        private Label lblPartNumber;
        private TextBox txtPartNumber;
        private Button btnOK;

        public EnterWorkOrderAndPartNumber()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only empty text is refused, so a box holding only spaces passes. A refused entry
            // keeps the form open and leaves the earlier global values unchanged.
            if (this.txtWorkOrder.Text == "" || this.txtPartNumber.Text == "")
            {
                MessageBox.Show("Enter the work order and the part number");
                return;
            }
            // The entry form's timer copies these into its labels.
            GlobalVariables.workOrder = this.txtWorkOrder.Text;
            GlobalVariables.partNumber = this.txtPartNumber.Text;
            // Closing only after both writes means OK never leaves one field updated without the
            // other.
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblWorkOrder = new Label();
            this.txtWorkOrder = new TextBox();
            this.lblPartNumber = new Label();
            this.txtPartNumber = new TextBox();
            this.btnOK = new Button();
            this.SuspendLayout();

            // Work Order
            this.lblWorkOrder.AutoSize = true;
            this.lblWorkOrder.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblWorkOrder.Location = new Point(20, 30);
            this.lblWorkOrder.Name = "lblWorkOrder";
            this.lblWorkOrder.Text = "Work Order:";
            this.txtWorkOrder.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtWorkOrder.Location = new Point(190, 27);
            this.txtWorkOrder.Name = "txtWorkOrder";
            this.txtWorkOrder.Size = new Size(300, 35);
            this.txtWorkOrder.TabIndex = 0;

            // Part Number
            this.lblPartNumber.AutoSize = true;
            this.lblPartNumber.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPartNumber.Location = new Point(20, 90);
            this.lblPartNumber.Name = "lblPartNumber";
            this.lblPartNumber.Text = "Part Number:";
            this.txtPartNumber.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPartNumber.Location = new Point(190, 87);
            this.txtPartNumber.Name = "txtPartNumber";
            this.txtPartNumber.Size = new Size(300, 35);
            this.txtPartNumber.TabIndex = 1;

            // OK Button
            this.btnOK.BackColor = Color.DarkRed;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(190, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(300, 75);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(520, 250);
            base.Controls.Add(this.lblWorkOrder);
            base.Controls.Add(this.txtWorkOrder);
            base.Controls.Add(this.lblPartNumber);
            base.Controls.Add(this.txtPartNumber);
            base.Controls.Add(this.btnOK);
            base.Name = "EnterWorkOrderAndPartNumber";
            this.Text = "Fused Silica First Pass Yield - Work Order and Part Number";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
