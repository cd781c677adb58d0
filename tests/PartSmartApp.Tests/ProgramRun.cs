using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Every run shares the program's config and log folder, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PartSmartApp.Tests
{
    /// <summary>
    /// Starts PartSmartApp.exe as the parts catalog does, `PartSmartApp.exe request response`, under
    /// the runtime that runs the tests (Mono, with MONO_IOMAP=all for the program's backslash paths).
    /// </summary>
    internal static class ProgramRun
    {
        internal static readonly string AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELLATIA", "TELLATIA.WinNetStar");

        internal class Result
        {
            internal string Request;
            internal string[] Response;
            internal string Log;
        }

        /// <summary>The folder the program was built to, beside the one the tests were built to.</summary>
        internal static string ProgramFolder
        {
            get
            {
                string tests = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
                string root = tests;
                while (!Directory.Exists(Path.Combine(root, "PartSmartApp")))
                    root = Path.GetDirectoryName(root);
                string configuration = new DirectoryInfo(tests).Parent.Name;
                return Path.Combine(root, "PartSmartApp", "bin", configuration, "net48");
            }
        }

        /// <summary>A copy of the program whose connection string points at another server.</summary>
        internal static string CopyProgram(string dataSource)
        {
            string copy = Path.Combine(Path.GetTempPath(), "PartSmartApp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            foreach (string file in Directory.GetFiles(ProgramFolder))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            string config = Path.Combine(copy, "PartSmartApp.exe.config");
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "Data Source=[^;]*", "Data Source=" + dataSource));
            return copy;
        }

        /// <summary>PartSmartApp.dat: data portal URL, two unused lines, location ID, price level.</summary>
        internal static void WriteConfig(string locationId, string priceLevel)
        {
            Directory.CreateDirectory(AppData);
            File.WriteAllLines(Path.Combine(AppData, "PartSmartApp.dat"), new[] { "", "", "", locationId, priceLevel });
        }

        /// <summary>A connection to the program's database, by the connection string of its config file.</summary>
        internal static SqlConnection OpenDatabase()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(Path.Combine(ProgramFolder, "PartSmartApp.exe"));
            SqlConnection cn = new SqlConnection(config.ConnectionStrings.ConnectionStrings["WinNetStarApp"].ConnectionString);
            cn.Open();
            return cn;
        }

        /// <summary>Runs one SQL statement with its parameters (name, value, name, value…) and returns the first column of its rows.</summary>
        internal static List<object> Query(string sql, params object[] parameters)
        {
            List<object> values = new List<object>();
            using (SqlConnection cn = OpenDatabase())
            using (SqlCommand cm = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    cm.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                using (SqlDataReader dr = cm.ExecuteReader())
                    while (dr.Read())
                        values.Add(dr.GetValue(0));
            }
            return values;
        }

        internal static Result Run(string request, string programFolder = null)
        {
            Directory.CreateDirectory(AppData);
            string log = Path.Combine(AppData, "PartSmartApp.log");
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
            string work = Path.Combine(Path.GetTempPath(), "PartSmartAppRun-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            Result result = new Result { Request = Path.Combine(work, "bsio_in.tmp") };
            string responseFile = Path.Combine(work, "bsio_out.tmp");
            File.WriteAllText(result.Request, request);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(programFolder ?? ProgramFolder, "PartSmartApp.exe") + "\" \"" + result.Request + "\" \"" + responseFile + "\"");
            start.UseShellExecute = false;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(120000), "PartSmartApp did not finish");
                Assert.Equal(0, process.ExitCode);
            }
            result.Response = File.Exists(responseFile) ? File.ReadAllLines(responseFile) : null;
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read))
            {
                stream.Position = logStart;
                result.Log = new StreamReader(stream).ReadToEnd();
            }
            return result;
        }
    }
}
