/*
 * Writes the colony's cities to a text file, through an instance created on first use. The file
 * holds a problem-type line, then the vehicle count for VRP, then one "X Y" line per city, each
 * ending in CRLF. The return value reports whether writing succeeded.
 */
using System;
using System.IO;

namespace ACO
{
    public class SaveProblemClass
    {
        private static SaveProblemClass instance;

        public bool SaveProblem(string filePath)
        {
            String writeString = "";

            if (AntColony.Instance.ProblemTyp == ProblemType.TSP)
            {
                writeString += "TSP" + '\r' + '\n';
            }
            if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
            {
                writeString += "VRP" + '\r' + '\n';
                // The vehicle count follows the "!vozila" tag after one space, as
                // OpenProblemClass reads every "!" setting.
                writeString += "!vozila " + AntColony.Instance.AgentNumber.ToString() + '\r' + '\n';
            }

            foreach(City temp in AntColony.Instance.cityList)
            {
                // double.ToString uses the current culture, so the decimal separator depends on
                // the machine's settings.
                writeString += temp.X.ToString() + " ";
                writeString += temp.Y.ToString() + "\r\n";
            }

            // FileMode.Create overwrites an existing file, and any exception while writing gives
            // false.
            try
            {
                using FileStream output = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                using StreamWriter write = new StreamWriter(output); 
                write.Write(writeString);
                write.Close();
                output.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        private SaveProblemClass()
        {}

        public static SaveProblemClass Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SaveProblemClass();
                }
                return instance;
            }
        }



    }
}
