/*
 * Checks what the computers page shows on opening, and how its list reacts to selecting a group
 * and clicking column headers. It uses the default stored data that TestConsole provides. Each row
 * is compared as pipe-joined column texts in column order: name, a second column, group, policy,
 * status, last update, schedule and logon user.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class PageTests
    {
        [Fact]
        public void PageOpensWithTheStoredGroupsComputersAndMessages()
        {
            // The service account variable feeds the logon column of computers that have no user
            // of their own; finally clears it so other tests see it unset.
            Environment.SetEnvironmentVariable("COMPUTERS_SERVICE_ACCOUNT", @".\svcaccount");
            try
            {
                using (TestConsole console = new TestConsole().Open())
                {
                    TreeNode all = console.Tree.Nodes[0];
                    Assert.Equal("All computers", all.Text);
                    Assert.Equal(new[] { "Office", "Lab" }, all.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal("Computers: 5", console.Status);
                    // Dates are shown from their OADate values in the current culture, so the
                    // expected strings are built with the same conversion.
                    Assert.Equal("PC-UPTODATE|Reception|Office|Default protection|Yes|" + DateTime.FromOADate(46000.5) + "||corp\\admin",
                        console.Row("PC-UPTODATE"));
                    // Without its own logon user the row shows the configured account, with ".\"
                    // replaced by the machine name: ".\svcaccount" becomes MachineName +
                    // "\svcaccount".
                    Assert.Equal("PC-INSTALL||Office|Default protection|No (installation pending)|Unknown||" + Environment.MachineName + "\\svcaccount",
                        console.Row("PC-INSTALL"));
                    Assert.Equal("PC-UPDATE||Lab|Strict|No (update pending)|" + DateTime.FromOADate(45900.25) + "||lab\\tech",
                        console.Row("PC-UPDATE"));
                    Assert.Equal("PC-SCHEDULED||Lab|Strict|No (installation pending)|Unknown|" + DateTime.FromOADate(46400.75) + "|lab\\tech",
                        console.Row("PC-SCHEDULED"));
                    // A computer with no group or policy has empty columns and the "no policy
                    // assigned" status.
                    Assert.Equal("PC-NOPOLICY||||No (no policy assigned)|Unknown||", console.Row("PC-NOPOLICY"));
                    // The messages band fills after the page opens, so the test waits for it; the
                    // newest message, "Second", is listed first.
                    Ui.WaitFor(() => console.Field<Panel>("panelBand").Visible);
                    ListView messages = console.Field<ListView>("lvMessages");
                    Assert.Equal(new[] { "Second", "First" }, new[] { messages.Items[0].SubItems[1].Text, messages.Items[1].SubItems[1].Text });
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("COMPUTERS_SERVICE_ACCOUNT", null);
            }
        }

        [Fact]
        public void GroupListsOnlyItsComputers()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                console.SelectGroup("Lab");
                // Only the set of names is asserted, so the names are sorted before comparing.
                Assert.Equal(new[] { "PC-SCHEDULED", "PC-UPDATE" }, console.Rows().Select(r => r.Split('|')[0]).OrderBy(n => n));
                Assert.Equal("Computers: 2", console.Status);
            }
        }

        [Fact]
        public void ColumnClickSortsByItAndASecondClickReverses()
        {
            using (TestConsole console = new TestConsole().Open())
            {
                Func<string[]> names = () => console.Rows().Select(r => r.Split('|')[0]).ToArray();
                // The first click on column 0 sorts by name ascending; a second click on the same
                // column reverses the order.
                console.Call("lvComputers_ColumnClick", null, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "PC-INSTALL", "PC-NOPOLICY", "PC-SCHEDULED", "PC-UPDATE", "PC-UPTODATE" }, names());
                console.Call("lvComputers_ColumnClick", null, new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "PC-UPTODATE", "PC-UPDATE", "PC-SCHEDULED", "PC-NOPOLICY", "PC-INSTALL" }, names());
                // Column 5 sorts by last update ascending. Only the two dated rows at the end are
                // checked: 45900.25 comes before 46000.5.
                console.Call("lvComputers_ColumnClick", null, new ColumnClickEventArgs(5));
                Assert.Equal(new[] { "PC-UPDATE", "PC-UPTODATE" }, names().Skip(3));
                // Column 6 is the schedule, and PC-SCHEDULED is the only row that has one. It is
                // last after one click and first after the second.
                console.Call("lvComputers_ColumnClick", null, new ColumnClickEventArgs(6));
                Assert.Equal("PC-SCHEDULED", names().Last());
                console.Call("lvComputers_ColumnClick", null, new ColumnClickEventArgs(6));
                Assert.Equal("PC-SCHEDULED", names().First());
            }
            // The page opens sorted by last update: another group keeps the order by date, not
            // by the text of the number.
            string computers = "<Computers><Computer ComputerName='PC-NEW' ComputerGuid='{A}' GroupGuid='{G1}' LastDeployment='46000.5'/>" +
                "<Computer ComputerName='PC-OLD' ComputerGuid='{B}' GroupGuid='{G1}' LastDeployment='9.5'/></Computers>";
            // Compared as text, "9.5" would sort after "46000.5". PC-OLD coming first shows that
            // the values are compared as numbers.
            using (TestConsole console = new TestConsole("Computers.xml", computers).Open())
            {
                console.SelectGroup("Office");
                Assert.Equal(new[] { "PC-OLD", "PC-NEW" }, console.Rows().Select(r => r.Split('|')[0]));
            }
        }
    }
}
