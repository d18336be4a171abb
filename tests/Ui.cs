using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Fused_Silica_First_Pass_Yield;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs every test on one thread, as the program runs its forms, and answers the dialogs that a
/// touch opens.
/// </summary>
static class Ui
{
    /// <summary>The entry form's time: its format, and a pattern that matches it.</summary>
    public const string TimeFormat = "M/d/yyyy h:mm:ss tt";
    public const string Time = @"\d{1,2}/\d{1,2}/\d{4} \d{1,2}:\d{2}:\d{2} [AP]M";

    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    static Ui()
    {
        GlobalVariables.machine = Environment.MachineName;
        Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void Run(Action test)
    {
        Exception error = null;
        ManualResetEventSlim done = new ManualResetEventSlim();
        work.Add(() =>
        {
            try { test(); }
            catch (Exception e) { error = e; }
            finally
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                done.Set();
            }
        });
        done.Wait();
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static T Open<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().Single();
    }

    static int depth;

    /// <summary>
    /// Touches a button; each dialog that opens meanwhile is handed to the next answer, which
    /// closes it; the last answer takes every dialog after it too.
    /// </summary>
    public static void Touch(Form form, string button, params Action<Form>[] answers)
    {
        int level = ++depth, used = 0;
        Exception error = null;
        HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (level == depth && f.Modal && f.Visible && seen.Add(f))
                        try
                        {
                            if (answers.Length == 0) throw new Exception("unexpected dialog " + f.GetType().Name);
                            answers[Math.Min(used++, answers.Length - 1)](f);
                        }
                        catch (Exception ex)
                        {
                            // A failed answer closes its dialog, so that the touch returns.
                            error = error ?? ex;
                            f.Close();
                        }
            };
            timer.Start();
            try { Find<Button>(form, button).PerformClick(); }
            finally { depth--; }
        }
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        Assert.True(used >= answers.Length, "a dialog did not open");
    }

    /// <summary>The text of a message box.</summary>
    public static string Message(Form box)
    {
        return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    public static Action<Form> Expect(string message, DialogResult answer = DialogResult.OK)
    {
        return box => { Assert.Equal(message, Message(box)); box.DialogResult = answer; };
    }

    /// <summary>Logs in and sets the work order and part number, as an operator starts.</summary>
    public static FirstPassYield LogIn(string name, string pin, UserLogin login = null)
    {
        login = login ?? new UserLogin();
        login.Show();
        Find<TextBox>(login, "txtName").Text = name;
        Find<TextBox>(login, "txtPIN").Text = pin;
        Touch(login, "btnLogin");
        EnterWorkOrderAndPartNumber workPart = Open<EnterWorkOrderAndPartNumber>();
        Find<TextBox>(workPart, "txtWorkOrder").Text = "WO-1";
        Find<TextBox>(workPart, "txtPartNumber").Text = "PN-7";
        Touch(workPart, "btnOK");
        return Open<FirstPassYield>();
    }

    /// <summary>
    /// Runs the program from its Main, operated from its first tick; true when it ended by itself.
    /// </summary>
    public static bool RunProgram(Action<UserLogin> operate)
    {
        bool ended = true;
        Exception error = null;
        using (System.Windows.Forms.Timer start = new System.Windows.Forms.Timer { Interval = 100 })
        using (System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 20000 })
        {
            start.Tick += (s, e) =>
            {
                start.Stop();
                try { operate(Open<UserLogin>()); }
                catch (Exception ex) { error = ex; }
            };
            watchdog.Tick += (s, e) => { ended = false; Application.ExitThread(); };
            start.Start();
            watchdog.Start();
            typeof(UserLogin).Assembly.EntryPoint.Invoke(null, null);
        }
        // Takes any quit that Exit left for the message loop, which the next loop would get.
        Application.DoEvents();
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        return ended;
    }

    /// <summary>Points a form's own connection at a port where no server listens, as when the server is down.</summary>
    public static void Unplug(Form form)
    {
        SqlConnection conn = (SqlConnection)form.GetType().GetField("connSQL", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        conn.ConnectionString = new SqlConnectionStringBuilder(conn.ConnectionString) { DataSource = "127.0.0.1,1", ConnectTimeout = 3 }.ConnectionString;
    }

    public static string[] Lines(FirstPassYield entry)
    {
        return Find<ListBox>(entry, "lbxEntries").Items.Cast<string>().ToArray();
    }

    /// <summary>Runs SQL through the program's own connection setting; gives the rows read.</summary>
    public static List<object[]> Sql(string sql, params object[] values)
    {
        using (SqlConnection conn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["packaging_logger"].ConnectionString))
        {
            conn.Open();
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            List<object[]> rows = new List<object[]>();
            using (SqlDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }
    }

    public static void Pump(Func<bool> until, int milliseconds = 8000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!until() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}
