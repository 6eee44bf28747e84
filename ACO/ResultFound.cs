/*
 * Holds one improvement found by CheckBestRoutes: its length, the cycle it came in, and the time
 * since Start.
 */
using System;

namespace ACO
{
    public class ResultFound
    {
        public double routeLength;
        public int CyclusesNeeded;
        public TimeSpan timeNeeded;

        public ResultFound(double length, int cyclus, TimeSpan time)
        {
            CyclusesNeeded = cyclus;
            routeLength = length;
            timeNeeded = time;
        }
    }
}
