/*
 * Drives the login, entry and work-order forms through Ui and checks what an operator sees: the
 * labels after login, the lines and grid rows that Good and Bad add, the flycut quantity and wait,
 * undo and scrolling, switching user, and exiting. Most tests start with Ui.LogIn, which sets work
 * order WO-1 and part PN-7, so the line patterns expect those values. Dialogs are answered in the
 * order they open, through Touch. GlobalVariables is static state that outlives each test's forms,
 * so tests set the fields they depend on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Fused_Silica_First_Pass_Yield;
using Xunit;
using static Ui;

/// <summary>Jobs 1-6, 10 and 11: the entry form and the forms it opens.</summary>
public class EntryFormTests
{
    [Fact]
    public void LoginOpensTheEntryFormAndItsWorkOrderForm()
    {
        Run(() =>
        {
            // Ui's static constructor sets this to Environment.MachineName; here it is cleared,
            // yet the labels below are still expected to show Environment.MachineName.
            GlobalVariables.machine = "";
            // RunProgram returns true only if Main ends before its 20-second watchdog, so closing
            // the entry form at the end of this test must end the program.
            Assert.True(RunProgram(login =>
            {
                Find<TextBox>(login, "txtName").Text = "Ann";
                // With the PIN still empty, login answers with this message and the login form
                // stays up.
                Touch(login, "btnLogin", Expect("Enter your name and PIN"));
                Assert.True(login.Visible);
                Assert.Equal(GlobalVariables.maximumPIN, Find<TextBox>(login, "txtPIN").MaxLength);
                Find<TextBox>(login, "txtPIN").Text = "1234";
                Touch(login, "btnLogin");
                // Open fails unless exactly one entry form is open.
                FirstPassYield entry = Open<FirstPassYield>();
                Assert.False(login.Visible);
                Assert.Equal("User: Ann", Find<Label>(entry, "lblUsername").Text);
                Assert.Equal("Machine: " + Environment.MachineName, Find<Label>(entry, "lblMachine").Text);
                Assert.Equal("Database: " + Environment.MachineName + "/fty", Find<Label>(entry, "lblDatabase").Text);
                // Login also opens the work-order form without any further touch.
                Assert.True(Open<EnterWorkOrderAndPartNumber>().Visible);
                entry.Close();
            }));
        });
    }

    [Fact]
    public void WorkOrderAndPartNumberReachTheLabels()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            Touch(entry, "btnPartNumber");
            EnterWorkOrderAndPartNumber workPart = Open<EnterWorkOrderAndPartNumber>();
            Find<TextBox>(workPart, "txtWorkOrder").Text = "WO-2";
            // A work order alone is refused with this message, and the form stays visible.
            Touch(workPart, "btnOK", Expect("Enter the work order and the part number"));
            Assert.True(workPart.Visible);
            Find<TextBox>(workPart, "txtPartNumber").Text = "PN-9";
            Touch(workPart, "btnOK");
            Label partNumber = Find<Label>(entry, "lblPartNumber");
            // Pumps messages for up to 8 seconds until the label shows the new part; the exact
            // Equal below still decides the result.
            Pump(() => partNumber.Text.EndsWith("PN-9"));
            Assert.Equal("Part Number: PN-9", partNumber.Text);
            Assert.Equal("Work Order Number: WO-2", Find<Label>(entry, "lblWorkOrder").Text);
        });
    }

    [Fact]
    public void GoodAddsALineAndAGridRow()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            Touch(entry, "btnGood");
            // Single requires exactly one line: the time, work order, part and GOOD, separated by
            // spaces.
            Assert.Matches("^" + Time + " +WO-1 +PN-7 +GOOD$", Lines(entry).Single());
            DataGridViewRow row = Find<DataGridView>(entry, "dgvEntries").Rows[0];
            // The grid row's cells are the user name, the PIN and the part number, in that order.
            Assert.Equal(new object[] { "Ann", "1234", "PN-7" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.Value));
            // With the server down, Good says so and keeps the last time it read.
            Unplug(entry);
            Touch(entry, "btnGood", Expect("Cannot access server to get current time"));
            // Both lines equal the first, so the failed read still adds an entry.
            Assert.Equal(new[] { Lines(entry)[0], Lines(entry)[0] }, Lines(entry));
        });
    }

    [Fact]
    public void BadAddsALineWithTheChosenReason()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            // Bad opens a reasons dialog; clicking Chip closes it and gives the line's reason.
            Touch(entry, "btnBad", reasons => Find<Button>(reasons, "btnChip").PerformClick());
            Assert.Matches("^" + Time + " +WO-1 +PN-7 +BAD, Chip$", Lines(entry).Single());
        });
    }

    [Fact]
    public void FlycutAddsOneLineAPartAndWaits()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            Find<CheckBox>(entry, "chkFlycutOption").Checked = true;
            // Zeroed so that the value asserted afterwards can only come from this Bad.
            GlobalVariables.waitingTime = 0;
            string shown = null;
            Action<Form> crack = reasons => Find<Button>(reasons, "btnCrack").PerformClick();
            Func<string, Action<Form>> quantity = text => dialog =>
            {
                Find<TextBox>(dialog, "txtQuantity").Text = text;
                Find<Button>(dialog, "btnOK").PerformClick();
            };
            // The wait closes itself; it is only read.
            Action<Form> wait = dialog => shown = Find<Label>(dialog, "lblSecondsLeft").Text;
            DateTime start = DateTime.Now;
            // The answers go to the reasons, quantity and wait dialogs in that order. A quantity
            // of 3 gives 3 lines, a waiting time of 3, the label "3" and at least 3 seconds
            // elapsed.
            Touch(entry, "btnBad", crack, quantity("3"), wait);
            Assert.Equal("3", shown);
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(3));
            Assert.Equal(3, GlobalVariables.waitingTime);
            Assert.Equal(3, Lines(entry).Length);
            Assert.All(Lines(entry), line => Assert.Matches("^" + Time + " +WO-1 +PN-7 +BAD, Crack$", line));

            // A quantity that is not a number sets the waiting time to 0 and adds a single line,
            // so the count goes from 3 to 4.
            Touch(entry, "btnBad", crack, quantity("three"), wait);
            Assert.Equal(0, GlobalVariables.waitingTime);
            Assert.Equal(4, Lines(entry).Length);
        });
    }

    [Fact]
    public void UndoRemovesTheSelectedEntryAndScrollMovesTheSelection()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            ListBox list = Find<ListBox>(entry, "lbxEntries");
            Touch(entry, "btnGood");
            Touch(entry, "btnBad", reasons => Find<Button>(reasons, "btnScratch").PerformClick());
            Touch(entry, "btnGood");
            // With nothing selected, undo only shows this message, and all three lines remain.
            Touch(entry, "btnUndoSelectedEntry", Expect("Select an entry to remove"));
            Assert.Equal(3, list.Items.Count);
            Touch(entry, "btnScrollDown");
            Touch(entry, "btnScrollDown");
            Touch(entry, "btnScrollDown");
            Touch(entry, "btnScrollDown");
            // Four downs over three items end on the last item, index 2, so the selection does not
            // wrap.
            Assert.Equal(2, list.SelectedIndex);
            Touch(entry, "btnScrollUp");
            Assert.Equal(1, list.SelectedIndex);
            // Removes index 1, the Scratch line, which leaves the two GOOD lines.
            Touch(entry, "btnUndoSelectedEntry");
            Assert.Equal(2, list.Items.Count);
            Assert.All(Lines(entry), line => Assert.EndsWith("GOOD", line));
        });
    }

    [Fact]
    public void SwitchUserReturnsToTheSameEntryForm()
    {
        Run(() =>
        {
            FirstPassYield entry = LogIn("Ann", "1234");
            Touch(entry, "btnGood");
            Touch(entry, "btnSwitchUser");
            Assert.False(entry.Visible);
            // The login form that LogIn opened may still exist hidden, so the visible one is
            // picked.
            UserLogin login = Application.OpenForms.OfType<UserLogin>().Single(f => f.Visible);
            Find<TextBox>(login, "txtName").Text = "Bob";
            Find<TextBox>(login, "txtPIN").Text = "5678";
            Touch(login, "btnLogin");
            Assert.True(entry.Visible);
            // The same entry form comes back with its line kept, and the stored PIN becomes the
            // new user's.
            Assert.Same(entry, Open<FirstPassYield>());
            Assert.Single(Lines(entry));
            Assert.Equal("5678", GlobalVariables.userPIN);
        });
    }

    [Fact]
    public void ExitAsksFirstAndClosingTheEntryFormEndsTheProgram()
    {
        Run(() =>
        {
            Assert.True(RunProgram(login =>
            {
                FirstPassYield entry = LogIn("Ann", "1234", login);
                // Answering No keeps the form; Yes must end the program so that RunProgram returns
                // true.
                Touch(entry, "btnExit", Expect("Are you sure you want to exit?", DialogResult.No));
                Assert.True(entry.Visible);
                Touch(entry, "btnExit", Expect("Are you sure you want to exit?", DialogResult.Yes));
            }));
            // Closing the entry form directly also ends the program; "closed" is the failure
            // message.
            Assert.True(RunProgram(login => LogIn("Ann", "1234", login).Close()), "closed");
        });
    }
}
