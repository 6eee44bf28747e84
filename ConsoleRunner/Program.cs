using System;
using System.Linq;
using ACO;

namespace ConsoleRunner {
	class Program {
		static void Main(string[] args) {

			// project path is not set
			string projectPath = "";
			// folder where to save data
			string folderPath = @"Data";
			// amount of time in seconds (60 * 10 min)
			int optTimeInSeconds = 60 * 10;


			// read input params
			switch (args. Count()) {
				// Without arguments nothing is loaded or written, and the tool exits silently.
				case 0: {
					return;
				}
				case 1: {
					projectPath = args[0];
					break;
				}
				case 2: {
					projectPath = args[0];
					folderPath = args[1];
					break;
				}
				// Arguments past the third are ignored; int.Parse throws on a non-numeric or
				// out-of-range time.
				default: {
					projectPath = args[0];
					folderPath = args[1];
					optTimeInSeconds = int.Parse(args[2]);
					break;
				}
			}


			// read project from file
			AntColony.Instance.ReadProblemFromFile(projectPath);


			// pheromone type
			PheromoneType _ptype = PheromoneType.Exponential;

			// stop conditions
			StopConditions _cond = new StopConditions(time: true, cyclus: false, stopMeFile: true);
			// Seconds above 59 roll over, so 600 gives ten minutes.
			_cond.optimizationTime = new TimeSpan(0, 0, optTimeInSeconds);

			// algorithm type
			AlgType _alg = new AlgTypeACO(elitism: true, footStepping: false, minMax: true, system: true);

			// start execution
			AntColony.Instance.Start(_alg, _ptype, _cond);


			// write results
			SaveDataClass.Instance.SaveTableResults(folderPath);
		}
	}
}
