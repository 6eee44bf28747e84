/*
 * A single shared instance holds the problem (cities plus the distance and visibility matrices),
 * the run parameters, the trail matrix and the result history. The problem builders clear the
 * cities, fill them through OpenProblemClass, and then run Reset and SetVisibility to size the
 * matrices to the new count. Start repeats cycles until the stop condition holds. In each cycle
 * the ants build routes, the best is recorded, the trail evaporates, the algorithm type deposits,
 * and the ants are cleared. Ant, AlgTypeACO and StopConditions read and write its internal fields
 * through Instance.
 */
using System;
using System.Collections.Generic;

namespace ACO
{
    public class AntColony
    {
        //privatni atributi koji se koriste za optimizaciju i objekti
        private AlgType algType;
        private PheromoneType pheromoneType;
        private int antNumber;
        private int agentNumber;
        private double alpha;
        private double beta;
        private double rho;
        private double pheromoneFaktor;
        private ProblemType problemType;

        //liste i string matrice
        internal List<City> cityList;
        internal double[,] visibility;
        internal double[,] distances;

        //lista za prosecne vrednosti dobijenih ruta
        private List<double> averageRouteLength;

        //lista za najbolje dobijene rute za stampu i crtanje
        private List<int> bestRouteCityRow;

        //lista za najbolje nadjene rzultate - sadrzi i ciklus u kojem je pronadjena najbolja ruta
        private List<ResultFound> bestRouteList;


        //promenljive potrebne za rad optimizacije
        internal Random randomizer;
        /// <summary>
        /// Pheromone for each ordered pair of cities, n × n.
        /// </summary>
        public double[,] trail;
        /// <summary>
        /// Count of finished cycles. It is raised before CheckBestRoutes, so the first cycle is
        /// recorded as 1, and only Reset sets it back to 0.
        /// </summary>
        internal int cyclusCounter;
        /// <summary>
        /// Kept between runs; Start rebuilds the ants only when their count differs from AntNumber.
        /// </summary>
        internal List<Ant> ants;
        internal DateTime startedAt;
        internal DateTime endAt;
        private StopConditions stopCondition;

        //private konstruktor
        private AntColony()
        {
            //poziv inicijalizacionih metoda

            algType = new AlgTypeACO(false,false,false,false);
            pheromoneType = PheromoneType.Length;
            antNumber = 10;
            agentNumber = 1;
            alpha = 1;
            beta = 1;
            rho = 0.7;
            pheromoneFaktor = 10;
            problemType = ProblemType.TSP;
            cityList = new List<City>();
            // 1 × 1 placeholders until a problem is built; distances stays null until
            // SetVisibility runs.
            visibility = new double[1, 1];
            averageRouteLength = new List<double>();
            bestRouteCityRow = new List<int>();
            bestRouteList = new List<ResultFound>();
            randomizer = new Random((int)DateTime.Now.Ticks);
            trail = new double[1, 1];
            cyclusCounter = 0;
            ants = new List<Ant>();
            startedAt = DateTime.Now;
            endAt = DateTime.Now;
        }

        //reset na inicijalne parametre
        public void Reset()
        {
            cyclusCounter = 0;
            // The result lists are replaced rather than cleared, so lists taken earlier through
            // the getters keep the old results.
            SetTrail(pheromoneFaktor);
            ants.Clear();
            averageRouteLength = new List<double>();
            bestRouteCityRow = new List<int>();
            bestRouteList = new List<ResultFound>();
        }

        //seter za feromonsku matricu, postavlja za svaku rutu zapremninu feromona
        internal void SetTrail(double value)
        {
            trail = new double[cityList.Count,cityList.Count];
            for (int i = 0; i < cityList.Count; i++)
            {
                for (int j = 0; j < cityList.Count; j++)
                {
                    trail[i, j] = value;
                    
                }
            }
        }

        //seter za vidljivost
        private void SetVisibility()
        {
            visibility = new double[cityList.Count, cityList.Count];
            distances = new double[cityList.Count, cityList.Count];
            for (int i = 0; i < cityList.Count; i++)
            {
                for (int j = 0; j < cityList.Count; j++)
                {
                    // Euclidean distance. On the diagonal it is 0, so visibility there becomes
                    // positive infinity; MakeStep never reads that entry, because the current city
                    // is already visited.
                    distances[i,j] = Math.Sqrt(Math.Pow(Instance.cityList[i].X - Instance.cityList[j].X, 2) + Math.Pow(Instance.cityList[i].Y - Instance.cityList[j].Y, 2));
                    visibility[i,j] = 1 / distances[i,j];
                }
            }
        }        

        //metoda za dodavanje grada
        public void AddCity(double X, double Y)
        {
            cityList.Add(new City(X,Y));
            // Reset resizes the trail and drops results, then SetVisibility recomputes all n²
            // distances, so each added city costs a full rebuild.
            Reset();
            SetVisibility();
        }

        //resetuje postojeci problem
        public void ClearProblem()
        {
            cityList.Clear();
            Reset();
            SetVisibility();
        }

        //cita problem iz fajla
        public void ReadProblemFromFile(string filePath)
        {
            // An empty path (a cancelled file dialog) leaves the current problem untouched.
            if (filePath == "") return;
            // After the reader adds the new cities, Reset and SetVisibility run again to size the
            // matrices to them. The builders below follow the same order.
            ClearProblem();
            OpenProblemClass.Instance.ReadProblemFromFile(filePath);
            Reset();
            SetVisibility();
        }

        //kreira problem u krug
        public void CreateProblemCircle(int numberOfCitys)
        {
            ClearProblem();
            OpenProblemClass.Instance.MakeCircle(numberOfCitys);
            Reset();
            SetVisibility();
        }

        //kreira problem u kocku
        public void CreateProblemMesh(int numberOfCitys)
        {
            ClearProblem();
            OpenProblemClass.Instance.MakeCube(numberOfCitys);
            Reset();
            SetVisibility();
        }

        //kreira problme za algortam u poznatom obliku
        public void CreateAcoProblem()
        {
            ClearProblem();
            OpenProblemClass.Instance.MakeACOLetters();
            Reset();
            SetVisibility();
        }

        //kreira slucajan problem
        public void CreateRandomProblem(int numberOfCitys)
        {
            ClearProblem();
            OpenProblemClass.Instance.MakeRandom(numberOfCitys);
            Reset();
            SetVisibility();
        }

        //cuvanje problema u fajl
        public void SaveProblem(string filePath)
        {
            if(cityList.Count > 0)
            SaveProblemClass.Instance.SaveProblem(filePath);
        }

        //provera najbolje dobijene rute
        private void CheckBestRoutes()
        {
            // Because the search starts from the best so far, a cycle is recorded only if an ant
            // beats every earlier result, so the lengths in the list keep falling. For example,
            // with a best of 120 and ants at 130, 115 and 118, 115 is recorded.
            double minResult = double.MaxValue;
            if (bestRouteList.Count > 0)
            {
                minResult = bestRouteList[bestRouteList.Count - 1].routeLength;
            }
            int tempRow = -1;

            double average = 0;
            int numberSolution = 0;
            foreach(Ant temp in ants)
            {
                double result = temp.CalculateRouteLength();
                // Ants skipped when a run stopped partway through a cycle have empty routes, so
                // they count in neither the average nor the best.
                if (result < double.MaxValue)
                {
                    numberSolution++;
                    average += result;
                    if (result < minResult)
                    {
                        minResult = result;
                        tempRow = ants.IndexOf(temp);
                    }
                }
            }
            if (numberSolution > 0)
                averageRouteLength.Add(average / numberSolution);
            if (tempRow != -1)
            {
                bestRouteList.Add(new ResultFound(minResult, cyclusCounter, DateTime.Now - startedAt));
                // The route is copied because ResetAnts clears the ant's own list at the end of
                // the cycle.
                bestRouteCityRow.Clear();
                foreach (int tempRowCity in ants[tempRow].tabuList)
                {
                    bestRouteCityRow.Add(tempRowCity);
                }
            }
        }

        //dodavanje feromona
        internal void AddTrail()
        {
            foreach(Ant temp in ants)
            {
                temp.AddTrail(1);
            }
        }

        //jednaciklus optimizacije
        private void MakeCyclus()
        {
            foreach (Ant temp in ants)
            {
                // The stop test runs before each ant, so a run can end partway through a cycle;
                // Start still finishes that cycle's bookkeeping.
                if (stopCondition.IsStopConditionTrue())
                    return;
                
                temp.MakeCycle();
            }
        }

        //isparavanje, mnozi se feromonska kolicina sa brojom rho
        private void Vaporize()
        {
            // Greedy steps ignore the trail.
            if (algType.AsString() == "Greedy")
            {
                return;
            }

            for (int i = 0; i < cityList.Count; i++)
            {
                for (int j = 0; j < cityList.Count; j++)
                {
                    // rho is the share of each entry that is kept, so 0.7 leaves 70%.
                    trail[i, j] = rho * trail[i, j];
                }
            }
        }

        //resetuje sve mrave, prazni im rutu itd.
        private void ResetAnts()
        {
            foreach (Ant temp in ants)
            {
                temp.ResetAnt();
            }
        }

        //pokretac optimizacije
        public void Start()
        {
            if (cityList.Count < 2)
                return;

            // Only the clock restarts here; cyclusCounter and the results carry over unless Reset
            // ran, so a cycle limit already reached ends the loop before any cycle. stopCondition
            // must be set beforehand.
            startedAt = DateTime.Now;
            if (ants.Count != antNumber)
            {
                ants.Clear();
                for (int i = 0; i < antNumber; i++)
                {
                    ants.Add(new Ant());
                }
            }
            while (!stopCondition.IsStopConditionTrue())
            {
                
                // The order is needed: CheckBestRoutes sets the foundRouteLength values that the
                // deposits use, evaporation precedes the new deposits, and ResetAnts comes last.
                MakeCyclus();
                cyclusCounter++;
                CheckBestRoutes();
                Vaporize();
                algType.DoVersionExtras();
                ResetAnts();
            }
            endAt = DateTime.Now;
        }

        //pokretac optimizacije zadavanjem parametara
        public void Start(AlgType type, PheromoneType phtype, StopConditions stopMe)
        {
            algType = type;
            PheromoneTyp = phtype;
            StopCondition = stopMe;
            Start();
        }

        //geteri i seteri

        //singeltone
        static private AntColony instance = null;
        static public AntColony Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created on first access.
                    instance = new AntColony();
                }
                return instance;
            }
        }

        public int AntNumber
        {
            get
            {
                return antNumber;
            }
            set
            {
                // Values outside 1 to 9999 are ignored, and the old value stays.
                if (value > 0 && value < 10000)
                {
                    antNumber = value;
                }
            }
        }
        
        public int AgentNumber
        {
            get
            {
                return agentNumber;
            }
            set
            {
                // Ant.MakeCycle divides the city count by this value, and the range keeps 0 out.
                if (value > 0 && value < 1000)
                {
                    agentNumber = value;
                }
            }
        }
        
        public double Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                // An Alpha of 0 turns every trail factor into 1, so the ants ignore pheromone; a
                // Beta of 0 does the same for distance.
                if (value >= 0 && value <= 1000)
                {
                    alpha = value;
                }
            }
        }

        public double Beta
        {
            get
            {
                return beta;
            }
            set
            {
                if (value >= 0 && value <= 1000)
                {
                    beta = value;
                }
            }
        }

        public double Rho
        {
            get
            {
                return rho;
            }
            set
            {
                // A value of 0 wipes the trail each cycle, and 1 keeps all of it.
                if (value >= 0 && value <= 1)
                {
                    rho = value;
                }
            }
        }

        public double PheromoneFaktor
        {
            get
            {
                return pheromoneFaktor;
            }
            set
            {
                // Used as the starting trail and in every deposit rule.
                if (value > 0)
                {
                    pheromoneFaktor = value;
                }
            }
        }

        public List<double> AverageRouteLength
        {
            get
            {
                // These getters hand out the live lists; Reset swaps in new ones.
                return averageRouteLength;
            }
        }

        public List<int> BestRouteCityRow
        {
            get
            {
                return bestRouteCityRow;
            }
        }

        public List<ResultFound> BestRouteList
        {
            get
            {
                return bestRouteList;
            }
        }

        public ProblemType ProblemTyp
        {
            get 
            {
                return problemType;
            }
            set 
            {
                // The error value is refused, and the previous type is kept.
                if (value != ProblemType.error)
                    problemType = value;
            }
        }

        public PheromoneType PheromoneTyp
        {
            get
            {
                return pheromoneType;
            }
            set
            {
                pheromoneType = value;
            }
        }

        public AlgType AlgType
        {
            get
            {
                return algType;
            }
            set
            {
                algType = value;
            }
        }

        public StopConditions StopCondition
        {
            get
            {
                return stopCondition;
            }
            set
            {
                stopCondition = value;
            }
        }

        //za statistiku pri radu programa
        public TimeSpan LastOptimizationDuration
        {
            get
            {
                // While Start runs, endAt still holds its previous value.
                return endAt - startedAt;
            }
        }

        public List<City> CityList
        {
            get
            {
                return cityList;
            }
        }

        public int CyclusCounter
        {
            get
            {
                return cyclusCounter;
            }
        }

    }
}
