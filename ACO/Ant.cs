/*
 * One ant builds a closed route as an ordered list of city indices, reading the shared problem,
 * trail, visibility and random source from AntColony.Instance. In each cycle AntColony calls
 * MakeCycle first. CalculateRouteLength then stores foundRouteLength, which the deposit and
 * elitism code use, and ResetAnt comes last. Each step takes either the nearest unvisited city
 * (greedy) or a roulette draw over trail and visibility weights. For VRP, a step can also insert a
 * return to the depot so the tour is split among agents.
 */
using System;
using System.Collections.Generic;

namespace ACO
{
    internal class Ant
    {
        /// <summary>
        /// Visited cities in order. The first entry is the start, and a later copy of it marks a
        /// return there.
        /// </summary>
        internal List<int> tabuList;
        private int citysPerAgent;
        private int cityOverflowVRP;
        internal double foundRouteLength;

        internal Ant()
        {
            tabuList = new List<int>();
        }

        internal void ResetAnt()
        {
            tabuList.Clear();
            foundRouteLength = 0;
        }

        internal void MakeCycle()
        {
            // Integer split of the cities among the agents. For example, 10 cities and 3 agents
            // give 3 each, with an overflow of 1.
            citysPerAgent = AntColony.Instance.cityList.Count / AntColony.Instance.AgentNumber;
            cityOverflowVRP = AntColony.Instance.cityList.Count - citysPerAgent * AntColony.Instance.AgentNumber;

            // n + 1 steps: one picks the start, n - 1 add the other cities, and the last finds
            // none left and closes the route.
            for (int i = 0; i < AntColony.Instance.cityList.Count + 1; i++)
            {
                MakeStep();
            }
        }

        private void MakeStep()
        {
            if (tabuList.Count == 0)
            {
                if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
                {
                    tabuList.Add(0);
                }
                else
                {
                    tabuList.Add(AntColony.Instance.randomizer.Next(AntColony.Instance.cityList.Count));
                }
            }
            else
            {
                if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
                {
                    ReturnHomeForNextAgent();
                }

                // Nearest unvisited city to the current last one. Once every city is visited,
                // nextOne stays -1 and the start is appended.
                if (AntColony.Instance.AlgType.AsString() == "Greedy")
                {
                    double minimalDistance = double.MaxValue;
                    int nextOne = -1;
                    for (int i = 0; i < AntColony.Instance.cityList.Count; i++)
                    {
                        if (!tabuList.Contains(i))
                        {
                            if (AntColony.Instance.distances[i, tabuList[tabuList.Count - 1]] < minimalDistance)
                            {
                                minimalDistance = AntColony.Instance.distances[i, tabuList[tabuList.Count - 1]];
                                nextOne = i;
                            }
                        }
                    }
                    if (nextOne != -1)
                    {
                        tabuList.Add(nextOne);
                    }
                    else
                    {
                        
                        tabuList.Add(tabuList[0]);
                    }
                    
                    return;
                }

                // Each unvisited city gets the weight trail^Alpha · visibility^Beta from the
                // current city, and visited ones get 0. All weights are then divided by their
                // total, so weights 2 and 6 become 0.25 and 0.75.
                List<double> probability = new List<double>();
                double totalProbability = 0.0;
                for (int i = 0; i < AntColony.Instance.cityList.Count; i++)
                {
                    if (tabuList.Contains(i))
                    {
                        probability.Add(0);
                    }
                    else
                    {
                        probability.Add(Math.Pow(AntColony.Instance.trail[tabuList[tabuList.Count - 1],i], AntColony.Instance.Alpha) * Math.Pow(AntColony.Instance.visibility[tabuList[tabuList.Count - 1],i], AntColony.Instance.Beta));
                        totalProbability += probability[probability.Count - 1];
                    }
                }
                for (int i = 0; i < AntColony.Instance.cityList.Count; i++)
                {
                    probability[i] = probability[i] / totalProbability;
                }

                //za slucajeve kada nemamo nista u verovatnocnoj matrici
                if (totalProbability > 0)
                {
                    // A roulette pick over the normalised weights. The zero draw is mapped to 1 so
                    // that the loop always moves to a city with positive weight; when rounding
                    // leaves the weights' sum under the draw, the last city with weight is taken.
                    double rouleta = AntColony.Instance.randomizer.NextDouble();
                    if (rouleta == 0)
                        rouleta = 1;
                    // Trace with probabilities [0, 0.25, 0.75] and a draw of 0.5: index 0 leaves
                    // 0.5, index 1 leaves 0.25, and index 2 takes it below zero, so city 2 is
                    // chosen.
                    int nextCity = -1;
                    do
                    {
                        nextCity++;
                        rouleta -= probability[nextCity];
                    } while (rouleta > 0 && nextCity < probability.Count - 1);
                    while (probability[nextCity] == 0)
                        nextCity--;
                    tabuList.Add(nextCity);
                }
                else
                {
                    // No unvisited city is left, so the route is closed once; a further step does
                    // not append the start again.
                    if (tabuList[tabuList.Count - 1] != tabuList[0])
                    {
                        tabuList.Add(tabuList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Counts the cities since the last visit to the start. When the count reaches
        /// citysPerAgent, the depot is appended. If overflow remains and the count equals
        /// citysPerAgent exactly, this agent takes one more city first. With 3 per agent and an
        /// overflow of 1, the first agent visits 4 cities and the rest visit 3.
        /// </summary>
        private void ReturnHomeForNextAgent()
        {
            if (tabuList.Count - 1 - tabuList.LastIndexOf(tabuList[0]) >= citysPerAgent)
            {
                if (cityOverflowVRP > 0 && tabuList.Count - 1 - tabuList.LastIndexOf(tabuList[0]) < citysPerAgent + 1)
                {
                    cityOverflowVRP--;
                }
                else
                {
                    tabuList.Add(tabuList[0]);
                }
            }
        }

        internal double CalculateRouteLength()
        {
            double length = 0;

            // An ant with no route this cycle gets MaxValue, which CheckBestRoutes leaves out.
            if (tabuList.Count == 0)
            {
                return double.MaxValue;
            }

            // Starts with the edge from the last entry back to the first, which is zero for a
            // closed route. For [0, 1, 2, 0] the sum is d(0,0) + d(1,0) + d(2,1) + d(0,2).
            int last = tabuList[tabuList.Count - 1];
            foreach(int i in tabuList)
            {
                length += AntColony.Instance.distances[i, last];
                last = i;
            }
            
            foundRouteLength = length;
            return length;
        }

        //metoda koja dodaje feromon na rutu mrava, prema tipu feromona
        internal void AddTrail(double faktor)
        {
            // With Q = PheromoneFaktor, n cities, L = foundRouteLength and m ants, the Length rule
            // gives Q·n/(L·m); for example 10·20/(100·10) = 0.2. Simple gives Q/L. Exponential
            // gives Q·n·best/L, using the newest (shortest) entry of BestRouteList, so that list
            // must not be empty.
            double add = 0;
            switch (AntColony.Instance.PheromoneTyp)
            {
                case PheromoneType.Length:
                    add = AntColony.Instance.PheromoneFaktor * AntColony.Instance.cityList.Count / (foundRouteLength * AntColony.Instance.AntNumber);
                    break;
                case PheromoneType.Simple:
                    add = AntColony.Instance.PheromoneFaktor / foundRouteLength;
                    break;
                case PheromoneType.Exponential:
                    add = AntColony.Instance.PheromoneFaktor * AntColony.Instance.cityList.Count * (AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1].routeLength / foundRouteLength);
                    break;
            }
            add *= faktor;
            if(tabuList.Count < 2)
            {
                return;
            }
            int last = tabuList[tabuList.Count - 1];
            foreach (int cityRow in tabuList)
            {
                // Both directions get the same amount, so the trail stays symmetric.
                AntColony.Instance.trail[cityRow, last] += add;
                AntColony.Instance.trail[last, cityRow] += add;
                last = cityRow;
            }
        }
    }
}
