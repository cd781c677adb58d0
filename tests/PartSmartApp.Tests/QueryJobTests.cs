/*
 * Each test sets the location and price level with WriteConfig, then runs the program on a request
 * through ProgramRun.Run and checks the response lines or the log it wrote. WriteConfig comes
 * first because the program reads that shared file when it starts. The tests run one at a time,
 * since they share that file and the log.
 */
using Xunit;

namespace PartSmartApp.Tests
{
    /// <summary>
    /// The part query against the demo data (db/demo.sql) through the SQL Server stand-in. Money goes
    /// back in whole cents and quantities in whole units, rounded half-up.
    /// </summary>
    public class QueryJobTests
    {
        [Fact]
        public void PartsComeBackFromInventoryAndCatalog()
        {
            ProgramRun.WriteConfig("1", "2");

            ProgramRun.Result run = ProgramRun.Run("SI 1234-567\nsE BRG\ns*\nSI 7654-321\nsE BRG\nsP 1\ns*\n");

            Assert.Equal(new[]
            {
                "$V 4.0",
                "SB A-01", "sP 2000", "sC 1013", "sD Ball bearing", "sI 1234-567", "sM 2", "sE BRG", "sO 13", "sS 2000",
                "SP 3999", "sC 2134", "sD Drive belt", "sI 7654-321", "sM 0", "sE BRG", "sO 0", "sS 3999",
            }, run.Response);
            // The AppSettings message is removed first, so that only some other LoadConfiguration
            // failure in the log fails the test.
            Assert.DoesNotContain("...at PartSmartApp.LoadConfiguration:", run.Log.Replace("...at PartSmartApp.LoadConfiguration: AppSettings", ""));
        }

        [Fact]
        public void MappedVendorOverridesTheBuiltInTable()
        {
            ProgramRun.WriteConfig("1", "2");

            // ECH is ECH/420 in the program's table; the database maps it to the ECO price book.
            ProgramRun.Result run = ProgramRun.Run("SI P021007240\nsE ECH\ns*\n");

            Assert.Contains("sD Air filter", run.Response);
            Assert.Contains("sS 1235", run.Response);
        }

        [Fact]
        public void PriceLevelChoosesTheCustomerPriceAndFallsBackToList()
        {
            const string request = "SI 1234-567\nsE BRG\ns*\n";

            ProgramRun.WriteConfig("1", "3");
            Assert.Contains("sP 1750", ProgramRun.Run(request).Response);

            ProgramRun.WriteConfig("1", "7");
            // Level 7 and, below, an empty level both give 2000, the same price that level 2
            // returns in the first test, so a level without its own price falls back.
            Assert.Contains("sP 2000", ProgramRun.Run(request).Response);

            ProgramRun.WriteConfig("1", "");
            Assert.Contains("sP 2000", ProgramRun.Run(request).Response);
        }

        [Fact]
        public void RecordsWithoutIdentifierAreDroppedAndUnknownPartsKeepTheirValues()
        {
            ProgramRun.WriteConfig("1", "2");

            ProgramRun.Result run = ProgramRun.Run("SD No identifier\nsE BRG\ns*\nSI NOPE-1\nsE BRG\nsD Unknown part\nsO 4\ns*\n");

            // The first record, which has no sI line, is missing from the response, while NOPE-1
            // comes back with only its own request values.
            Assert.Equal(new[] { "$V 4.0", "SD Unknown part", "sI NOPE-1", "sE BRG", "sO 4" }, run.Response);
            Assert.Contains("NOPE-1 is not in catalog or inventory", run.Log);
        }
    }
}
