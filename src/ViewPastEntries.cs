/*
 * Shows a user's past yield entries from the fty table in a list, filtered by the chosen time
 * range, and lets one be deleted. Loading the form and each radio change call GetPastEntries,
 * which rebuilds the list text and the parallel entryIds list from one query. The delete handler
 * reads entryIds at the list's selected index to find the row id, then reloads. All database work
 * shares the one connSQL field, opened and closed within each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
    public class ViewPastEntries : Form
    {
        private Button btnScrollDown;
        private Button btnScrollUp;
        private Label userTxt;
        private Label lblUsername;
        private RadioButton rdoAllTime;
        private RadioButton rdoToday;
        private Label lblTitle;
        private ListBox lbxPastEntries;
        private Timer scrollTimer;
        private Button btnDone;
        private RadioButton rdoThisMonth;
        private RadioButton rdoThisWeek;
        // SQL Server Connection String
        private static string connection = ConfigurationManager.ConnectionStrings["packaging_logger"].ConnectionString;
        // Connection object for SQL server
        SqlConnection connSQL = new SqlConnection(connection);
        private Button btnRemoveEntry;
        // The id of each listed entry, at its list index.
        private List<int> entryIds = new List<int>();
        private IContainer components = null;

        public ViewPastEntries()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// rdoToday is checked during setup before its handler is attached, so this call does the
        /// first fill.
        /// </summary>
        private void ViewPastEntries_Load(object sender, EventArgs e)
        {
            this.Location = new Point(0, 0);
            this.lblUsername.Text = "User: " + GlobalVariables.userName;
            this.GetPastEntries();
        }

        private void GetPastEntries()
        {
            // Both lists are cleared together so indexes stay aligned even if the query then
            // fails.
            this.lbxPastEntries.Items.Clear();
            this.entryIds.Clear();
            try
            {
                // The shared connection must be closed before this point; the finally block below
                // closes it even on error so the next call can open it.
                this.connSQL.Open();
                string strSQL = "select * from fty order by datetime desc;";
                if (this.rdoToday.Checked)
                {
                    strSQL = "select * from fty where userpin = @userpin and cast(datetime as date) = cast(getdate() as date) order by datetime desc;";
                }
                else if (this.rdoThisWeek.Checked)
                {
                    // DATEDIFF counts week boundaries crossed, so 0 means the same calendar week:
                    // a Saturday entry viewed the next Sunday gives 1 and drops out.
                    strSQL = "select * from fty where userpin = @userpin and datediff(week, datetime, getdate()) = 0 order by datetime desc;";
                }
                else if (this.rdoThisMonth.Checked)
                {
                    // Both year and month must match, so March of last year is excluded.
                    strSQL = "select * from fty where userpin = @userpin and year(datetime) = year(getdate()) and month(datetime) = month(getdate()) order by datetime desc;";
                }
                else if (this.rdoAllTime.Checked)
                {
                    strSQL = "select * from fty where userpin = @userpin order by datetime desc;";
                }
                Console.WriteLine(strSQL);
                SqlCommand cmd = new SqlCommand(strSQL, this.connSQL);
                // An unset PIN becomes an empty string, which then matches only rows whose userpin
                // is empty.
                cmd.Parameters.AddWithValue("@userpin", GlobalVariables.userPIN ?? "");
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    this.lbxPastEntries.Items.Add(string.Concat(reader["datetime"].ToString(), ";", reader["workorder"].ToString(), ";", reader["partnumber"].ToString(), ";", reader["partOK"].ToString(), ";", reader["reasonForBad"].ToString(), ";", reader["user"].ToString(), ";", reader["userPIN"].ToString(), ";", Environment.NewLine, Environment.NewLine));
                    // Added right after its text so the id lands at the same index as the list
                    // item.
                    this.entryIds.Add(Convert.ToInt32(reader["id"]));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.connSQL.Close();
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button being cleared and the one being set, so switching
        /// ranges reloads twice; each reload clears first, so the list ends the same.
        /// </summary>
        private void rdoToday_CheckedChanged(object sender, EventArgs e)
        {
            this.GetPastEntries();
        }

        private void rdoThisWeek_CheckedChanged(object sender, EventArgs e)
        {
            this.GetPastEntries();
        }

        private void rdoThisMonth_CheckedChanged(object sender, EventArgs e)
        {
            this.GetPastEntries();
        }

        private void rdoAllTime_CheckedChanged(object sender, EventArgs e)
        {
            this.GetPastEntries();
        }

        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            if (this.lbxPastEntries.SelectedIndex != -1)
            {
                this.lbxPastEntries.SelectedIndex--;
            }
        }

        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            // With nothing selected (-1) the first press selects item 0; an empty list gives -1 <
            // -1, so nothing happens.
            if (this.lbxPastEntries.SelectedIndex < this.lbxPastEntries.Items.Count - 1)
            {
                this.lbxPastEntries.SelectedIndex++;
            }
        }

        private void btnRemoveEntry_Click(object sender, EventArgs e)
        {
            if (this.lbxPastEntries.SelectedIndex == -1)
            {
                MessageBox.Show("Select an entry to remove");
                return;
            }
            try
            {
                this.connSQL.Open();
                SqlCommand cmd = new SqlCommand("delete from fty where id = @id;", this.connSQL);
                // Relies on entryIds matching the list order built in GetPastEntries.
                cmd.Parameters.AddWithValue("@id", this.entryIds[this.lbxPastEntries.SelectedIndex]);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.connSQL.Close();
            }
            // Runs even after a failed delete, re-syncing the list and ids with the table.
            this.GetPastEntries();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.btnScrollDown = new Button();
            this.btnScrollUp = new Button();
            this.userTxt = new Label();
            this.lblUsername = new Label();
            this.rdoAllTime = new RadioButton();
            this.rdoToday = new RadioButton();
            this.lblTitle = new Label();
            this.lbxPastEntries = new ListBox();
            this.scrollTimer = new Timer(this.components);
            this.btnDone = new Button();
            this.rdoThisMonth = new RadioButton();
            this.rdoThisWeek = new RadioButton();
            this.btnRemoveEntry = new Button();
            this.SuspendLayout();

            // Scroll Down
            this.btnScrollDown.BackColor = Color.Maroon;
            this.btnScrollDown.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnScrollDown.ForeColor = SystemColors.ButtonHighlight;
            this.btnScrollDown.Location = new Point(592, 193);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new Size(85, 70);
            this.btnScrollDown.TabIndex = 31;
            this.btnScrollDown.Text = "Scroll Down";
            this.btnScrollDown.UseVisualStyleBackColor = false;
            this.btnScrollDown.Click += new EventHandler(this.btnScrollDown_Click);

            // Scroll Up
            this.btnScrollUp.BackColor = Color.Maroon;
            this.btnScrollUp.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnScrollUp.ForeColor = SystemColors.ButtonHighlight;
            this.btnScrollUp.Location = new Point(592, 43);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new Size(85, 70);
            this.btnScrollUp.TabIndex = 30;
            this.btnScrollUp.Text = "Scroll Up";
            this.btnScrollUp.UseVisualStyleBackColor = false;
            this.btnScrollUp.Click += new EventHandler(this.btnScrollUp_Click);

            // User Text
            this.userTxt.AutoSize = true;
            this.userTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.userTxt.Location = new Point(387, 383);
            this.userTxt.Name = "userTxt";
            this.userTxt.Size = new Size(18, 20);
            this.userTxt.TabIndex = 29;
            this.userTxt.Text = "?";

            // Username Label
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUsername.Location = new Point(17, 383);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(47, 20);
            this.lblUsername.TabIndex = 28;
            this.lblUsername.Text = "User:";

            // Radio Button - All Time
            this.rdoAllTime.AutoSize = true;
            this.rdoAllTime.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rdoAllTime.Location = new Point(467, 343);
            this.rdoAllTime.Name = "rdoAllTime";
            this.rdoAllTime.Size = new Size(106, 28);
            this.rdoAllTime.TabIndex = 27;
            this.rdoAllTime.Text = "All-Time";
            this.rdoAllTime.UseVisualStyleBackColor = true;
            this.rdoAllTime.CheckedChanged += new EventHandler(this.rdoAllTime_CheckedChanged);

            // Radio Button - Today
            this.rdoToday.AutoSize = true;
            this.rdoToday.Checked = true;
            this.rdoToday.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rdoToday.Location = new Point(22, 343);
            this.rdoToday.Name = "rdoToday";
            this.rdoToday.Size = new Size(86, 28);
            this.rdoToday.TabIndex = 26;
            this.rdoToday.TabStop = true;
            this.rdoToday.Text = "Today";
            this.rdoToday.UseVisualStyleBackColor = true;
            this.rdoToday.CheckedChanged += new EventHandler(this.rdoToday_CheckedChanged);

            // Title Label
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTitle.Location = new Point(7, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(147, 29);
            this.lblTitle.TabIndex = 25;
            this.lblTitle.Text = "Past Entries:";

            // List Box Past Entries
            this.lbxPastEntries.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbxPastEntries.FormattingEnabled = true;
            this.lbxPastEntries.HorizontalScrollbar = true;
            this.lbxPastEntries.ItemHeight = 18;
            this.lbxPastEntries.Location = new Point(12, 43);
            this.lbxPastEntries.Name = "lbxPastEntries";
            this.lbxPastEntries.Size = new Size(570, 220);
            this.lbxPastEntries.TabIndex = 24;

            // Done Button
            this.btnDone.BackColor = Color.Maroon;
            this.btnDone.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnDone.ForeColor = SystemColors.ButtonHighlight;
            this.btnDone.Location = new Point(322, 273);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(260, 60);
            this.btnDone.TabIndex = 35;
            this.btnDone.Text = "Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new EventHandler(this.btnDone_Click);

            // Radio Button - This Month
            this.rdoThisMonth.AutoSize = true;
            this.rdoThisMonth.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rdoThisMonth.Location = new Point(302, 343);
            this.rdoThisMonth.Name = "rdoThisMonth";
            this.rdoThisMonth.Size = new Size(132, 28);
            this.rdoThisMonth.TabIndex = 34;
            this.rdoThisMonth.Text = "This Month";
            this.rdoThisMonth.UseVisualStyleBackColor = true;
            this.rdoThisMonth.CheckedChanged += new EventHandler(this.rdoThisMonth_CheckedChanged);

            // Radio Button - This Week
            this.rdoThisWeek.AutoSize = true;
            this.rdoThisWeek.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.rdoThisWeek.Location = new Point(142, 343);
            this.rdoThisWeek.Name = "rdoThisWeek";
            this.rdoThisWeek.Size = new Size(127, 28);
            this.rdoThisWeek.TabIndex = 33;
            this.rdoThisWeek.Text = "This Week";
            this.rdoThisWeek.UseVisualStyleBackColor = true;
            this.rdoThisWeek.CheckedChanged += new EventHandler(this.rdoThisWeek_CheckedChanged);

            // Remove Entry
            this.btnRemoveEntry.BackColor = Color.Maroon;
            this.btnRemoveEntry.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnRemoveEntry.ForeColor = SystemColors.ButtonHighlight;
            this.btnRemoveEntry.Location = new Point(12, 273);
            this.btnRemoveEntry.Name = "btnRemoveEntry";
            this.btnRemoveEntry.Size = new Size(300, 60);
            this.btnRemoveEntry.TabIndex = 32;
            this.btnRemoveEntry.Text = "Remove Selected Entry";
            this.btnRemoveEntry.UseVisualStyleBackColor = false;
            this.btnRemoveEntry.Click += new EventHandler(this.btnRemoveEntry_Click);

            // Form Properties
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(684, 411);
            base.Controls.Add(this.btnScrollDown);
            base.Controls.Add(this.btnScrollUp);
            base.Controls.Add(this.userTxt);
            base.Controls.Add(this.lblUsername);
            base.Controls.Add(this.rdoAllTime);
            base.Controls.Add(this.rdoToday);
            base.Controls.Add(this.lblTitle);
            base.Controls.Add(this.lbxPastEntries);
            base.Controls.Add(this.btnDone);
            base.Controls.Add(this.rdoThisMonth);
            base.Controls.Add(this.rdoThisWeek);
            base.Controls.Add(this.btnRemoveEntry);
            base.Name = "ViewPastEntries";
            this.Text = "Fused Silica First Pass Yield - View Past Entries";
            base.Load += new EventHandler(this.ViewPastEntries_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
