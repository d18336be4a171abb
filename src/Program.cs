using System;
using System.Windows.Forms;

namespace Fused_Silica_First_Pass_Yield
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			GlobalVariables.machine = Environment.MachineName;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The login form is only hidden while the program runs; closing the entry form ends it.
			Application.Run(new UserLogin());
		}
	}
}
