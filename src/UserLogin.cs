/*
 * Takes an operator name and PIN and stores them in GlobalVariables. It then hides itself and
 * shows an entry form, reusing one that is already open instead of making a second. The PIN box
 * masks what is typed and accepts at most GlobalVariables.maximumPIN characters.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    /// <summary>
    /// Touch screen login: the operator's name and PIN open the entry form.
    /// </summary>
    public class UserLogin : Form
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblPIN;
        private TextBox txtPIN;
        private Button btnLogin;

        public UserLogin()
        {
            this.InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only empty fields are refused. The PIN is not checked against anything here.
            if (this.txtName.Text == "" || this.txtPIN.Text == "")
            {
                MessageBox.Show("Enter your name and PIN");
                return;
            }
            GlobalVariables.userName = this.txtName.Text;
            GlobalVariables.userPIN = this.txtPIN.Text;
            // Switch User only hides the entry form, so the one already open keeps its uncommitted entries.
            Form entryForm = Application.OpenForms.OfType<FirstPassYield>().FirstOrDefault() ?? new FirstPassYield();
            this.Hide();
            entryForm.Show();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblPIN = new Label();
            this.txtPIN = new TextBox();
            this.btnLogin = new Button();
            this.SuspendLayout();

            // Name
            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblName.Location = new Point(20, 30);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            this.txtName.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtName.Location = new Point(120, 27);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(300, 35);
            this.txtName.TabIndex = 0;

            // PIN
            this.lblPIN.AutoSize = true;
            this.lblPIN.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPIN.Location = new Point(20, 90);
            this.lblPIN.Name = "lblPIN";
            this.lblPIN.Text = "PIN:";
            this.txtPIN.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtPIN.Location = new Point(120, 87);
            this.txtPIN.MaxLength = GlobalVariables.maximumPIN;
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.PasswordChar = '*';
            this.txtPIN.Size = new Size(300, 35);
            this.txtPIN.TabIndex = 1;

            // Login Button
            this.btnLogin.BackColor = Color.DarkRed;
            this.btnLogin.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(120, 150);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(300, 75);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(460, 250);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.lblPIN);
            base.Controls.Add(this.txtPIN);
            base.Controls.Add(this.btnLogin);
            base.Name = "UserLogin";
            this.Text = "Fused Silica First Pass Yield - Login";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
