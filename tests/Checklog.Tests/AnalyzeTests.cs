/*
 * Tests the EC analysis against EC.csv files written into a fresh temporary folder. The
 * constructor makes that folder the process's current directory, and Dispose restores the old
 * directory and deletes the folder. Each test writes readings with WriteEC, or writes nothing, and
 * then either runs the program's entry point with console output captured, or checks the message
 * returned by AnalyzeEC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Checklog.Tests
{
    public class AnalyzeTests : IDisposable
    {
        /// <summary>
        /// Saved because the current directory is shared by the whole process and has to be
        /// restored afterwards.
        /// </summary>
        private readonly string previousDirectory = Environment.CurrentDirectory;
        private readonly DirectoryInfo folder = Directory.CreateTempSubdirectory();

        public AnalyzeTests()
        {
            // The relative path "EC.csv" used in WriteEC now resolves inside the temporary folder.
            Environment.CurrentDirectory = folder.FullName;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            // Passing true also deletes EC.csv along with the folder.
            folder.Delete(true);
        }

        // A header, then per reading a comment line and a row whose first field is quoted and
        // holds a comma; the reading stands in column 38.
        private static void WriteEC(params int[] readings)
        {
            var lines = new List<string> { "header" };
            foreach (int reading in readings)
            {
                lines.Add("# comment");
                // For reading 90 the row is "1,5", thirty-seven zeros, 90, 0; splitting on every
                // comma would push 90 one field later.
                lines.Add("\"1,5\"," + string.Concat(Enumerable.Repeat("0,", 37)) + reading + ",0");
            }
            File.WriteAllLines("EC.csv", lines);
        }

        private static string AnalyzeMessage()
        {
            new Analyze().AnalyzeEC(out string msg);
            return msg;
        }

        [Fact]
        public void ProgramPrintsFanErrorForTwoConsecutiveHighReadings()
        {
            WriteEC(50, 90, 95);
            // Console.Out is process-wide, so the finally block puts it back even if the entry
            // point throws.
            TextWriter previousOut = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                typeof(Analyze).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(previousOut);
            }
            Assert.Equal("Fan Error" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void ReadingBelow90BetweenHighReadingsLeavesMessageEmpty()
        {
            // The 89 between the two 95s means no two high readings are consecutive.
            WriteEC(95, 89, 95);
            Assert.Equal("", AnalyzeMessage());
        }

        [Fact]
        public void MissingFileLeavesMessageEmpty()
        {
            // Nothing is written, so the folder holds no EC.csv.
            Assert.Equal("", AnalyzeMessage());
        }
    }
}
