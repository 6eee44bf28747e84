/*
 * Runs a parameter sweep over repeated ant-colony optimisations and writes the collected results
 * to a file. When Start is pressed, SeriesOk reads the text boxes into the shared fields and
 * builds the StopConditions. It then loops: reset the AntColony singleton, apply the current
 * tested value to the parameter chosen in ParameterComboBox, run the colony, record the run
 * through SaveDataClass, and advance the value. SeriesOk must fill the fields before the loop,
 * because AdjustTestingParameter and IsStopConditionReached read them. Estimate computes a rough
 * total duration from the same boxes without running anything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WPF_Window;
using ACO;

namespace WPF_Window
{
    public partial class Series : Window
    {
        /// <summary>
        /// Set when SeriesOk begins; the stop test and the per-run clipping both measure elapsed
        /// time from it.
        /// </summary>
        DateTime startTime;
        TimeSpan SeriesDuration;
        AlgType algType;
        StopConditions stopConditions;
        PheromoneType pheromoneType;
        /// <summary>
        /// Current sweep value; it grows by StepValue after each run, and the loop ends once it
        /// exceeds LimitValue, so the limit itself is still run.
        /// </summary>
        double testedParameterValue;
        double LimitValue;
        double StepValue;

        /// <summary>
        /// Used for every run unless the selected parameter is index 8, which replaces it on each
        /// iteration.
        /// </summary>
        public Series(AlgType aType)
        {
            InitializeComponent();
            algType = aType;
        }

        private void ParameterComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Presets the sweep for the algorithm-variant parameter: 0 to 17 in steps of 1 gives
            // 18 runs, and 17 % 17 = 0 selects variant 0 again in SetACOType.
            if (ParameterComboBox.SelectedIndex == 8)
            {
                StartValueBox.Text="0";
                StepValueBox.Text="1";
                LimitValueBox.Text="17";
            }
        }

        private void AdjustTestingParameter(double Value)
        {
            // The selected index picks which setting receives the value; integer settings use
            // Math.Round, which rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            switch (ParameterComboBox.SelectedIndex)
            {
                case 0: AntColony.Instance.AgentNumber = (int)Math.Round(Value);
                    break;
                case 1: AntColony.Instance.AntNumber = (int)Math.Round(Value);
                    break;
                case 2: AntColony.Instance.Alpha = Value;
                    break;
                case 3: AntColony.Instance.Beta = Value;
                    break;
                case 4: AntColony.Instance.Rho = Value;
                    break;
                case 5: AntColony.Instance.PheromoneFaktor = Value;
                    break;
                // Cycle and time values change stopConditions, not the colony, so they
                // only matter when the matching checkbox is on.
                case 6: stopConditions.cyclusNumber = (int)Math.Round(Value);
                    break;
                // The value is read as whole seconds, so 2.6 becomes a 3-second limit.
                case 7: stopConditions.optimizationTime = new TimeSpan(0, 0, (int)Math.Round(Value));
                    break;
                case 8: SetACOType((int)Math.Round(Value));
                    break;
                default: MessageBox.Show("unknown selection in combo box!");
                    break;
            }
        }

        private void SetACOType(int version)
        {
            // The modulo folds any non-negative version into the 17 cases: 0 is greedy, 1 uses the
            // parameterless ACO constructor, and 2 to 16 are flag combinations. A negative version
            // leaves a negative remainder that matches no case, so algType stays unchanged.
            switch (version % 17)
            {
                case 0: algType = new AlgTypeGreedy();
                    break;
                case 1: algType = new AlgTypeACO();
                    break;
                case 2: algType = new AlgTypeACO(false, false, true, false);
                    break;
                case 3: algType = new AlgTypeACO(false, false, false, true);
                    break;
                case 4: algType = new AlgTypeACO(false, true, false, false);
                    break;
                case 5: algType = new AlgTypeACO(true, false, false, false);
                    break;
                case 6: algType = new AlgTypeACO(false, false, true, true);
                    break;
                case 7: algType = new AlgTypeACO(false, true, true, false);
                    break;
                case 8: algType = new AlgTypeACO(true, false, true, false);
                    break;
                case 9: algType = new AlgTypeACO(false, true, false, true);
                    break;
                case 10: algType = new AlgTypeACO(true, false, false, true);
                    break;
                case 11: algType = new AlgTypeACO(true, true, false, false);
                    break;
                case 12: algType = new AlgTypeACO(false, true, true, true);
                    break;
                case 13: algType = new AlgTypeACO(true, false, true, true);
                    break;
                case 14: algType = new AlgTypeACO(true, true, true, false);
                    break;
                case 15: algType = new AlgTypeACO(true, true, false, true);
                    break;
                case 16: algType = new AlgTypeACO(true, true, true, true);
                    break;
            }
        }

        /// <summary>
        /// Checked only between runs, so a run already started is never cut short here; SeriesOk
        /// shortens the per-run time limit instead.
        /// </summary>
        private bool IsStopConditionReached()
        {
            //Stop-Conditions-Test
            //*********************************************************
            if (StopGlobalTimeCheckBox.IsChecked == true)
            {
                if ((DateTime.Now - startTime) > SeriesDuration)
                {
                    return true;
                }
            }
            if (testedParameterValue > LimitValue)
            {
                return true;
            }
            return false;
        }

        private void StartSeriesButton_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ("txt");
            sfd.AddExtension = true;            
            sfd.ShowDialog();

            // FileName stays empty when the dialog is cancelled, so nothing runs.
            if (sfd.FileName!="")
            {
                SeriesOk(sfd.FileName);
            }
        }

        private void SeriesOk(string filePath)
        {
            //Zeittest
            startTime = DateTime.Now;

            //festlegen algorithmus parameter
            pheromoneType = PheromoneType.Simple;

            //festlegen Abbruchbedingungen
            stopConditions = new StopConditions(StopOnTimeCheckBox.IsChecked.Value, StopOnCyclusCheckBox.IsChecked.Value, StopMeFileCheckBox.IsChecked.Value);

            //setup optimization variables
            try
            {
                // The global limit box is parsed even when its checkbox is off, so it must still
                // hold an integer, or the whole series is aborted.
                SeriesDuration = new TimeSpan(0, 0, int.Parse(GlobalTimeLimitBox.Text));
                testedParameterValue = double.Parse(StartValueBox.Text);
                LimitValue = double.Parse(LimitValueBox.Text);
                StepValue = double.Parse(StepValueBox.Text);
            }
            catch
            {
                MessageBox.Show("error parsing double values from text boxes!");
                return;
            }
            TimeSpan ts;
            try
            {
                if (StopOnTimeCheckBox.IsChecked.Value)
                {
                    // When a checkbox is off, the StopConditions instance keeps whatever value its
                    // constructor gave.
                    stopConditions.optimizationTime = new TimeSpan(0, 0, int.Parse(StopTimeLimitBox.Text));
                }
                if (StopOnCyclusCheckBox.IsChecked.Value)
                {
                    stopConditions.cyclusNumber = int.Parse(StopCyclusLimitBox.Text);
                }
            }
            catch
            {
                MessageBox.Show("Error in reading stop condition values!\ncheck for characters and/or floating points in integer values");
                return;
            }
            // With the global limit on but no per-run time stop, time stopping is switched on
            // using the full series duration, so the clipping inside the loop has a limit to
            // shrink.
            if (!stopConditions.timeSpan && StopGlobalTimeCheckBox.IsChecked.Value)
            {
                stopConditions.timeSpan = true;
                stopConditions.optimizationTime = SeriesDuration;
            }

            //init save string in saveScaveDataClass

            //begin of parameter change loop    

            SaveDataClass.Instance.ResetSaveString();

            while (!IsStopConditionReached())
            {
                //Adjust testing parameter
                AntColony.Instance.Reset();
                AdjustTestingParameter(testedParameterValue);
                if (StopGlobalTimeCheckBox.IsChecked == true)
                {
                    // Remaining global time, for example 600 s total with 550 s elapsed gives 50
                    // s, so a 120 s per-run limit drops to 50 s. The limit is only ever lowered
                    // here; only parameter index 7 can raise it again.
                    ts = SeriesDuration - (DateTime.Now - startTime);
                    if (ts < stopConditions.optimizationTime)
                    {
                        stopConditions.optimizationTime = ts;
                    }
                }
                //setup/start antColony
                AntColony.Instance.Start(algType, pheromoneType, stopConditions);

                //save to list
                SaveDataClass.Instance.AddForSeries();

                // With a zero or negative step, the value never passes the limit, and the loop
                // then ends only through the global time check.
                testedParameterValue += StepValue;
            }

            //safe save list with filename
            if (!SaveDataClass.Instance.Save(filePath))
            {
                // Reached after the sweep; the collected runs are not discarded when saving fails.
                MessageBox.Show("error while saving");
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void EstimateButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //perform a calculation of the duration of the series-style optimisation            
                double eTime = double.Parse(StopTimeLimitBox.Text);
                if (StopOnCyclusCheckBox.IsChecked == true)
                {
                    double timePerStep = 0;
                    if (algType.AsString() != "Greedy")
                    {
                        timePerStep = 6.2e-07;
                    }
                    // Cost grows with the squared city count, the ants and the cycles; for
                    // example, 100 cities, 10 ants and 1000 cycles give 100·100·10·6.2e-07·1000 =
                    // 62 s. Greedy gets a factor of 0, so 0 s.
                    eTime = AntColony.Instance.CityList.Count * AntColony.Instance.CityList.Count * AntColony.Instance.AntNumber * timePerStep * int.Parse(StopCyclusLimitBox.Text);
                }
                if (eTime > double.Parse(StopTimeLimitBox.Text) && StopOnTimeCheckBox.IsChecked == true)
                {
                    eTime = double.Parse(StopTimeLimitBox.Text);
                }
                //cound number of total loops; the limit is inclusive, as in the series itself
                int numberOfLoops = (int)Math.Round((double.Parse(LimitValueBox.Text) - double.Parse(StartValueBox.Text)) / double.Parse(StepValueBox.Text)) + 1;
                if (numberOfLoops < 1)
                {
                    eTime = 0;
                }
                else
                {
                    eTime = eTime * numberOfLoops;
                }
                // The total is capped by the global limit, because the series stops there.
                if (StopGlobalTimeCheckBox.IsChecked == true && double.Parse(GlobalTimeLimitBox.Text) < eTime)
                {
                    eTime = double.Parse(GlobalTimeLimitBox.Text);
                }

                // Rounded to whole seconds; 62 s shows as 00:01:02.
                EstimatedTimeBox.Text = new TimeSpan(0, 0, (int)Math.Round(eTime)).ToString();
            }
            catch
            {
                MessageBox.Show("error parsing double values from text boxes!");
            }
        }


    }
}
