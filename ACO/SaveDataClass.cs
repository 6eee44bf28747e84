/*
 * Formats the latest best result and the colony's current settings as text and collects it in one
 * shared buffer, saveString, through a lazily created single instance. SaveReadableResults adds a
 * labelled block and SaveTableResults adds a semicolon separated row, and both then call Save.
 * AddForSeries adds a row without saving, so rows from several runs pile up until one Save writes
 * them all. Every report reads the last BestRouteList entry and StopCondition from the AntColony
 * singleton. Only ResetSaveString empties the buffer between reports.
 */
using System;
using System.IO;

namespace ACO
{
    /// <summary>
    /// Singleton that builds report text in saveString across calls. Call ResetSaveString to start
    /// a new report.
    /// </summary>
    public class SaveDataClass
    {
        /// <summary>
        /// Created on the first read of Instance and then shared by every caller. This is why the
        /// buffer keeps its text from one report to the next.
        /// </summary>
        private static SaveDataClass instance;

        /// <summary>
        /// Public, so any caller can change it directly. It grows with each report call until
        /// ResetSaveString runs.
        /// </summary>
        public String saveString;
        

        /// <summary>
        /// Appends to any earlier text rather than replacing it. BestRouteList must not be empty,
        /// and StopCondition must be set.
        /// </summary>
        public bool SaveReadableResults(string filePath)
        {
            
            // The last entry holds the shortest route found, because CheckBestRoutes appends an
            // entry only when a route beats the previous last one.
            ResultFound temp = AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1];
            // Numbers use ToString with the current culture, so the decimal separator in the file
            // follows the machine's settings.
            saveString += "najbolja ruta: " + temp.routeLength.ToString() + "\r\n";
            saveString += "nadjena u ciklusu: " + temp.CyclusesNeeded.ToString() + "\r\n";
            saveString += "nadjena u trenutku: " + temp.timeNeeded.ToString() + "\r\n";
            saveString += "broj gradova: " + AntColony.Instance.cityList.Count.ToString() + "\r\n";
            saveString += "broj vozila: " + AntColony.Instance.AgentNumber.ToString() + "\r\n";
            saveString += "broj mrava: " + AntColony.Instance.AntNumber.ToString() + "\r\n";
            saveString += "alpha: " + AntColony.Instance.Alpha.ToString() + "\r\n";
            saveString += "beta: " + AntColony.Instance.Beta.ToString() + "\r\n";
            saveString += "rho: " + AntColony.Instance.Rho.ToString() + "\r\n";
            // This records the cycle limit setting, not the number of cycles actually run.
            saveString += "broj ciklusa: " + AntColony.Instance.StopCondition.cyclusNumber.ToString() + "\r\n";
            saveString += "konstanta: " + AntColony.Instance.PheromoneFaktor.ToString() + "\r\n";
            saveString += "Tip algoritma: " + AntColony.Instance.AlgType.AsString() + "\r\n";
            // The blank line that ends the block separates it from the next report appended to the
            // buffer.
            saveString += "Tip feromona: " + AntColony.Instance.PheromoneTyp.ToString() + "\r\n" + "\r\n";

            // False means the file was not written. The text stays in the buffer in both cases.
            return Save(filePath);
        }

        public bool SaveTableResults(string filePath)
        {
            // The same precondition as the readable report: an empty BestRouteList has no last
            // entry to read.
            ResultFound temp = AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1];
            // The header is written only when the buffer is empty. Rows added later append under
            // it.
            if (saveString == "")
            {
                saveString += "najbolja ruta;";
                saveString += "nadjena u ciklusu;";
                saveString += "nadjena u trenutku;";
                saveString += "broj gradova;";
                saveString += "broj vozila;";
                saveString += "broj mrava;";
                saveString += "alpha;";
                saveString += "beta;";
                saveString += "rho;";
                saveString += "broj ciklusa;";
                saveString += "konstanta feromona;";
                saveString += "Tip algoritma;";
                saveString += "Tip feromona" + "\r\n";
            }
            // The values must keep the header's column order, or the columns will not line up with
            // their titles.
            saveString += temp.routeLength.ToString() + ";";
            saveString += temp.CyclusesNeeded.ToString() + ";";
            saveString += temp.timeNeeded.ToString() + ";";
            saveString += AntColony.Instance.cityList.Count.ToString() + ";";
            saveString += AntColony.Instance.AgentNumber.ToString() + ";";
            saveString += AntColony.Instance.AntNumber.ToString() + ";";
            saveString += AntColony.Instance.Alpha.ToString() + ";";
            saveString += AntColony.Instance.Beta.ToString() + ";";
            saveString += AntColony.Instance.Rho.ToString() + ";";
            // This records the cycle limit setting, as in the readable report.
            saveString += AntColony.Instance.StopCondition.cyclusNumber.ToString() + ";";
            saveString += AntColony.Instance.PheromoneFaktor.ToString() + ";";
            saveString += AntColony.Instance.AlgType.AsString() + ";";
            saveString += AntColony.Instance.PheromoneTyp.ToString() + "\r\n";

            return Save(filePath);
        }

        /// <summary>
        /// Writes the whole buffer, replacing the file. The buffer itself is kept.
        /// </summary>
        public bool Save(string filePath)
        {
            // Any exception from opening or writing the file, such as a bad path or a denied
            // write, is turned into a false result.
            try
            {
                using FileStream output = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                using StreamWriter write = new StreamWriter(output);
                // The whole buffer is written, including earlier reports and series rows.
                write.Write(saveString);
                // Close flushes the writer. The using declarations dispose both streams again at
                // the end of the scope, which does no harm for these types.
                write.Close();
                output.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same row as SaveTableResults but without writing, so several runs can be collected
        /// before one save.
        /// </summary>
        public void AddForSeries()
        {
            // Like the other reports, this needs at least one entry in BestRouteList and a set
            // StopCondition.
            ResultFound temp = AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1];
            // If readable text is already in the buffer, the row is appended without a header.
            if (saveString == "")
            {
                saveString += "najbolja ruta;";
                saveString += "nadjena u ciklusu;";
                saveString += "nadjena u trenutku;";
                saveString += "broj gradova;";
                saveString += "broj vozila;";
                saveString += "broj mrava;";
                saveString += "alpha;";
                saveString += "beta;";
                saveString += "rho;";
                saveString += "broj ciklusa;";
                saveString += "konstanta feromona;";
                saveString += "Tip algoritma;";
                saveString += "Tip feromona" + "\r\n";
            }
            saveString += temp.routeLength.ToString() + ";";
            saveString += temp.CyclusesNeeded.ToString() + ";";
            saveString += temp.timeNeeded.ToString() + ";";
            saveString += AntColony.Instance.cityList.Count.ToString() + ";";
            saveString += AntColony.Instance.AgentNumber.ToString() + ";";
            saveString += AntColony.Instance.AntNumber.ToString() + ";";
            saveString += AntColony.Instance.Alpha.ToString() + ";";
            saveString += AntColony.Instance.Beta.ToString() + ";";
            saveString += AntColony.Instance.Rho.ToString() + ";";
            saveString += AntColony.Instance.StopCondition.cyclusNumber.ToString() + ";";
            saveString += AntColony.Instance.PheromoneFaktor.ToString() + ";";
            saveString += AntColony.Instance.AlgType.AsString() + ";";
            // The closing line break makes the next AddForSeries call start a new row.
            saveString += AntColony.Instance.PheromoneTyp.ToString() + "\r\n";
        }

        /// <summary>
        /// The buffer starts empty, so the first table or series call also writes the header.
        /// </summary>
        private SaveDataClass()
        {
            saveString = "";
        }

        /// <summary>
        /// After this, the next table or series call writes the header again.
        /// </summary>
        public void ResetSaveString()
        {
            saveString = "";
        }

        public static SaveDataClass Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SaveDataClass();
                }
                return instance;
            }
        }
    }
}
