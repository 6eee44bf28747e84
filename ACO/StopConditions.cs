/*
 * Decides when AntColony.Start stops. A run ends once any enabled test holds: the time since
 * startedAt passes optimizationTime, cyclusCounter reaches cyclusNumber, or the stop file exists.
 * With neither a time limit nor a cycle limit, the constructor turns the file test on.
 */
using System;
using System.IO;

namespace ACO
{
    public class StopConditions
    {
        public bool timeSpan;
        public bool cyclusCount;
        public bool stopFile;

        public TimeSpan optimizationTime;
        public int cyclusNumber;
        public String stopFilePath;

        public StopConditions(bool time, bool cyclus, bool stopMeFile)
        {
            timeSpan = time;
            cyclusCount = cyclus;
            stopFile = stopMeFile;
            if (!(time || cyclus))
            {
                stopFile = true;
            }
            stopFilePath = "stop.me";
        }

        internal bool IsStopConditionTrue()
        {
            if (timeSpan)
            {
                if (DateTime.Now - AntColony.Instance.startedAt > optimizationTime)
                {
                    return true;
                }
            }
            if (cyclusCount)
            {
                if (AntColony.Instance.cyclusCounter >= cyclusNumber)
                {
                    return true;
                }
            }
            if (stopFile)
            {
                // The stop-file path is relative, so it is looked up in the current working
                // directory on every call.
                FileInfo info = new FileInfo(stopFilePath);
                if (info.Exists)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }
    }
}
