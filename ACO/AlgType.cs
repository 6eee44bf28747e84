/*
 * Per-cycle pheromone treatments. AntColony.Start calls DoVersionExtras on the chosen AlgType once
 * each cycle, after route lengths are computed and the trail has evaporated. AlgTypeGreedy adds
 * nothing, and its AsString value "Greedy" is what Ant.MakeStep and AntColony.Vaporize test to
 * switch to nearest-city steps and to skip evaporation. AlgTypeACO combines four flags whose steps
 * run in a fixed order on the shared AntColony.Instance.trail: a first-cycle System refill, then
 * ranked or plain deposits, then foot-stepping boosts, then Min-Max clamping.
 */
using System;

namespace ACO
{
    public abstract class AlgType
    {
        public abstract string AsString();

        internal abstract void DoVersionExtras();
    }

    public class AlgTypeGreedy : AlgType
    {
        internal static bool Greedy = true;

        internal override void DoVersionExtras()
        {
        }

        public override string AsString()
        {
            return "Greedy";
        }
    }

    public class AlgTypeACO : AlgType
    {
        public bool Elitism;
        public bool FootStepping;
        public bool MinMax;
        public bool System;

        public AlgTypeACO()
        {
            Elitism = false;
            FootStepping = false;
            MinMax = false;
            System = false;
        }

        public AlgTypeACO(bool elitism, bool footStepping, bool minMax, bool system)
        {
            Elitism = elitism;
            FootStepping = footStepping;
            MinMax = minMax;
            System = system;
        }

        /// <summary>
        /// Joins the set flags in fixed order with ", ". For example, Elitism and MinMax give
        /// "Elitism, MinMax", and with no flag set the result is an empty string. No combination
        /// equals "Greedy", so the string tests elsewhere never take an ACO type for greedy.
        /// </summary>
        public override string AsString()
        {
            string returnMe = "";
            if (Elitism)
            {
                returnMe += "Elitism";
            }
            if (FootStepping)
            {
                if (returnMe != "")
                {
                    returnMe += ", ";
                }
                returnMe += "FootStepping";
            }
            if (MinMax)
            {
                if (returnMe != "")
                {
                    returnMe += ", ";
                }
                returnMe += "MinMax";
            }
            if (System)
            {
                if (returnMe != "")
                {
                    returnMe += ", ";
                }
                returnMe += "System";
            }
            return returnMe;
        }

        private static int CompareAnts(Ant x, Ant y)
        {
            return x.foundRouteLength.CompareTo(y.foundRouteLength);
        }

        internal override void DoVersionExtras()
        {
            if (System)
            {
                // cyclusCounter is raised before this call, so 1 means the first cycle has just
                // ended. The whole trail is then refilled with the first ant's route length before
                // this cycle's deposits.
                if (AntColony.Instance.cyclusCounter == 1)
                    AntColony.Instance.SetTrail(AntColony.Instance.ants[0].foundRouteLength);
            }
            if (Elitism)
            {
                // Sorts ascending by route length, so the shortest route deposits first; the sort
                // reorders the shared ants list itself.
                AntColony.Instance.ants.Sort(CompareAnts);
                // Rank weights: the best ant deposits its full amount, the second half of its
                // amount, and so on down to a tenth. After the tenth ant i becomes 11 and the loop
                // stops, so at most ten ants deposit.
                int i = 1;
                foreach(Ant temp in AntColony.Instance.ants)
                {
                    temp.AddTrail(1.0 / i);
                    i++;
                    if(i > 10)
                    {
                        break;
                    }
                }
            }
            else
            {
                AntColony.Instance.AddTrail();
            }

            if (FootStepping)
            {
                // The floating-point bound makes this run ceil(n / 4) times: with 10 cities, i
                // takes 0, 1 and 2. Each pass picks a random city and finds the pair from it with
                // the strongest trail; j may equal city. That pair is raised by 5% in both
                // directions.
                for (int i = 0; i < AntColony.Instance.cityList.Count / 4.0; i++)
                {
                    int city = AntColony.Instance.randomizer.Next(AntColony.Instance.cityList.Count);

                    int closest = -1;
                    double closestLength = 0;
                    for (int j = 0; j < AntColony.Instance.cityList.Count; j++)
                    {
                        if (AntColony.Instance.trail[city, j] > closestLength)
                        {
                            closestLength = AntColony.Instance.trail[city, j];
                            closest = j;
                        }
                    }

                    AntColony.Instance.trail[city, closest] *= 1.05;
                    AntColony.Instance.trail[closest, city] *= 1.05;
                }
            }

            if (MinMax)
            {
                double totalpheromone = 0;
                for (int i = 0; i < AntColony.Instance.cityList.Count; i++)
                {
                    for (int j = 0; j < AntColony.Instance.cityList.Count; j++)
                    {
                        totalpheromone += AntColony.Instance.trail[i, j];
                    }
                }
                // The bounds come from the mean trail value. With 4 cities and a total of 32 the
                // mean is 2, so the lower bound is 0.4 and the upper bound is 6.
                double minpheromone = 0.2 * (totalpheromone / (AntColony.Instance.cityList.Count * AntColony.Instance.cityList.Count));
                // The upper bound is 15 times the lower one, which is three times the mean.
                // Clamping runs last, so it also bounds this cycle's deposits and boosts.
                double maxpheromone = 15 * minpheromone;

                for (int i = 0; i < AntColony.Instance.cityList.Count; i++)
                {
                    for (int j = 0; j < AntColony.Instance.cityList.Count; j++)
                    {
                        if (AntColony.Instance.trail[i, j] < minpheromone)
                        {
                            AntColony.Instance.trail[i, j] = minpheromone;
                        }
                        else if (AntColony.Instance.trail[i, j] > maxpheromone)
                        {
                            AntColony.Instance.trail[i, j] = maxpheromone;
                        }
                    }
                }
            }
        }
    }
}
