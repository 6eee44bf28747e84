/*
 * Fills the shared AntColony.Instance with a problem: its cities, its problem type and, when read
 * from a file, the colony parameters. Callers reach OpenProblemClass through its lazily created
 * Instance, and the methods write into AntColony.Instance instead of returning values.
 * ReadProblemFromFile parses a header line, then comment, parameter and coordinate lines.
 * MakeCircle, MakeCube, MakeRandom and MakeACOLetters generate cities instead. Only MakeCircle
 * clears cityList first, so the other methods append to any points already there.
 */
using System;
using System.IO;
using System.Linq;

namespace ACO {
    internal class OpenProblemClass {

        private static OpenProblemClass instance;

        /// <summary>
        /// Reads the Problem from a given "path_string" .txt file. It sets the values in AntColony.Instance for the amount of ants, alpha, beta, rho
        /// and "AgentNumber" (car/ant numbers for VRP problem type).
        /// Detects also the problem type (VRP or TSP) by reading the start of the first line of the file.
        /// Inserts the cities with X,Y values in the correct "cityList" (into the AntColony.Instance).
        /// </summary>
        internal void ReadProblemFromFile(string filePath) {
            // An empty path returns before any file is opened and leaves AntColony.Instance
            // unchanged.
            if (filePath == "") return;
            using FileStream stream = new FileStream(filePath, FileMode.Open);
            using StreamReader reader = new StreamReader(stream);

            // Only the header's prefix decides the type. Any other header returns at once, so
            // ProblemTyp keeps its earlier value and no cities are added.
            string line = reader.ReadLine();
            if (line.StartsWith("TSP")) AntColony.Instance.ProblemTyp = ProblemType.TSP;
            else if (line.StartsWith("VRP")) AntColony.Instance.ProblemTyp = ProblemType.VRP;
            else { reader.Close(); stream.Close(); return; }
            while ((line = reader.ReadLine()) != null) {
                // Blank lines are skipped like comments.
                if (string.IsNullOrWhiteSpace(line)) continue;
                // Dispatch uses only the first character: '#' lines are comments, '!' lines set
                // parameters, and every other line is read as a city.
                switch (line[0]) {
                    case '#':
                        break;
                    case '!':
                        // Each key is tested separately, and its value is the second token split
                        // on single spaces, e.g. "!alpha 1.5" sets Alpha to 1.5. Unknown '!' keys
                        // are ignored.
                        if (line.StartsWith("!mrav")) AntColony.Instance.AntNumber = int.Parse(line.Split(' ')[1]);
                        if (line.StartsWith("!alpha")) AntColony.Instance.Alpha = double.Parse(line.Split(' ')[1]);
                        if (line.StartsWith("!beta")) AntColony.Instance.Beta = double.Parse(line.Split(' ')[1]);
                        if (line.StartsWith("!rho")) AntColony.Instance.Rho = double.Parse(line.Split(' ')[1]);
                        if (line.StartsWith("!vozila")) AntColony.Instance.AgentNumber = int.Parse(line.Split(' ')[1]);
                        break;
                    default:
                        // The first two space-separated tokens become the coordinates, e.g. "0.3
                        // 0.7" appends City(0.3, 0.7). double.Parse uses the current culture's
                        // decimal separator.
                        double x = double.Parse(line.Split(' ')[0]);
                        double y = double.Parse(line.Split(' ')[1]);
                        AntColony.Instance.cityList.Add(new City(x, y));
                        break;
                }
            }
            reader.Close();
            stream.Close();
        }


        internal void MakeCircle(int cityNumber) {
            // Setting the type, fixing AgentNumber at 3 and emptying cityList make the ring
            // replace any earlier problem.
            AntColony.Instance.ProblemTyp = ProblemType.TSP;
            AntColony.Instance.AgentNumber = 3;
            AntColony.Instance.cityList.Clear();
            int i = 0;
            double offsetX = 0, offsetY = 0;
            // Rounding cityNumber / 12 gives the steps per quarter arc, e.g. 60 gives 5, and at
            // least one; each step places up to four mirrored points on three rings.
            int cNumber = Math.Max(1, (int)Math.Round(cityNumber / 12d));
            // Running i from 0 to cNumber inclusive yields 12 * cNumber cities: 6 at i = 0, 12 at
            // each middle step and 6 at i = cNumber. For example, 60 gives 6 + 4*12 + 6 = 60,
            // while 50 rounds to 4 and gives 48.
            for (i = 0; i < cNumber + 1; i++) {
                offsetX = 220 * Math.Cos(i * 3.1412 / (cNumber * 2));
                offsetY = 220 * Math.Sin(i * 3.1412 / (cNumber * 2));
                AntColony.Instance.cityList.Add(new City(275 + offsetX, 275 + offsetY));
                AntColony.Instance.cityList.Add(new City(275 + offsetX / 3, 275 + offsetY / 3));
                AntColony.Instance.cityList.Add(new City(275 + offsetX * 2 / 3, 275 + offsetY * 2 / 3));
                // At i = cNumber, offsetX is 220*cos(1.5706), about 0.04, so the -x copies would
                // nearly repeat the +x points.
                if (i < cNumber) {
                    AntColony.Instance.cityList.Add(new City(275 - offsetX, 275 + offsetY));
                    AntColony.Instance.cityList.Add(new City(275 - offsetX / 3, 275 + offsetY / 3));
                    AntColony.Instance.cityList.Add(new City(275 - offsetX * 2/3, 275 + offsetY *2/ 3));
                }
                // At i = 0, offsetY is 0, so the -y copies would repeat the +y points.
                if (i > 0&&i<cNumber) {
                    AntColony.Instance.cityList.Add(new City(275 + offsetX, 275 - offsetY));
                    AntColony.Instance.cityList.Add(new City(275 + offsetX / 3, 275 - offsetY / 3));
                    AntColony.Instance.cityList.Add(new City(275 + offsetX *2/3, 275 - offsetY *2/3));

                }
                if (i!=0) {
                    AntColony.Instance.cityList.Add(new City(275 - offsetX, 275 - offsetY));
                    AntColony.Instance.cityList.Add(new City(275 - offsetX / 3, 275 - offsetY / 3));
                    AntColony.Instance.cityList.Add(new City(275 - offsetX * 2 / 3, 275 - offsetY * 2 / 3));
                }
            }
        }
        /// <summary>
        /// Appends a square grid of round(sqrt(citynumber)) points per side, e.g. 50 gives 7 per
        /// side and 49 cities. AgentNumber and the existing list stay untouched.
        /// </summary>
        internal void MakeCube(int citynumber) {
            AntColony.Instance.ProblemTyp = ProblemType.TSP;
            int i = 0;
            int j = 0;
            int citynumberSqrt = (int)Math.Round(Math.Sqrt(citynumber));
            // This spacing keeps coordinates between spaceRate/10 and 0.89*(side - 0.9)/side,
            // about 0.0127 to 0.776 for side 7.
            double spaceRate = 0.89 / citynumberSqrt;
            for (i = 0; i < citynumberSqrt; i++) {
                for (j = 0; j < citynumberSqrt; j++) {
                    AntColony.Instance.cityList.Add(new City((spaceRate / 10) + i * spaceRate, (spaceRate / 10) + j * spaceRate));
                }
            }
        }
        /// <summary>
        /// Appends cityNumber points with coordinates in [0, 1) from the shared randomizer. After
        /// those 2 * cityNumber draws, Next(2) returns 0 or 1 and picks TSP or VRP with equal odds.
        /// </summary>
        internal void MakeRandom(int cityNumber) {
            int i;
            double x, y;
            for (i = 0; i < cityNumber; i++) {
                x = AntColony.Instance.randomizer.NextDouble();
                y = AntColony.Instance.randomizer.NextDouble();
                AntColony.Instance.cityList.Add(new City(x, y));
            }
            if (AntColony.Instance.randomizer.Next(2) == 0) {
                AntColony.Instance.ProblemTyp = ProblemType.TSP;
            } else {
                AntColony.Instance.ProblemTyp = ProblemType.VRP;
            }
        }
        /// <summary>
        /// Appends 30 fixed points with x from 0.11 to 0.52 and y from 0.15 to 0.35. It sets no
        /// problem type.
        /// </summary>
        internal void MakeACOLetters() {
            AntColony.Instance.cityList.Add(new City(0.15, 0.15));
            AntColony.Instance.cityList.Add(new City(0.11, 0.35));
            AntColony.Instance.cityList.Add(new City(0.19, 0.35));
            AntColony.Instance.cityList.Add(new City(0.12, 0.3));
            AntColony.Instance.cityList.Add(new City(0.18, 0.3));
            AntColony.Instance.cityList.Add(new City(0.17, 0.25));
            AntColony.Instance.cityList.Add(new City(0.16, 0.2));
            AntColony.Instance.cityList.Add(new City(0.13, 0.25));
            AntColony.Instance.cityList.Add(new City(0.14, 0.2));
            AntColony.Instance.cityList.Add(new City(0.142, 0.25));
            AntColony.Instance.cityList.Add(new City(0.158, 0.25));
            AntColony.Instance.cityList.Add(new City(0.24, 0.19));
            AntColony.Instance.cityList.Add(new City(0.23, 0.25));
            AntColony.Instance.cityList.Add(new City(0.24, 0.31));
            AntColony.Instance.cityList.Add(new City(0.26, 0.35));
            AntColony.Instance.cityList.Add(new City(0.26, 0.15));
            AntColony.Instance.cityList.Add(new City(0.3, 0.35));
            AntColony.Instance.cityList.Add(new City(0.3, 0.15));
            AntColony.Instance.cityList.Add(new City(0.34, 0.32));
            AntColony.Instance.cityList.Add(new City(0.34, 0.18));
            AntColony.Instance.cityList.Add(new City(0.41, 0.19));
            AntColony.Instance.cityList.Add(new City(0.4, 0.25));
            AntColony.Instance.cityList.Add(new City(0.41, 0.31));
            AntColony.Instance.cityList.Add(new City(0.44, 0.35));
            AntColony.Instance.cityList.Add(new City(0.44, 0.15));
            AntColony.Instance.cityList.Add(new City(0.48, 0.35));
            AntColony.Instance.cityList.Add(new City(0.48, 0.15));
            AntColony.Instance.cityList.Add(new City(0.51, 0.31));
            AntColony.Instance.cityList.Add(new City(0.52, 0.25));
            AntColony.Instance.cityList.Add(new City(0.51, 0.19));
        }
        /// <summary>
        /// Creates the single object on first access and returns that same object afterwards.
        /// </summary>
        public static OpenProblemClass Instance {
            get {
                if (instance == null) {
                    instance = new OpenProblemClass();
                }
                return instance;
            }
        }
    }
}
