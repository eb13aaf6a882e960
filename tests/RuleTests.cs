/*
 * Unit tests for the helpers behind the page: the column texts and sort keys of ComputerRow, the
 * thread-safe sorted list and dictionary, and the object picker conversions. The picker test
 * answers the picker's dialog through a form callback, then calls the non-public conversion
 * methods by reflection through Ui.Call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlreLix.Net.DsObjectPickerWrapper;
using Computers;
using ObjectPickerHelper;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        [Fact]
        public void ComputerRowShowsAndSortsEachColumnFromItsField()
        {
            ComputerRow row = new ComputerRow();
            row.ComputerName = "PC1";
            // A last update of 0 shows as empty text but still sorts as 0.0; a non-zero value
            // shows as the date of its OADate in the current culture.
            row.LastUpdate = 0;
            row.SheduledFor = "soon";
            row.SheduledForNumeric = new DateTime(2030, 1, 2);
            row.LoginUser = "corp\\admin";
            Assert.Equal("", row.GetColumnText(ComputersColumn.LastUpdate));
            Assert.Equal("soon", row.GetColumnText(ComputersColumn.SheduledFor));
            Assert.Equal(new DateTime(2030, 1, 2), row.GetColumnOrderCriteria(ComputersColumn.SheduledFor));
            Assert.Equal(0.0, row.GetColumnOrderCriteria(ComputersColumn.LastUpdate));
            Assert.Equal("corp\\admin", row.GetColumnText(ComputersColumn.LogonUser));
            Assert.Equal("PC1", row.GetColumnText(ComputersColumn.ComputerName));
            row.LastUpdate = 46000.5;
            Assert.Equal(DateTime.FromOADate(46000.5).ToString(), row.GetColumnText(ComputersColumn.LastUpdate));
        }

        [Fact]
        public void ThreadSafeListsKeepTheSortedIndexesAndKeys()
        {
            TSafeMySortedList sorted = new TSafeMySortedList();
            sorted.Add("b", 0);
            sorted.Add("c", 1);
            sorted.Add("a", 2);
            // Sorting by value keeps the index each entry got from Add, so a, b, c read 2, 0, 1. A
            // lookup by value returns the entry, or null when the value is absent.
            sorted.Sort((x, y) => x.value.CompareTo(y.value));
            Assert.Equal(new[] { 2, 0, 1 }, new[] { sorted[0].index, sorted[1].index, sorted[2].index });
            Assert.Equal(1, sorted.GetObjectForValue("c").index);
            Assert.Null(sorted.GetObjectForValue("d"));

            TSafeDictionary<string, int> lists = new TSafeDictionary<string, int>();
            // The empty string is accepted as a key, and the indexer overwrites an existing key.
            // Reading a missing key throws KeyNotFoundException.
            lists.Add("", 1);
            lists[""] = 2;
            Assert.True(lists.ContainsKey(""));
            Assert.Equal(2, lists[""]);
            Assert.Throws<KeyNotFoundException>(() => lists["{G1}"]);
        }

        [Fact]
        public void PickerSelectionsGiveTheirNamesAndTheDomainOfTheirPath()
        {
            AlreLix.Net.DsObjectPickerWrapper.IDataObject picked;
            // The callback answers only the form titled "Select computers". The two names typed
            // with a semicolon between them each become a computer entry.
            Ui.OnForm<Form>(dialog =>
            {
                Ui.Find<TextBox>(dialog, t => true).Text = "PC-1;PC-2";
                Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
            }, dialog => dialog.Text == "Select computers");
            new DSObjectPicker().InvokeDialog(IntPtr.Zero, out picked);
            ADObject[] computers = (ADObject[])Ui.Call(new ObjectPickerWrapper(), "ProcessSelections", picked);
            Assert.Equal(new[] { "PC-1 computer", "PC-2 computer" }, computers.Select(c => c.Name + " " + c.ClassName));

            // A global catalog path names the domain, after the scheme and before any port.
            List<ObjectData> users = new List<ObjectData>
            {
                new ObjectData { AdsPath = "GC://corp.local/CN=Ann,CN=Users,DC=corp,DC=local", ClassName = "user", SAMName = "ann", Name = "Ann", SID = "S-1-5-21-1" },
                new ObjectData { AdsPath = "GC://dc1.corp.local:3268/CN=Ops,DC=corp,DC=local", ClassName = "group", SAMName = "ops", Name = "Ops", SID = "S-1-5-21-2" }
            };
            // ObjectPickerUtilities is not public, so it is created and called by reflection.
            object utilities = Activator.CreateInstance(typeof(ComputersPlugIn).Assembly.GetType("Computers.ObjectPickerUtilities"));
            UserGroupData[] read = (UserGroupData[])Ui.Call(utilities, "ProcessUserSelections", users);
            Assert.Equal(new[] { "corp.local\\ann S-1-5-21-1", "dc1.corp.local\\ops S-1-5-21-2" }, read.Select(u => u.UserName + " " + u.Sid));
        }
    }
}
