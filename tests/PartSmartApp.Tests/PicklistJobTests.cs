/*
 * Each test writes the configuration with ProgramRun.WriteConfig("1", "2"), builds a request
 * around a fresh id, runs the program on it with ProgramRun.Run and then checks the Picklist and
 * PicklistDetail rows found by that id with ProgramRun.Query. The first test covers a normal save.
 * The second covers a detail whose insert fails. The third covers a failed login. In the last two
 * cases no header row may remain.
 */
using System;
using System.Linq;
using Xunit;

namespace PartSmartApp.Tests
{
    /// <summary>The pick-list job against MariaDB through the SQL Server stand-in.</summary>
    public class PicklistJobTests
    {
        private static string Request(string externalId, string lastQuantity)
        {
            // The request has a header for "Smith" with two detail items. A null lastQuantity
            // leaves the second item without a dQ line, and the first test then expects 1.0000 for
            // it.
            return "HI " + externalId + "\nhN Smith\nhS S\nDI 1\ndM BRG\ndP 1234-567\ndQ 3\nDI 2\ndM ECH\ndP P021007240\n" + (lastQuantity == null ? "" : "dQ " + lastQuantity + "\n");
        }

        [Fact]
        public void PicklistAndItsDetailsAreSaved()
        {
            ProgramRun.WriteConfig("1", "2");
            // Twelve hex characters of a new GUID give each run its own ExternalID, so rows from
            // other runs or tests never match the queries.
            string id = Guid.NewGuid().ToString("N").Substring(0, 12);

            ProgramRun.Result run = ProgramRun.Run(Request(id, null));

            // After a successful save the request file is gone. In the failing case the test
            // asserts that it still exists.
            Assert.False(System.IO.File.Exists(run.Request));
            Assert.Equal("Smith - ", ((string)ProgramRun.Query("SELECT Name FROM Picklist WHERE ExternalID = @id", "@id", id).Single()).Substring(0, 8));
            Assert.Equal("PARTSMART|Sales Order|1|SuperUser", ProgramRun.Query(
                "SELECT CONCAT(Source, '|', Memo, '|', LocationID, '|', LastModifiedBy) FROM Picklist WHERE ExternalID = @id", "@id", id).Single());
            Assert.Equal(new object[] { "BNS|194|1234-567|3.0000", "ECO|421|P021007240|1.0000" }, ProgramRun.Query(
                "SELECT CONCAT(d.Pricebook, '|', d.OEMVendorNumber, '|', d.ItemNumber, '|', d.QtyRequest) FROM PicklistDetail d JOIN Picklist p ON p.ID = d.Picklist_ID WHERE p.ExternalID = @id ORDER BY d.ID", "@id", id).ToArray());
        }

        [Fact]
        public void DetailThatFailsToSaveLeavesNoHeader()
        {
            ProgramRun.WriteConfig("1", "2");
            string id = Guid.NewGuid().ToString("N").Substring(0, 12);

            // The quantity is too large for the QtyRequest column, so the second detail's insert fails.
            ProgramRun.Result run = ProgramRun.Run(Request(id, "123456789012"));

            // No header row means the header insert was undone together with the failed detail,
            // not left behind on its own.
            Assert.Empty(ProgramRun.Query("SELECT ID FROM Picklist WHERE ExternalID = @id", "@id", id));
            Assert.Contains("...at PartSmartApp.SavePicklist", run.Log);
            // The order is not lost: the request is kept.
            Assert.True(System.IO.File.Exists(run.Request));
        }

        [Fact]
        public void FailedLoginLeavesThePicklistUnsaved()
        {
            ProgramRun.WriteConfig("1", "2");
            string id = Guid.NewGuid().ToString("N").Substring(0, 12);
            ProgramRun.Query("UPDATE Users SET Password = @pw WHERE Username = 'SuperUser'; SELECT 1", "@pw", "changed");
            try
            {
                ProgramRun.Result run = ProgramRun.Run(Request(id, null));

                Assert.Empty(ProgramRun.Query("SELECT ID FROM Picklist WHERE ExternalID = @id", "@id", id));
                Assert.Contains("Object is not valid and can not be saved...at PartSmartApp.SavePicklist", run.Log);
            }
            finally
            {
                // The finally block restores the SuperUser password even when an assertion fails,
                // so tests that run later can still log in.
                ProgramRun.Query("UPDATE Users SET Password = @pw WHERE Username = 'SuperUser'; SELECT 1", "@pw", "<password>");
            }
        }
    }
}
