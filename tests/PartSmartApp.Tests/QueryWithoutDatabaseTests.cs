using System.IO;
using Xunit;

namespace PartSmartApp.Tests
{
    public class QueryWithoutDatabaseTests
    {
        /// <summary>
        /// With no database to answer, each lookup fails and is logged, and the part goes back with
        /// the values of its request; the request is kept as CopyOfInput.tmp and deleted.
        /// </summary>
        [Fact]
        public void FailedLookupsAnswerWithTheRequestValues()
        {
            ProgramRun.WriteConfig("1", "2");
            string program = ProgramRun.CopyProgram("127.0.0.1,1;Connect Timeout=2");
            string request = "SI 1234-567\nsE BRG\nsD Bearing\nsP 1999\ns*\n";

            ProgramRun.Result run = ProgramRun.Run(request, program);

            Assert.Equal(new[] { "$V 4.0", "SP 1999", "sD Bearing", "sI 1234-567", "sE BRG" }, run.Response);
            Assert.False(File.Exists(run.Request));
            Assert.Equal(request, File.ReadAllText(Path.Combine(ProgramRun.AppData, "CopyOfInput.tmp")));
            Assert.Contains("...at PartSmartApp.RetrieveDataFromWinNetStar", run.Log);
            Assert.Contains("Query Response sent to PartSmart client app", run.Log);
        }
    }
}
