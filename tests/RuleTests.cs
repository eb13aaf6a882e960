using System;
using System.Collections.Generic;
using Computers;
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
            sorted.Sort((x, y) => x.value.CompareTo(y.value));
            Assert.Equal(new[] { 2, 0, 1 }, new[] { sorted[0].index, sorted[1].index, sorted[2].index });
            Assert.Equal(1, sorted.GetObjectForValue("c").index);
            Assert.Null(sorted.GetObjectForValue("d"));

            TSafeDictionary<string, int> lists = new TSafeDictionary<string, int>();
            lists.Add("", 1);
            lists[""] = 2;
            Assert.True(lists.ContainsKey(""));
            Assert.Equal(2, lists[""]);
            Assert.Throws<KeyNotFoundException>(() => lists["{G1}"]);
        }
    }
}
