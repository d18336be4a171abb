/*
 * Tests the past-entries view that the entry form opens. Rows are seeded straight into
 * tblFirstPassYield through Ui.Sql, using the program's own connection string. Each test first
 * deletes the rows for PINs 8001 and 8002 and reads the server's clock, so the seeded times are
 * offsets from server time. List items are ';'-separated, with the work order in field 1.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Fused_Silica_First_Pass_Yield;
using Xunit;
using static Ui;

/// <summary>Jobs 8 and 9: viewing and removing past entries.</summary>
public class PastEntriesTests
{
    /// <summary>
    /// Adds a BAD, Chip row for part PN-7, user Dee and machine M1. The time is written as text in
    /// Ui.TimeFormat with the invariant culture.
    /// </summary>
    static void Add(DateTime time, string workOrder, string pin)
    {
        Sql("INSERT INTO tblFirstPassYield (DateTime, WorkOrder, PartNumber, GoodOrBad, RejectReason, Username, UserPIN, MachineName) VALUES (@p0, @p1, 'PN-7', 'BAD', 'Chip', 'Dee', @p2, 'M1')",
            time.ToString(TimeFormat, CultureInfo.InvariantCulture), workOrder, pin);
    }

    static DateTime ServerTimeWithNoEntries()
    {
        // Clearing both PINs keeps the counts and the order the same however often the tests run.
        Sql("delete from tblFirstPassYield where userpin in (@p0, @p1)", "8001", "8002");
        // Server time, not the test machine's clock, anchors the seeded rows.
        return (DateTime)Sql("SELECT GETDATE() AS currtime")[0][0];
    }

    static string[] WorkOrders(Form view, string range)
    {
        // Checking a range reloads the list, so it is read only after the check.
        Find<RadioButton>(view, range).Checked = true;
        return Find<ListBox>(view, "lbxPastEntries").Items.Cast<string>().Select(item => item.Split(';')[1]).ToArray();
    }

    [Fact]
    public void ListsTheOperatorsOwnEntriesNewestFirstForEachRange()
    {
        Run(() =>
        {
            DateTime now = ServerTimeWithNoEntries();
            // WO-A is 400 days old, WO-C 40 days old and WO-B current; WO-D is current but belongs
            // to PIN 8002.
            Add(now.AddDays(-400), "WO-A", "8001");
            Add(now, "WO-B", "8001");
            Add(now.AddDays(-40), "WO-C", "8001");
            Add(now, "WO-D", "8002");
            FirstPassYield entry = LogIn("Dee", "8001");
            Touch(entry, "btnViewPastCommits", view =>
            {
                ListBox list = Find<ListBox>(view, "lbxPastEntries");
                // Fields 1 to 6 of the first item are the work order, part, result, reason, user
                // and PIN.
                Assert.Equal(new[] { "WO-B", "PN-7", "BAD", "Chip", "Dee", "8001" }, list.Items[0].ToString().Split(';').Skip(1).Take(6));
                Assert.Equal(new[] { "WO-B" }, WorkOrders(view, "rdoThisWeek"));
                Assert.Equal(new[] { "WO-B" }, WorkOrders(view, "rdoThisMonth"));
                // Newest first: WO-B (now), then WO-C (40 days back), then WO-A (400 days back);
                // WO-D never appears because it has another PIN.
                Assert.Equal(new[] { "WO-B", "WO-C", "WO-A" }, WorkOrders(view, "rdoAllTime"));
                Assert.Equal(new[] { "WO-B" }, WorkOrders(view, "rdoToday"));
                Touch(view, "btnDone");
            });
        });
    }

    [Fact]
    public void RemoveDeletesTheSelectedEntry()
    {
        Run(() =>
        {
            DateTime now = ServerTimeWithNoEntries();
            Add(now.AddMinutes(-1), "WO-E", "8001");
            Add(now, "WO-F", "8001");
            FirstPassYield entry = LogIn("Dee", "8001");
            Touch(entry, "btnViewPastCommits", view =>
            {
                Assert.Equal(new[] { "WO-F", "WO-E" }, WorkOrders(view, "rdoAllTime"));
                // With no selection, Remove only shows this message, and both rows stay in the
                // table.
                Touch(view, "btnRemoveEntry", Expect("Select an entry to remove"));
                Assert.Equal(2, Sql("select id from tblFirstPassYield where userpin = @p0", "8001").Count);
                Touch(view, "btnScrollDown");
                Touch(view, "btnScrollDown");
                Touch(view, "btnScrollUp");
                // Down, down, up ends on index 0, WO-F, so the newer row is deleted.
                Touch(view, "btnRemoveEntry");
                Assert.Equal(new[] { "WO-E" }, WorkOrders(view, "rdoAllTime"));
                Assert.Equal("WO-E", Sql("select workorder from tblFirstPassYield where userpin = @p0", "8001").Single()[0]);
                // With the server down, the removal and the reload each show the error; nothing is deleted.
                Unplug(view);
                Touch(view, "btnScrollDown");
                int errors = 0;
                // The last answer takes every dialog, so both error boxes are counted and closed.
                Touch(view, "btnRemoveEntry", box => { errors++; Assert.NotEmpty(Message(box)); box.Close(); });
                Assert.Equal(2, errors);
                // This check uses the test's own connection, not the form's unplugged one.
                Assert.Single(Sql("select id from tblFirstPassYield where userpin = @p0", "8001"));
                Touch(view, "btnDone");
            });
        });
    }
}
