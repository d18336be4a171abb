using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
	public partial class FirstPassYield : Form
	{
		/// <summary>
		/// Last server time as text; null until GetTime first succeeds, and left unchanged when a
		/// later read fails.
		/// </summary>
		string currentTime;

		public FirstPassYield()
		{
			InitializeComponent();
		}

		private void FirstPassYield_Load(object sender, EventArgs e)
		{
			this.Location = new Point(0, 0);

			// Initialize labels to display appropriate information
			lblUsername.Text = "User: " + GlobalVariables.userName;
			lblWorkOrder.Text = "Order number: " + GlobalVariables.workOrder;
			lblPartNumber.Text = "Part number: " + GlobalVariables.partNumber;
			lblMachine.Text = "Machine: " + GlobalVariables.machine;
			lblDatabase.Text = "Database: " + GlobalVariables.machine + "/fty";

			GetTime();

			timerForWOandPN.Interval = 500;
			timerForWOandPN.Start();
			timerCheckIfReady.Interval = 500;
			timerCheckIfReady.Start();
			timerForWOandPN.Start();

			// Open the part number from at the start
			btnPartNumber.PerformClick();
		}

		private static string connection = ConfigurationManager.ConnectionStrings["packaging_logger"].ConnectionString;

		/// <summary>
		/// One connection serves every query on this form; each method opens it and closes it in
		/// finally, so calls must not overlap.
		/// </summary>
		private SqlConnection connSQL = new SqlConnection(connection);


		//Gets the time from the database
		private void GetTime()
		{
			try
			{
				connSQL.Open();
				string strSQL = "SELECT GETDATE() AS currtime";
				SqlCommand cmd = new SqlCommand(strSQL, connSQL);
				cmd.CommandText = strSQL;

				SqlDataReader reader = cmd.ExecuteReader();
				// The query returns a single row, so this loop runs once.
				while (reader.Read())
				{
					// One fixed three-word form, whatever the machine's culture: commit splits the line on it.
					currentTime = ((DateTime)reader["currtime"]).ToString("M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture);
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Cannot access server to get current time");
			}
			finally
			{
				connSQL.Close();
			}
		}

		private void btnGood_Click(object sender, EventArgs e)
		{
			GetTime();
			// With no server time yet there is no entry to add; GetTime has said why.
			if (currentTime == null)
			{
				return;
			}
			DataGridViewRow row = (DataGridViewRow)dgvEntries.RowTemplate.Clone();
			row.CreateCells(dgvEntries, GlobalVariables.userName, GlobalVariables.userPIN, GlobalVariables.partNumber);
			dgvEntries.Rows.Add(row);
			// The pad widths line up with the header label. Commit splits this text on whitespace,
			// so a work order or part number holding spaces shifts the fields.
			lbxEntries.Items.Add(
								 (currentTime).PadRight(15) + " " +
								GlobalVariables.workOrder.PadRight(19, ' ') + " " +
								GlobalVariables.partNumber.PadRight(21) + " " +
								"GOOD");
		}

		private void btnBad_Click(object sender, EventArgs e)
		{
			GetTime();
			if (currentTime == null)
			{
				return;
			}
			string rejectReason = "";

			using (SelectRejectReasons selectRejectReasons = new SelectRejectReasons())
			{
				selectRejectReasons.Location = new Point(0, 0);
				DialogResult dialogResult = selectRejectReasons.ShowDialog();
				rejectReason = selectRejectReasons.RejectReason;

				// Entries are added only when the reason dialog closes with Cancel; any other
				// result adds nothing.
				if (dialogResult == DialogResult.Cancel)
				{
					// Check if it is the flycut option because it needs to enter how many bad products
					if (chkFlycutOption.Checked == false)
					{
						lbxEntries.Items.Add(
										 (currentTime).PadRight(15) + " " +
										GlobalVariables.workOrder.PadRight(19, ' ') + " " +
										GlobalVariables.partNumber.PadRight(21) + " " +
										"BAD,".PadRight(4) + " " + rejectReason);
					}
					else if (chkFlycutOption.Checked == true)
					{
						using (EnterBadPartQuantity enterBadPartQuantity = new EnterBadPartQuantity())
						{
							enterBadPartQuantity.Location = new Point(0, 0);
							DialogResult quantityResult = enterBadPartQuantity.ShowDialog();

							if (quantityResult == DialogResult.Cancel)
							{
								int quantity = 0;
								try
								{
									quantity = Convert.ToInt32(enterBadPartQuantity.Quantity);
									for (int i = 0; i < quantity; i++)
									{
										lbxEntries.Items.Add(
														(currentTime).PadRight(15) + " " +
															GlobalVariables.workOrder.PadRight(19, ' ') + " " +
															GlobalVariables.partNumber.PadRight(21) + " " +
															"BAD,".PadRight(4) + " " + rejectReason);
										GlobalVariables.waitingTime++;
									}
								}
								catch
								{
									GlobalVariables.waitingTime = 0;
									lbxEntries.Items.Add(
													(currentTime).PadRight(11) + " " +
														GlobalVariables.workOrder.PadRight(19, ' ') + " " +
														GlobalVariables.partNumber.PadRight(21) + " " +
														"BAD,".PadRight(4) + " " + rejectReason);
								}
							}

							// The wait dialog appears after the quantity dialog whatever it
							// returned.
							using (WaitingToContinue waitingToContinue = new WaitingToContinue())
							{
								waitingToContinue.ShowDialog();
							}
						}
					}
				}
			}
		}

		private void btnPartNumber_Click(object sender, EventArgs e)
		{
			// Shown modeless, so this form keeps running; the timer later copies the new values
			// into the labels.
			EnterWorkOrderAndPartNumber enterWorkPart = new EnterWorkOrderAndPartNumber();
			enterWorkPart.Show();
			GetTime();
		}

		private void FirstPassYield_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Other forms may only be hidden, so closing this one ends the whole application;
			// Exit closes this form again, and must not be called from that close.
			if (e.CloseReason != CloseReason.ApplicationExitCall)
			{
				Application.Exit();
			}
		}

		private void btnScrollUp_Click(object sender, EventArgs e)
		{
			// From the first entry this sets -1 and clears the selection.
			if (lbxEntries.SelectedIndex != -1)
			{
				lbxEntries.SelectedIndex -= 1;
			}
		}

		private void btnScrollDown_Click(object sender, EventArgs e)
		{
			// With nothing selected (-1), the first press selects the top entry.
			if (lbxEntries.SelectedIndex < lbxEntries.Items.Count - 1)
			{
				lbxEntries.SelectedIndex += 1;
			}
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = MessageBox.Show("Are you sure you want to exit?", "Exit", MessageBoxButtons.YesNo);
			if (dialogResult == DialogResult.Yes)
			{
				this.Hide();
				Application.Exit();
			}
		}

		private void btnUndoSelectedEntry_Click(object sender, EventArgs e)
		{
			if (lbxEntries.SelectedIndex != -1)
			{
				lbxEntries.Items.RemoveAt(lbxEntries.SelectedIndex);
			}
			else
			{
				MessageBox.Show("Select an entry to remove");
			}
		}

		private void btnSwitchUser_Click(object sender, EventArgs e)
		{
			UserLogin userLogin = new UserLogin();
			// Hidden, not closed, so uncommitted entries remain in the list.
			this.Hide();
			userLogin.Show();
		}

		private void btnViewPastCommits_Click(object sender, EventArgs e)
		{
			using (ViewPastEntries viewPastEntries = new ViewPastEntries())
			{
				viewPastEntries.ShowDialog();
			}
		}

		private void btnCommitEntries_Click(object sender, EventArgs e)
		{
			string[] newEntries;

			// Can't use addrange because they are not strings
			newEntries = lbxEntries.Items.OfType<string>().ToArray();

			try
			{
				connSQL.Open();
				SqlCommand myCom;

				// A new command for each entry keeps parameters from one insert out of the next.
				for (int i = 0; i < newEntries.Length; i++)
				{
					myCom = connSQL.CreateCommand();
					string splitter = newEntries[i];
					MessageBox.Show("string = " + splitter);
					// Replace each run of whitespace with '","'
					splitter = Regex.Replace(splitter, @"\s+", "\",\"");
					MessageBox.Show("string = " + splitter);
					string[] words = splitter.Split(',');
					MessageBox.Show("string = " + splitter);
					// Create a line to submit to server
					splitter = "";
					// start at 3 because that is where the part number and good/bad starts
					for (int j = 3; j < words.Length; j++)
					{
						splitter += words[j] + ",";
						MessageBox.Show("string = " + splitter);
					}
					MessageBox.Show("string = " + splitter);
					splitter = splitter.Remove(splitter.Length - 1);
					MessageBox.Show("string = " + splitter);
					// Fields of the entry: date, time, AM/PM, work order, part number, GOOD or BAD, reject reason
					string[] fields = new Regex(@"\s+").Split(newEntries[i].Trim(), 7);
					// Each entry keeps its own time, the first three words of its line.
					myCom.Parameters.AddWithValue("@DateTime", string.Join(" ", fields, 0, 3));
					// GetTime writes the time as exactly three words, so the work order and
					// part number follow at indexes 3 and 4.
					myCom.Parameters.AddWithValue("@WorkOrder", fields[3]);
					myCom.Parameters.AddWithValue("@PartNumber", fields[4]);
					// List lines are written as "BAD,", so the trailing comma is dropped
					// before storing.
					myCom.Parameters.AddWithValue("@GoodOrBad", fields[5].TrimEnd(','));
					myCom.Parameters.AddWithValue("@Username", GlobalVariables.userName);
					myCom.Parameters.AddWithValue("@UserPIN", GlobalVariables.userPIN);
					myCom.Parameters.AddWithValue("@MachineName", GlobalVariables.machine);
					// Check if it contains good that way the other ' get inserted correctly
					if (splitter.Contains("GOOD"))
					{
						myCom.CommandText = "INSERT INTO tblFirstPassYield (DateTime, WorkOrder, PartNumber, GoodOrBad, Username, UserPIN, MachineName) VALUES (@DateTime, @WorkOrder, @PartNumber, @GoodOrBad, @Username, @UserPIN, @MachineName);";
					} // end if (splitter.Contains("GOOD"))
					else
					{
						splitter = splitter.Replace("BAD,", "BAD");
						myCom.CommandText = "INSERT INTO tblFirstPassYield (DateTime, WorkOrder, PartNumber, GoodOrBad, RejectReason, Username, UserPIN, MachineName) VALUES (" +
							"@DateTime,@WorkOrder,@PartNumber,@GoodOrBad,@RejectReason,@Username,@UserPIN,@MachineName);";
						// A line with no reason text splits into six fields; the reason is then
						// stored as an empty string.
						myCom.Parameters.AddWithValue("@RejectReason", fields.Length > 6 ? fields[6] : "");
					}
					myCom.ExecuteNonQuery();
					// Saved, so a later commit does not store it again.
					lbxEntries.Items.Remove(newEntries[i]);
				} // end for
				MessageBox.Show("Entries were saved");
				ActionsAfterSuccessfulSave();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				connSQL.Close();
				// Reset whether the inserts succeeded or not.
				GlobalVariables.waitingTime = 0;
			}
		}

		private void ActionsAfterSuccessfulSave()
		{
			lbxEntries.Items.Clear();
			lblLastCommitTime.Text = currentTime;
		}

		private void timerForWOandPN_Tick(object sender, EventArgs e)
		{
			// The first tick comes after 500 ms; every later tick comes after 5 seconds.
			timerForWOandPN.Interval = 5000;

			if (lblPartNumber.Text != GlobalVariables.partNumber)
			{
				lblPartNumber.Text = "Part Number: " + GlobalVariables.partNumber;
			}
			if (lblWorkOrder.Text != GlobalVariables.workOrder)
			{
				lblWorkOrder.Text = "Work Order Number: " + GlobalVariables.workOrder;
			}
		}

		private void timerCheckIfReady_Tick(object sender, EventArgs e)
		{
		}
	}
}
