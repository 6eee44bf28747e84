using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ACO.Tests
{
    /// <summary>
    /// Job 1: the built console program, started as a user starts it.
    /// </summary>
    public class ConsoleRunnerTests
    {
        private static int RunConsole(string workDir, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = workDir };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ConsoleRunner.dll"));
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using Process process = Process.Start(start);
            Assert.True(process.WaitForExit(60000));
            return process.ExitCode;
        }

        // TSP: ten cities on the edge of a 4 x 1 rectangle, shortest tour 10.
        // VRP: depot at 0 and cities at 1..4 on a line, two vehicles; the first takes three cities
        // (its quota of two plus the leftover one), so the best split is {2,3,4} and {1}: 8 + 2.
        [Theory]
        [InlineData("TSP\n0 0\n1 0\n2 0\n3 0\n4 0\n4 1\n3 1\n2 1\n1 1\n0 1\n", 10, 10, 1)]
        [InlineData("VRP\n!vozila 2\n0 0\n1 0\n2 0\n3 0\n4 0\n", 10, 5, 2)]
        public void OptimisesAProblemFileAndWritesTheTable(string problem, double best, int cities, int vehicles)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "problem.txt"), problem);

            Assert.Equal(0, RunConsole(dir, "problem.txt", "results.txt", "1"));

            string[] lines = File.ReadAllLines(Path.Combine(dir, "results.txt"));
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("najbolja ruta;", lines[0]);
            string[] row = lines[1].Split(';');
            Assert.Equal(best, double.Parse(row[0]), 6);
            Assert.Equal(cities.ToString(), row[3]);
            Assert.Equal(vehicles.ToString(), row[4]);
            Assert.Equal("Elitism, MinMax, System", row[11]);
            Assert.Equal("Exponential", row[12]);
        }

        [Fact]
        public void WithNoArgumentWritesNothing()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;

            Assert.Equal(0, RunConsole(dir));

            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }
    }
}
