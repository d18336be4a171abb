/*
 * Holds static user, order and machine details shared by the forms; the entry form shows them and
 * commits them with each row.
 */
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
	class GlobalVariables
	{
		#region User Details
		public static int maximumPIN = 8;

		public static string userName = "";
		public static string userPIN = "";

		public static string partNumber = "";
		public static string workOrder = "";
		public static string machine = "";

		/// <summary>
		/// Raised once per flycut bad entry added; reset to zero after any commit attempt.
		/// </summary>
		public static int waitingTime = 0;
		#endregion
	}
}
