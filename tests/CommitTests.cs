/*
 * Drives the entry screens through the Ui helpers against the database. It logs a user in, records
 * two bad parts with different reasons and one good part, commits them, and compares the stored
 * rows with the times shown on screen. After Unplug, it commits one more part and expects an error
 * with the table, the screen list and the last commit time all unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Fused_Silica_First_Pass_Yield;
using Xunit;
using static Ui;

/// <summary>Job 7: committing the entries to tblFirstPassYield.</summary>
public class CommitTests
{
    [Fact]
    public void EachEntryIsStoredWithItsOwnTimeAndFields()
    {
        Run(() =>
        {
            // Clearing this PIN's rows first lets the later counts of exactly three rows hold on
            // reruns.
            Sql("delete from tblFirstPassYield where userpin = @p0", "7007");
            FirstPassYield entry = LogIn("Cat", "7007");
            Touch(entry, "btnBad", reasons => Find<Button>(reasons, "btnChip").PerformClick());
            // Pausing for more than a second keeps the first two times apart, because the
            // assertion below needs them to differ.
            Thread.Sleep(1100);
            Touch(entry, "btnBad", reasons => Find<Button>(reasons, "btnBubble").PerformClick());
            Touch(entry, "btnGood");
            // Each screen line's first three space-separated words are parsed as its time with
            // TimeFormat.
            DateTime[] times = Lines(entry).Select(line => DateTime.ParseExact(
                string.Join(" ", line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Take(3)),
                TimeFormat, CultureInfo.InvariantCulture)).ToArray();
            Assert.NotEqual(times[0], times[1]);
            // This is set to a non-zero value so that the final check can show that the commit
            // reset it.
            GlobalVariables.waitingTime = 5;
            string saved = null;
            Touch(entry, "btnCommitEntries", box => { if (Message(box) == "Entries were saved") saved = Message(box); box.Close(); });
            Assert.NotNull(saved);

            var rows = Sql("select datetime, workorder, partnumber, goodorbad, rejectreason, username, userpin, machinename from tblFirstPassYield where userpin = @p0 order by id", "7007");
            Assert.Equal(3, rows.Count);
            Assert.Equal(new object[] { times[0], "WO-1", "PN-7", "BAD", "Chip", "Cat", "7007", Environment.MachineName }, rows[0]);
            Assert.Equal(new object[] { times[1], "WO-1", "PN-7", "BAD", "Bubble", "Cat", "7007", Environment.MachineName }, rows[1]);
            Assert.Equal(new object[] { times[2], "WO-1", "PN-7", "GOOD", DBNull.Value, "Cat", "7007", Environment.MachineName }, rows[2]);
            Assert.Empty(Lines(entry));
            string committed = Find<Label>(entry, "lblLastCommitTime").Text;
            Assert.Matches("^" + Time + "$", committed);
            Assert.Equal(0, GlobalVariables.waitingTime);

            // With the server down, the commit shows the error and keeps the unsaved entry.
            Touch(entry, "btnGood");
            Unplug(entry);
            string error = null;
            Touch(entry, "btnCommitEntries", box => { error = Message(box); box.Close(); });
            Assert.Contains("SqlException", error);
            Assert.Single(Lines(entry));
            Assert.Equal(committed, Find<Label>(entry, "lblLastCommitTime").Text);
            Assert.Equal(3, Sql("select id from tblFirstPassYield where userpin = @p0", "7007").Count);
        });
    }
}
