/*
 * Exercises the one shared AntColony instance end to end. Problems come in through temp files read
 * by the program's own reader or through its generators. Runs are driven by Start with
 * StopConditions, and outcomes are read back from its counters, its route lists and the
 * SaveDataClass instance. Because every test changes the same singleton, each test first sets the
 * state it depends on by loading, clearing or resetting. The assembly attribute in the console
 * tests turns off parallel runs, so no test changes that state under another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ACO.Tests
{
    /// <summary>
    /// Jobs 2 to 13: the library as the window and the console call it.
    /// </summary>
    public class AntColonyTests
    {
        /// <summary>
        /// Every access returns the same singleton, so settings and results left by one test are
        /// visible to the next.
        /// </summary>
        private static AntColony Colony => AntColony.Instance;

        private static string TempFile(string text = null)
        {
            // Each call makes a new temporary subdirectory, so two paths never collide, even
            // within one test.
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "problem.txt");
            // With no text, no file is written and the path does not exist yet; the save tests
            // rely on this to check whether a file gets created.
            if (text != null)
            {
                File.WriteAllText(path, text);
            }
            return path;
        }

        /// <summary>Loads a problem from text through the program's own file reader.</summary>
        private static void Load(string text)
        {
            Colony.ReadProblemFromFile(TempFile(text));
        }

        private static StopConditions Cycles(int cycles)
        {
            // The first flag enables the time limit, as TheTimeLimitEndsARun shows, and the second
            // enables the cycle limit, so the cycle count set below is the limit in force.
            StopConditions stop = new StopConditions(false, true, false);
            stop.cyclusNumber = cycles;
            return stop;
        }

        private static double Length(List<int> row)
        {
            double length = 0;
            // Starting at 1 pairs each entry with the one before it, and a closed route repeats
            // its first city at the end, so the return leg is counted. For cities (0.1, 0.2) and
            // (0.4, 0.6), the route 0, 1, 0 gives 0.5 + 0.5 = 1.0.
            for (int i = 1; i < row.Count; i++)
            {
                City a = Colony.CityList[row[i - 1]], b = Colony.CityList[row[i]];
                length += Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
            }
            return length;
        }

        /// <summary>
        /// TSP: every city once and back to the start. VRP: from the depot (city 0) back to it, every
        /// other city once, at most one trip a vehicle.
        /// </summary>
        private static void AssertValidRoute(List<int> row)
        {
            int n = Colony.CityList.Count;
            // Both problem types must close the route where it began.
            Assert.Equal(row[0], row[row.Count - 1]);
            if (Colony.ProblemTyp == ProblemType.TSP)
            {
                // The first n entries, sorted, must be exactly 0 to n-1, so each city appears once
                // before the closing return.
                Assert.Equal(Enumerable.Range(0, n), row.Take(n).OrderBy(c => c));
                Assert.Equal(n + 1, row.Count);
            }
            else
            {
                Assert.Equal(0, row[0]);
                // The depot may appear many times, but the other entries, sorted, must be exactly
                // 1 to n-1, each city once.
                Assert.Equal(Enumerable.Range(1, n - 1), row.Where(c => c != 0).OrderBy(c => c));
                // A trip ends at each depot entry whose predecessor is not the depot, so
                // back-to-back depot entries add nothing: 0, 3, 1, 0, 2, 0 counts two trips.
                int trips = Enumerable.Range(1, row.Count - 1).Count(i => row[i] == 0 && row[i - 1] != 0);
                Assert.InRange(trips, 1, Colony.AgentNumber);
            }
        }

        // Eleven cities; as a VRP with three vehicles two cities are left over after the quota of 3.
        private const string Eleven = "\n0 0\n3 0\n6 0\n9 0\n9 3\n9 6\n6 6\n3 6\n0 6\n0 3\n4 3\n";

        private static void LoadEleven(ProblemType type)
        {
            // The constant begins with a newline, so the enum name "TSP" or "VRP" lands alone on
            // the first line, where the reader expects the type.
            Load(type + Eleven);
            // The file has no settings lines, so vehicles, ants and the pheromone factor are set
            // after loading. ResetStartsTheColonyAfresh expects every trail entry to equal the
            // factor 10 set here.
            Colony.AgentNumber = 3;
            Colony.AntNumber = 10;
            Colony.PheromoneFaktor = 10;
        }

        [Fact]
        public void LoadsTypeSettingsAndCitiesSkippingCommentsAndBlankLines()
        {
            // The interpolated 0.5 is written in the current culture's number format. The comment
            // line, the empty line and the whitespace-only line must all be skipped, leaving two
            // cities in file order.
            Load($"VRP\n# a comment\n!mrav 17\n!alpha 2\n!beta 3\n!rho {0.5}\n!vozila 4\n\n1 2\n   \n3 4\n");

            Assert.Equal(ProblemType.VRP, Colony.ProblemTyp);
            Assert.Equal(17, Colony.AntNumber);
            Assert.Equal(2, Colony.Alpha);
            Assert.Equal(3, Colony.Beta);
            Assert.Equal(0.5, Colony.Rho);
            Assert.Equal(4, Colony.AgentNumber);
            Assert.Equal(new[] { 1.0, 3.0 }, Colony.CityList.Select(c => c.X));
            Assert.Equal(new[] { 2.0, 4.0 }, Colony.CityList.Select(c => c.Y));
        }

        [Fact]
        public void AFileWithAnUnknownFirstLineGivesNoCities()
        {
            Load("TSP\n1 1\n2 2\n");
            // This second load has an unrecognised first line, and it must also remove the two
            // cities of the first load, so a bad file leaves no problem behind rather than the old
            // one.
            Load("CVRP\n1 1\n2 2\n");
            Assert.Empty(Colony.CityList);
        }

        [Fact]
        public void AnEmptyPathLeavesTheProblemAsItWas()
        {
            Colony.CreateProblemCircle(30);
            Colony.ProblemTyp = ProblemType.VRP;
            Colony.AgentNumber = 5;
            List<City> before = Colony.CityList.ToList();

            // An empty path must return without touching the cities, the type or the vehicle
            // count.
            Colony.ReadProblemFromFile("");

            Assert.Equal(before, Colony.CityList);
            Assert.Equal(ProblemType.VRP, Colony.ProblemTyp);
            Assert.Equal(5, Colony.AgentNumber);
        }

        [Theory]
        [InlineData(ProblemType.TSP)]
        [InlineData(ProblemType.VRP)]
        public void ASavedProblemLoadsBackTheSame(ProblemType type)
        {
            Colony.CreateRandomProblem(60);
            Colony.ProblemTyp = type;
            Colony.AgentNumber = 3;
            List<(double, double)> cities = Colony.CityList.Select(c => (c.X, c.Y)).ToList();
            string path = TempFile();
            Colony.SaveProblem(path);

            // Type and vehicle count are both changed before reading, so the asserts can pass only
            // if the file restores them.
            Colony.ProblemTyp = type == ProblemType.TSP ? ProblemType.VRP : ProblemType.TSP;
            Colony.AgentNumber = 1;
            Colony.ReadProblemFromFile(path);

            Assert.Equal(type, Colony.ProblemTyp);
            Assert.Equal(cities, Colony.CityList.Select(c => (c.X, c.Y)));
            // A VRP file brings back its 3 vehicles; for TSP the expected count is the 1 set just
            // before loading.
            Assert.Equal(type == ProblemType.VRP ? 3 : 1, Colony.AgentNumber);
        }

        [Fact]
        public void AnEmptyProblemIsNotSaved()
        {
            Colony.ClearProblem();
            string path = TempFile();

            // After ClearProblem there are no cities, and TempFile made no file yet, so the assert
            // shows that SaveProblem wrote nothing.
            Colony.SaveProblem(path);

            Assert.False(File.Exists(path));
        }

        [Fact]
        public void GeneratorsMakeTheirCityCountAndType()
        {
            Colony.CreateProblemCircle(60);
            Assert.Equal(60, Colony.CityList.Count);
            Assert.Equal(ProblemType.TSP, Colony.ProblemTyp);
            // The circle generator sets TSP and three vehicles, whatever came before.
            Assert.Equal(3, Colony.AgentNumber);
            // Under six cities the smallest layout (one step per quarter) is made.
            Colony.CreateProblemCircle(3);
            Assert.Equal(12, Colony.CityList.Count);
            Assert.DoesNotContain(Colony.CityList, c => double.IsNaN(c.X) || double.IsNaN(c.Y));

            Colony.ProblemTyp = ProblemType.VRP;
            // VRP was set first to show that the mesh generator switches back to TSP; a request
            // for 50 cities yields 49.
            Colony.CreateProblemMesh(50);
            Assert.Equal(49, Colony.CityList.Count);
            Assert.Equal(ProblemType.TSP, Colony.ProblemTyp);

            Colony.CreateRandomProblem(25);
            Assert.Equal(25, Colony.CityList.Count);
            // InRange is inclusive, so random coordinates must fall within 0 to 1.
            Assert.All(Colony.CityList, c => Assert.InRange(c.X, 0, 1));
            Assert.NotEqual(ProblemType.error, Colony.ProblemTyp);

            Colony.CreateAcoProblem();
            Assert.Equal(30, Colony.CityList.Count);
        }

        [Fact]
        public void AddCityGrowsTheProblemAndClearEmptiesIt()
        {
            Colony.ClearProblem();
            Colony.AddCity(0.1, 0.2);
            Colony.AddCity(0.4, 0.6);

            Assert.Equal(2, Colony.CityList.Count);
            Assert.Equal(0.4, Colony.CityList[1].X);
            // The expected 1.0 is the trip out and back between the two cities, 0.5 each way.
            Colony.Start(new AlgTypeACO(), PheromoneType.Length, Cycles(1));
            Assert.Equal(1.0, Colony.BestRouteList.Last().routeLength, 9);

            Colony.ClearProblem();
            Assert.Empty(Colony.CityList);
            // Clearing also drops the results of the earlier run, not just the cities.
            Assert.Empty(Colony.BestRouteList);
        }

        public static IEnumerable<object[]> Runs()
        {
            // Yields one Greedy case per problem type, paired only with Length pheromone. It also
            // pairs each of five ACO variants with every PheromoneType value; the empty option
            // sets none of the flags.
            foreach (ProblemType type in new[] { ProblemType.TSP, ProblemType.VRP })
            {
                yield return new object[] { type, "Greedy", PheromoneType.Length };
                foreach (string option in new[] { "", "Elitism", "FootStepping", "MinMax", "System" })
                {
                    foreach (PheromoneType pheromone in Enum.GetValues<PheromoneType>())
                    {
                        yield return new object[] { type, option, pheromone };
                    }
                }
            }
        }

        [Theory]
        [MemberData(nameof(Runs))]
        public void ARunFindsAValidRouteAndRecordsItsResults(ProblemType type, string option, PheromoneType pheromone)
        {
            LoadEleven(type);
            // The option name turns on at most one of the four ACO flags.
            AlgType alg = option == "Greedy" ? new AlgTypeGreedy()
                : new AlgTypeACO(option == "Elitism", option == "FootStepping", option == "MinMax", option == "System");

            Colony.Start(alg, pheromone, Cycles(5));

            Assert.Equal(5, Colony.CyclusCounter);
            // One average route length is recorded per cycle.
            Assert.Equal(5, Colony.AverageRouteLength.Count);
            AssertValidRoute(Colony.BestRouteCityRow);
            // The stored best length must match the Euclidean length recomputed from the stored
            // city row, to 9 decimals.
            Assert.Equal(Length(Colony.BestRouteCityRow), Colony.BestRouteList.Last().routeLength, 9);
            // The best route can be no longer than the shortest per-cycle average; 1e-9 absorbs
            // floating-point rounding.
            Assert.True(Colony.BestRouteList.Last().routeLength <= Colony.AverageRouteLength.Min() + 1e-9);
            Assert.True(Colony.LastOptimizationDuration >= TimeSpan.Zero);
        }

        [Fact]
        public void BestResultsOnlyImprove()
        {
            LoadEleven(ProblemType.TSP);
            Colony.Start(new AlgTypeACO(), PheromoneType.Length, Cycles(30));

            List<ResultFound> results = Colony.BestRouteList;
            for (int i = 1; i < results.Count; i++)
            {
                // An entry is added only on strict improvement: each is shorter than the one
                // before and found in a later cycle.
                Assert.True(results[i].routeLength < results[i - 1].routeLength);
                Assert.True(results[i].CyclusesNeeded > results[i - 1].CyclusesNeeded);
            }
        }

        [Fact]
        public void ARunNeedsTwoCities()
        {
            Colony.ClearProblem();
            Colony.AddCity(1, 1);

            Colony.Start(new AlgTypeACO(), PheromoneType.Length, Cycles(3));

            // With one city, Start returns before running any cycle.
            Assert.Equal(0, Colony.CyclusCounter);
        }

        [Fact]
        public void TheTimeLimitEndsARun()
        {
            LoadEleven(ProblemType.TSP);
            StopConditions stop = new StopConditions(true, false, false);
            stop.optimizationTime = TimeSpan.FromMilliseconds(300);

            Colony.Start(new AlgTypeACO(), PheromoneType.Length, stop);

            // The lower bound shows the run lasts the full 300 ms; the 5 s upper bound leaves room
            // for the final cycle to finish.
            Assert.InRange(Colony.LastOptimizationDuration, TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(5));
            Assert.True(Colony.CyclusCounter > 0);
        }

        [Fact]
        public void TheCycleLimitCountsFromTheStartOfTheRun()
        {
            LoadEleven(ProblemType.TSP);
            StopConditions stop = new StopConditions(true, true, true);
            // All three limits are on and five minutes is far off, so the cycle limit of 7 is what
            // ends the run.
            stop.optimizationTime = TimeSpan.FromMinutes(5);
            stop.cyclusNumber = 7;

            Colony.Start(new AlgTypeACO(), PheromoneType.Length, stop);

            Assert.Equal(7, Colony.CyclusCounter);
        }

        [Fact]
        public async Task TheStopFileEndsARunAndIsOnWithoutOtherLimits()
        {
            LoadEleven(ProblemType.TSP);
            // The file is in the working directory before the run starts. Start must see it before
            // its first cycle and stop with no cycles run, even with all three flags off.
            File.WriteAllText("stop.me", "");
            try
            {
                Task run = Task.Run(() =>
                    Colony.Start(new AlgTypeACO(), PheromoneType.Length, new StopConditions(false, false, false)));

                // WhenAny returns the run task only if it ends within 10 seconds; otherwise it
                // returns the delay, and the Same check fails instead of the test hanging.
                Assert.Same(run, await Task.WhenAny(run, Task.Delay(10000)));
                Assert.Equal(0, Colony.CyclusCounter);
            }
            finally
            {
                // Deleted in finally, because a left-over stop file would end every later run in
                // this directory at once.
                File.Delete("stop.me");
            }
        }

        [Fact]
        public void AStepAddsOneCycle()
        {
            LoadEleven(ProblemType.VRP);
            Colony.Start(new AlgTypeACO(), PheromoneType.Length, Cycles(3));

            StopConditions step = new StopConditions(false, true, false);
            // The cycle limit is checked against the running total, so one more than the current
            // count makes the second Start add exactly one cycle to the three already done.
            step.cyclusNumber = Colony.CyclusCounter + 1;
            Colony.Start(new AlgTypeACO(), PheromoneType.Length, step);

            Assert.Equal(4, Colony.CyclusCounter);
            // The average list grows to four, so a second Start keeps the earlier cycle results.
            Assert.Equal(4, Colony.AverageRouteLength.Count);
        }

        [Fact]
        public void ResetStartsTheColonyAfresh()
        {
            LoadEleven(ProblemType.TSP);
            Colony.Start(new AlgTypeACO(), PheromoneType.Length, Cycles(3));

            Colony.Reset();

            Assert.Equal(0, Colony.CyclusCounter);
            Assert.Empty(Colony.BestRouteList);
            Assert.Empty(Colony.BestRouteCityRow);
            Assert.Empty(Colony.AverageRouteLength);
            // After Reset, every trail entry holds the pheromone factor 10 from LoadEleven; Cast
            // flattens the two-dimensional array.
            Assert.All(Colony.trail.Cast<double>(), t => Assert.Equal(10, t));
            // The trail is an 11 by 11 matrix, one entry per ordered pair of the eleven cities.
            Assert.Equal(11 * 11, Colony.trail.Length);
        }

        [Fact]
        public void TheProblemTypeTogglesAndRefusesError()
        {
            Colony.ProblemTyp = ProblemType.TSP;
            Colony.ProblemTyp = ProblemType.VRP;
            Assert.Equal(ProblemType.VRP, Colony.ProblemTyp);

            Colony.ProblemTyp = ProblemType.error;
            // Assigning error is ignored, so VRP stays; a real type can still be set afterwards.
            Assert.Equal(ProblemType.VRP, Colony.ProblemTyp);

            Colony.ProblemTyp = ProblemType.TSP;
            Assert.Equal(ProblemType.TSP, Colony.ProblemTyp);
        }

        [Fact]
        public void ParametersOutsideTheirRangesAreIgnored()
        {
            // In-range values are set first, so each refused assignment below shows up as the
            // value staying put.
            Colony.AgentNumber = 2;
            Colony.AntNumber = 20;
            Colony.Alpha = 1.5;
            Colony.Beta = 2.5;
            Colony.Rho = 0.6;
            Colony.PheromoneFaktor = 8;

            Colony.AgentNumber = 0;
            Colony.AgentNumber = 1000;
            Colony.AntNumber = 0;
            Colony.AntNumber = 10000;
            Colony.Alpha = -0.1;
            Colony.Alpha = 1000.1;
            Colony.Beta = -0.1;
            Colony.Beta = 1000.1;
            Colony.Rho = -0.1;
            Colony.Rho = 1.1;
            Colony.PheromoneFaktor = 0;

            Assert.Equal(2, Colony.AgentNumber);
            Assert.Equal(20, Colony.AntNumber);
            Assert.Equal(1.5, Colony.Alpha);
            Assert.Equal(2.5, Colony.Beta);
            Assert.Equal(0.6, Colony.Rho);
            Assert.Equal(8, Colony.PheromoneFaktor);

            // These edge values are accepted: 999 vehicles, 9999 ants, alpha 0 and rho 1. By
            // contrast, 1000 vehicles, 10000 ants, negative alpha and rho above 1 were refused.
            Colony.AgentNumber = 999;
            Colony.AntNumber = 9999;
            Colony.Alpha = 0;
            Colony.Rho = 1;
            Assert.Equal(999, Colony.AgentNumber);
            Assert.Equal(9999, Colony.AntNumber);
            Assert.Equal(0, Colony.Alpha);
            Assert.Equal(1, Colony.Rho);
        }

        [Fact]
        public void ResultsSaveReadableOrAsATable()
        {
            LoadEleven(ProblemType.VRP);
            // The first ACO flag is Elitism, which the readable file names as the algorithm type.
            Colony.Start(new AlgTypeACO(true, false, false, false), PheromoneType.Simple, Cycles(4));
            string best = Colony.BestRouteList.Last().routeLength.ToString();
            string readable = TempFile(), table = TempFile();

            // The save string is reset before each save, so neither file carries text from earlier
            // runs.
            SaveDataClass.Instance.ResetSaveString();
            Assert.True(SaveDataClass.Instance.SaveReadableResults(readable));
            SaveDataClass.Instance.ResetSaveString();
            Assert.True(SaveDataClass.Instance.SaveTableResults(table));
            // Saving the table twice to one path appends a second, identical row under the single
            // header, giving three lines.
            Assert.True(SaveDataClass.Instance.SaveTableResults(table));

            string text = File.ReadAllText(readable);
            // Readable lines end in "\r\n" here, whatever the platform's newline.
            Assert.Contains("najbolja ruta: " + best + "\r\n", text);
            Assert.Contains("broj gradova: 11\r\n", text);
            Assert.Contains("broj vozila: 3\r\n", text);
            Assert.Contains("broj ciklusa: 4\r\n", text);
            Assert.Contains("Tip algoritma: Elitism\r\n", text);
            Assert.Contains("Tip feromona: Simple\r\n", text);

            string[] lines = File.ReadAllLines(table);
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("najbolja ruta;", lines[0]);
            Assert.Equal(lines[1], lines[2]);
            // In the table, column 0 is the best length, column 3 the city count and column 4 the
            // vehicle count.
            Assert.Equal(new[] { best, "11", "3" }, lines[1].Split(';').Where((_, i) => i == 0 || i == 3 || i == 4));
        }

        [Fact]
        public void ASeriesWritesOneHeaderAndARowPerRun()
        {
            LoadEleven(ProblemType.TSP);
            SaveDataClass.Instance.ResetSaveString();
            foreach (int ants in new[] { 2, 4, 6 })
            {
                // Reset between runs, so each row describes one run from scratch.
                Colony.Reset();
                Colony.AntNumber = ants;
                Colony.Start(new AlgTypeACO(), PheromoneType.Simple, Cycles(2));
                SaveDataClass.Instance.AddForSeries();
            }
            string path = TempFile();

            Assert.True(SaveDataClass.Instance.Save(path));

            string[] lines = File.ReadAllLines(path);
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("najbolja ruta;", lines[0]);
            // Column 5 holds the ant count, so the rows must appear in run order.
            Assert.Equal(new[] { "2", "4", "6" }, lines.Skip(1).Select(l => l.Split(';')[5]));
        }
    }
}
