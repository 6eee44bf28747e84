/*
 * Main window code-behind that drives the shared AntColony singleton. It lets the user edit the
 * problem (click to add cities, generate, load, save, clear), edit parameters, and start runs with
 * a chosen algorithm and stop conditions. Most handlers change colony state and then call
 * UpdateResults, which fills the result boxes and redraws both canvases through DrawResults,
 * DrawMap and DrawGraph. City coordinates and canvas pixels are linked by mapXfactor and
 * mapYfactor: pixel = coordinate / factor. ReadParameters copies colony values into the text
 * boxes, and SetParameters parses them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using ACO;

namespace WPF_Window
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        
        /// <summary>
        /// Problem units per canvas pixel on each axis: a click at pixel p becomes coordinate p *
        /// factor, and a city at coordinate c is drawn at c / factor. AdjustMapFactors keeps both
        /// factors equal.
        /// </summary>
        double mapXfactor;
        double mapYfactor;

        public Window1()
        {
            InitializeComponent();

            ReadParameters();
            UpdateResults();
            // With 1/600, a 600-pixel span covers coordinates 0 to 1, so a click at pixel 300
            // becomes 0.5.
            mapXfactor = 1.0 / 600.0;
            mapYfactor = 1.0 / 600.0;

        }

        /// <summary>
        /// Converts the click into problem coordinates. With factor 1/600, a click at (300, 150)
        /// adds a city at (0.5, 0.25). The colony is then reset, which drops results computed
        /// without the new city, and the window is redrawn.
        /// </summary>
        private void DrawProblemCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Point newPoint = e.GetPosition(DrawProblemCanvas);

            AntColony.Instance.AddCity(newPoint.X * mapXfactor, newPoint.Y * mapYfactor);
            
            AntColony.Instance.Reset();

            UpdateResults();
        }

        /// <summary>
        /// Each display checkbox handler only redraws its canvas; DrawMap and DrawGraph read the
        /// checkbox states themselves.
        /// </summary>
        private void DisplayCitysCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawMap();
        }

        private void DisplayBestRouteCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawMap();
        }

        private void DisplayTrailCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawMap();
        }

        private void DisplayGraphBestCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawGraph();
        }

        private void DisplayGraphAverageCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawGraph();
        }

        private void DisplayGraphOptimumCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            DrawGraph();
        }

        private void ChangeProblemType_Click(object sender, RoutedEventArgs e)
        {
            // Only TSP and VRP toggle; any other problem type is left as it is, but the colony is
            // still reset.
            if (AntColony.Instance.ProblemTyp == ProblemType.TSP)
            {
                AntColony.Instance.ProblemTyp = ProblemType.VRP;
            }
            else if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
            {
                AntColony.Instance.ProblemTyp = ProblemType.TSP;
            }

            // After the switch, UpdateResults enables or disables AgentBox for the new type and
            // redraws the map, including depot marking for VRP.
            AntColony.Instance.Reset();

            UpdateResults();
        }

        /// <summary>
        /// Show opens the help window without blocking, so the main window stays usable.
        /// </summary>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            HelpWindow helpWindow = new HelpWindow();
            helpWindow.Show();
        }


        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            AntColony.Instance.Reset();
            UpdateResults();
        }

        /// <summary>
        /// Builds the stop conditions from the three checkboxes, picks the greedy algorithm or ACO
        /// with its four option flags, and starts the colony. UpdateResults then shows whatever the
        /// colony holds after Start returns.
        /// </summary>
        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            StopConditions stopConditions = new StopConditions(StopOnTimeCheckBox.IsChecked.Value,
                                                                StopOnCyclusCheckBox.IsChecked.Value,
                                                                StopMeFileCheckBox.IsChecked.Value);
            try
            {
                if (StopOnTimeCheckBox.IsChecked.Value)
                {
                    // The box holds whole seconds: TimeSpan(0, 0, 90) is one minute thirty.
                    stopConditions.optimizationTime = new TimeSpan(0, 0, int.Parse(StopTimeLimitBox.Text));
                }
                if (StopOnCyclusCheckBox.IsChecked.Value)
                {
                    // The entered count is relative and is made absolute here: entering 50 when
                    // CyclusCounter is 120 stops at cycle 170.
                    stopConditions.cyclusNumber = int.Parse(StopCyclusLimitBox.Text) + AntColony.Instance.CyclusCounter;
                }
            }
            catch
            {
                // After a parse error no run starts.
                MessageBox.Show("Error in reading stop condition values!\ncheck for characters and/or floating points in integer values");
                return;
            }

            AlgType algType;
            if (AlgGreedyRadio.IsChecked.Value)
            {
                algType = new AlgTypeGreedy();
            }
            else
            {
                algType = new AlgTypeACO(AlgElitismCheckBox.IsChecked.Value,
                                                AlgFootSteppingCheckBox.IsChecked.Value,
                                                AlgMinMaxCheckBox.IsChecked.Value,
                                                AlgSystemCheckBox.IsChecked.Value);
            }
            // This window always passes PheromoneType.Length, here and in StepButton_Click.
            PheromoneType pheromoneType = PheromoneType.Length;

            AntColony.Instance.Start(algType, pheromoneType, stopConditions);
            UpdateResults();

        }

        /// <summary>
        /// Runs exactly one more cycle. The time condition is switched off, the cycle condition is
        /// forced on with target CyclusCounter + 1, and the stop-file checkbox is kept as set.
        /// </summary>
        private void StepButton_Click(object sender, RoutedEventArgs e)
        {
            StopConditions stopConditions = new StopConditions(false,
                                                                true,
                                                                StopMeFileCheckBox.IsChecked.Value);
            stopConditions.cyclusNumber = AntColony.Instance.CyclusCounter + 1;

            AlgType algType;
            if (AlgGreedyRadio.IsChecked.Value)
            {
                algType = new AlgTypeGreedy();
            }
            else
            {
                algType = new AlgTypeACO(AlgElitismCheckBox.IsChecked.Value,
                                                AlgFootSteppingCheckBox.IsChecked.Value,
                                                AlgMinMaxCheckBox.IsChecked.Value,
                                                AlgSystemCheckBox.IsChecked.Value);
            }
            PheromoneType pheromoneType = PheromoneType.Length;
            AntColony.Instance.Start(algType, pheromoneType, stopConditions);
            UpdateResults();
        }

        /// <summary>
        /// The series dialog gets the same algorithm choice as a normal run. It is modal, so the
        /// result and parameter boxes are refreshed only after it closes.
        /// </summary>
        private void StartSeriesButton_Click(object sender, RoutedEventArgs e)
        {
            AlgType algType;
            if (AlgGreedyRadio.IsChecked.Value)
            {
                algType = new AlgTypeGreedy();
            }
            else
            {
                algType = new AlgTypeACO(AlgElitismCheckBox.IsChecked.Value,
                                                AlgFootSteppingCheckBox.IsChecked.Value,
                                                AlgMinMaxCheckBox.IsChecked.Value,
                                                AlgSystemCheckBox.IsChecked.Value);
            }
            Series seriesWindow = new Series(algType);
            seriesWindow.ShowDialog();

            UpdateResults();
            ReadParameters();
        }

        private void CleanProblemButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing also refreshes the parameter boxes, so they show the values the colony
            // holds afterward.
            AntColony.Instance.ClearProblem();
            UpdateResults();
            ReadParameters();
        }

        private void GenerateProblemButton_Click(object sender, RoutedEventArgs e)
        {
            GenerateProblem generateProblem = new GenerateProblem();
            // ShowDialog blocks until the generator window closes, so the refresh below sees the
            // generated problem.
            generateProblem.ShowDialog();
            UpdateResults();
            ReadParameters();
        }

        private void LoadProblemButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.ShowDialog();
            // Any exception thrown while reading is caught here.
            try
            {
                AntColony.Instance.ReadProblemFromFile(fileDialog.FileName);
            }
            catch
            {
                // A file that breaks off part way leaves no half-read problem behind.
                AntColony.Instance.ClearProblem();
                MessageBox.Show("Error: cannot read the problem file!");
            }
            UpdateResults();
            ReadParameters();
        }

        private void SaveProblemButton_Click(object sender, RoutedEventArgs e)
        {
            // DefaultExt with AddExtension appends ".txt" when the user types a name without an
            // extension.
            Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog();
            fileDialog.DefaultExt = "txt";
            fileDialog.AddExtension = true;
            fileDialog.ShowDialog();

            // An empty file name, as after cancelling the dialog, skips saving.
            if (!string.IsNullOrEmpty(fileDialog.FileName))
            {
                AntColony.Instance.SaveProblem(fileDialog.FileName);
            }
        }

        private void SaveResultButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog();
            fileDialog.DefaultExt = "txt";
            fileDialog.AddExtension = true;
            fileDialog.ShowDialog();

            if (!string.IsNullOrEmpty(fileDialog.FileName))
            {
                // The save buffer is reset before each write, so the file holds only this export.
                SaveDataClass.Instance.ResetSaveString();

                // The radio button chooses between a readable layout and a table layout of the
                // same results.
                if (SaveResultAsReadableRadio.IsChecked.Value)
                {
                    SaveDataClass.Instance.SaveReadableResults(fileDialog.FileName);
                }
                else
                {
                    SaveDataClass.Instance.SaveTableResults(fileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Used to initialise the boxes, to undo unapplied edits, and to show the colony's actual
        /// values after SetParameters.
        /// </summary>
        public void ReadParameters()
        {
            AgentBox.Text = AntColony.Instance.AgentNumber.ToString();
            AntBox.Text = AntColony.Instance.AntNumber.ToString();
            AlphaBox.Text = AntColony.Instance.Alpha.ToString();
            BetaBox.Text = AntColony.Instance.Beta.ToString();
            RhoBox.Text = AntColony.Instance.Rho.ToString();
            PheromoneBox.Text = AntColony.Instance.PheromoneFaktor.ToString();
        }

        /// <summary>
        /// Parses the boxes in order and assigns each value as soon as it parses. If AlphaBox holds
        /// "abc", AgentNumber and AntNumber are already changed, while Alpha, Beta, Rho and
        /// PheromoneFaktor keep their old values. double.Parse uses the current culture's decimal
        /// separator.
        /// </summary>
        private void SetParameters()
        {
            try
            {
                AntColony.Instance.AgentNumber = int.Parse(AgentBox.Text);
                AntColony.Instance.AntNumber = int.Parse(AntBox.Text);
                AntColony.Instance.Alpha = double.Parse(AlphaBox.Text);
                AntColony.Instance.Beta = double.Parse(BetaBox.Text);
                AntColony.Instance.Rho = double.Parse(RhoBox.Text);
                AntColony.Instance.PheromoneFaktor = double.Parse(PheromoneBox.Text);
            }
            catch
            {
                MessageBox.Show("Error in reading parameter values!\ncheck for characters and/or floating points in integer values");
            }

        }

        private void UndoParametersButton_Click(object sender, RoutedEventArgs e)
        {
            ReadParameters();
        }

        private void UpdateParametersButton_Click(object sender, RoutedEventArgs e)
        {
            // Reading back right after setting makes the boxes show what the colony holds, so text
            // that failed to parse is replaced by the kept value.
            SetParameters();
            ReadParameters();
        }

        /// <summary>
        /// Refreshes every result box from the colony and ends by redrawing both canvases.
        /// </summary>
        public void UpdateResults()
        {
            ResultCyclusBox.Text = AntColony.Instance.CyclusCounter.ToString();
            ResultTimeBox.Text = AntColony.Instance.LastOptimizationDuration.ToString();
            ResultCityNumberBox.Text = AntColony.Instance.CityList.Count.ToString();

            if (AntColony.Instance.BestRouteList.Count == 0)
            {
                ResultBestRouteBox.Text = "-";
                ResultFoundAtBox.Text = "-";
            }
            else
            {
                // The last entry of BestRouteList is shown as the best route, together with the
                // cycle it was found in.
                ResultBestRouteBox.Text = AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1].routeLength.ToString();
                ResultFoundAtBox.Text = AntColony.Instance.BestRouteList[AntColony.Instance.BestRouteList.Count - 1].CyclusesNeeded.ToString();
            }

            if (AntColony.Instance.AverageRouteLength.Count == 0)
            {
                ResultAverageRouteBox.Text = "-";
            }
            else
            {
                // Shows the mean of all per-cycle averages: values 10, 12 and 14 give 12.
                List<double> averageRoutes = AntColony.Instance.AverageRouteLength;
                double sum = 0;
                foreach (double route in averageRoutes)
                {
                    sum += route;
                }
                ResultAverageRouteBox.Text = (sum / averageRoutes.Count).ToString();
            }

            ProblemTypeBox.Text = AntColony.Instance.ProblemTyp.ToString();
            // The agent count can only be edited for VRP.
            if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
            {
                AgentBox.IsEnabled = true;
            }
            else
            {
                AgentBox.IsEnabled = false;
            }

            DrawResults();
        }

        /// <summary>
        /// Leaving AgentBox applies every parameter box, not only the agent count.
        /// </summary>
        private void AgentBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            SetParameters();
            ReadParameters();
        }

        private void DrawResults()
        {
            DrawMap();
            DrawGraph();
        }

        /// <summary>
        /// Picks a scale so the cities fit the canvas. One maximum is taken over both X and Y, and
        /// both factors get the same value, which keeps the aspect ratio. Only coordinates above 0
        /// raise the maximum.
        /// </summary>
        private void AdjustMapFactors()
        {
            List<City> cityList = AntColony.Instance.CityList;

            double max = 0f;
            foreach (City city in cityList)
            {
                if (city.X > max)
                {
                    max = city.X;
                }
                if (city.Y > max)
                {
                    max = city.Y;
                }
            }

            // Rescales only when there are more than 10 cities and the largest coordinate would
            // land below pixel 60 or beyond pixel 597. The new factor puts it at pixel 580.
            // Example: max 1000 at factor 1/600 would land at pixel 600000, so the factor becomes
            // 1000/580 ≈ 1.724 and 1000 is drawn at pixel 580.
            if (cityList.Count > 10)
            {
                if (max / mapXfactor < 60 || max / mapXfactor > 597)
                {
                    mapXfactor = max / 580f;
                    mapYfactor = max / 580f;
                }
            }

            // An empty problem restores the default scale for the next clicks.
            if (cityList.Count == 0)
            {
                mapXfactor = 1.0 / 600.0;
                mapYfactor = 1.0 / 600.0;
            }
        }

        /// <summary>
        /// Rebuilds the map canvas from scratch on every call. Cities are added first, then
        /// pheromone lines, then the best route, so later layers are drawn on top.
        /// </summary>
        private void DrawMap()
        {
            DrawProblemCanvas.Children.Clear();

            List<City> cityList = AntColony.Instance.CityList;
            
            // Called before the early return so that an empty city list still restores the default
            // scale.
            AdjustMapFactors();

            if (cityList.Count < 1) { return; }

            if (DisplayCitysCheckBox.IsChecked.Value)
            {
                foreach (City city in cityList)
                {
                    Ellipse cityEllipse = new Ellipse();
                    
                    cityEllipse.Width = 4;
                    cityEllipse.Height = 4;
                    cityEllipse.Stroke = new SolidColorBrush(Colors.Blue);
                    cityEllipse.Fill = new SolidColorBrush(Colors.Blue);
                    cityEllipse.StrokeThickness = 1;

                    // Subtracting half the 4-pixel size centers the dot on the city.
                    cityEllipse.SetValue(Canvas.LeftProperty, city.X / mapXfactor - 2);
                    cityEllipse.SetValue(Canvas.TopProperty, city.Y / mapYfactor - 2);

                    if (AntColony.Instance.ProblemTyp == ProblemType.VRP)
                    {
                        // In VRP the first city in the list is drawn larger and yellow as the
                        // depot.
                        if (city == cityList[0])
                        {
                            cityEllipse.Width = 8;
                            cityEllipse.Height = 8;
                            cityEllipse.SetValue(Canvas.LeftProperty, city.X / mapXfactor - 4);
                            cityEllipse.SetValue(Canvas.TopProperty, city.Y / mapYfactor - 4);
                            cityEllipse.Fill = new SolidColorBrush(Colors.Yellow);

                        }
                    }

                    DrawProblemCanvas.Children.Add(cityEllipse);
                }
            }

            if (DisplayTrailCheckBox.IsChecked.Value && cityList.Count > 1)
            {
                // Finds the strongest trail value, reading only pairs with i < j, to normalise
                // line opacity.
                double topPheromone = 0f;
                for (int i = 0; i < cityList.Count; i++)
                {
                    for (int j = i + 1; j < cityList.Count; j++)
                    {
                        if (AntColony.Instance.trail[i,j] > topPheromone)
                        {
                            topPheromone = AntColony.Instance.trail[i,j];
                        }
                    }
                }

                for (int i = 0; i < cityList.Count; i++)
                {
                    for (int j = i + 1; j < cityList.Count; j++)
                    {
                        Line pheromoneLine = new Line();
                        pheromoneLine.Stroke = new SolidColorBrush(Colors.Black);
                        pheromoneLine.StrokeThickness = 1;
                        // Opacity is 2r / (1 + r) with r = trail / topPheromone. r = 1 gives 1, r
                        // = 0.5 gives about 0.67, and r = 0 gives 0, so weak trails fade out but
                        // stay more visible than with a linear scale.
                        pheromoneLine.Opacity = 2 * AntColony.Instance.trail[i, j] / topPheromone / (1 + AntColony.Instance.trail[i, j] / topPheromone);

                        pheromoneLine.X1 = (cityList[i].X / mapXfactor);
                        pheromoneLine.Y1 = (cityList[i].Y / mapYfactor);
                        pheromoneLine.X2 = (cityList[j].X / mapXfactor);
                        pheromoneLine.Y2 = (cityList[j].Y / mapYfactor);

                        DrawProblemCanvas.Children.Add(pheromoneLine);
                    }
                }
            }

            // For TSP, one red polyline follows BestRouteCityRow in order.
            if (DisplayBestRouteCheckBox.IsChecked.Value && AntColony.Instance.BestRouteCityRow.Count > 0)
            {
                List<int> cityRow = AntColony.Instance.BestRouteCityRow;

                switch (AntColony.Instance.ProblemTyp)
                {
                    case ProblemType.TSP:
                        {
                            Point drawPoint = new Point();
                            Polyline bestRoute = new Polyline();

                            foreach (int cityNumber in cityRow)
                            {
                                drawPoint.X = (cityList[cityNumber].X / mapXfactor);
                                drawPoint.Y = (cityList[cityNumber].Y / mapYfactor);

                                bestRoute.Points.Add(drawPoint);
                            }

                            // Adds the first city again to close the tour: row [0, 3, 1] is drawn
                            // through cities 0, 3, 1 and back to 0.
                            drawPoint.X = (cityList[cityRow[0]].X / mapXfactor);
                            drawPoint.Y = (cityList[cityRow[0]].Y / mapYfactor);
                            bestRoute.Points.Add(drawPoint);

                            bestRoute.Stroke = new SolidColorBrush(Colors.Red);
                            bestRoute.StrokeThickness = 2;
                            bestRoute.Opacity = 1;

                            DrawProblemCanvas.Children.Add(bestRoute);
                        }
                        break;

                    case ProblemType.VRP:
                        {
                            // Routes take these colours in turn. The while loop below reduces the
                            // route index modulo 8, so route 9 uses colors[1].
                            Color[] colors = new Color[8];
                            colors[0] = Colors.Red;
                            colors[1] = Colors.Purple;
                            colors[2] = Colors.Black;
                            colors[3] = Colors.Brown;
                            colors[4] = Colors.Green;
                            colors[5] = Colors.Orange;
                            colors[6] = Colors.Gray;
                            colors[7] = Colors.Yellow;

                            Point startPoint = new Point();
                            startPoint.X = cityList[cityRow[0]].X / mapXfactor;
                            startPoint.Y = cityList[cityRow[0]].Y / mapYfactor;

                            // One polyline more than the agent count is created because
                            // routeNumber is incremented after the last return to the depot as
                            // well, and that extra slot must exist.
                            Polyline[] bestRoute = new Polyline[AntColony.Instance.AgentNumber + 1];

                            for (int i = 0; i < AntColony.Instance.AgentNumber + 1; i++)
                            {
                                bestRoute[i] = new Polyline();
                            }

                            // Example with depot 0 and row [0, 2, 5, 0, 4, 0]. The first 0 starts
                            // route 0 without splitting, since it is the only point. The second 0
                            // closes route 0 and starts route 1 at the depot. The last 0 closes
                            // route 1 and starts route 2, which holds only the depot.
                            int routeNumber = 0;
                            Point drawPoint = new Point();
                            foreach (int cityNumber in cityRow)
                            {
                                drawPoint.X = (cityList[cityNumber].X / mapXfactor);
                                drawPoint.Y = (cityList[cityNumber].Y / mapYfactor);

                                bestRoute[routeNumber].Points.Add(drawPoint);

                                // In VRP the depot is cityList[cityRow[0]]; each time the row
                                // returns to it after at least one point, the current agent's
                                // route is closed and the next one starts at the depot. Comparison
                                // is by exact drawn position, so another city at the same position
                                // also splits the route.
                                if ((drawPoint == startPoint) && (bestRoute[routeNumber].Points.Count > 1))
                                {
                                    routeNumber++;
                                    bestRoute[routeNumber].Points.Add(drawPoint);
                                }
                            }

                            int colorIndex;
                            // Only routes below routeNumber are drawn. In the example, routes 0
                            // and 1 appear, and the depot-only route 2 does not. A trailing route
                            // that never returns to the depot is also not drawn.
                            for (int i = 0; i < routeNumber; i++)
                            {
                                colorIndex = i;

                                while (colorIndex > 7)
                                {
                                    colorIndex -= 8;
                                }

                                bestRoute[i].Stroke = new SolidColorBrush(colors[colorIndex]);
                                bestRoute[i].StrokeThickness = 2;
                                bestRoute[i].Opacity = 1;

                                DrawProblemCanvas.Children.Add(bestRoute[i]);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Plots the best-length history and the per-cycle averages against the cycle number. The
        /// first best length sets the vertical scale and the current cycle count sets the
        /// horizontal one. The plot starts at x = 50, leaving room for the labels on the left.
        /// </summary>
        private void DrawGraph()
        {
            DrawGraphCanvas.Children.Clear();

            List<ResultFound> resultList = AntColony.Instance.BestRouteList;
            if (resultList.Count == 0) { return; }

            // The first best length maps to 100 pixels of height, and the current cycle count
            // spans 510 pixels. Example: a first length of 200 gives yStretch 0.5, so a length of
            // 150 is drawn at y = 115 - 75 = 40.
            double yStretch = 100f / resultList[0].routeLength;
            double xStretch = 510f / AntColony.Instance.CyclusCounter;

            // Label at the top left with the first best length, which is the top of the scale.
            TextBlock beginning = new TextBlock();
            beginning.Text = ((float)resultList[0].routeLength).ToString();
            beginning.FontSize = 10;
            beginning.Opacity = 1;
            beginning.Foreground = new SolidColorBrush(Colors.Black);
            beginning.SetValue(Canvas.LeftProperty, (double)2);
            beginning.SetValue(Canvas.TopProperty, (double)5);
            DrawGraphCanvas.Children.Add(beginning);

            TextBlock beginning2 = new TextBlock();
            beginning2.Text = "0";
            beginning2.FontSize = 10;
            beginning2.Opacity = 1;
            beginning2.Foreground = new SolidColorBrush(Colors.Black);
            beginning2.SetValue(Canvas.LeftProperty, (double)21);
            beginning2.SetValue(Canvas.TopProperty, (double)100);
            DrawGraphCanvas.Children.Add(beginning2);


            TextBlock lowestResult = new TextBlock();
            lowestResult.Text = ((float)resultList[resultList.Count-1].routeLength).ToString();
            lowestResult.FontSize = 10;
            lowestResult.Opacity = 1;
            lowestResult.Foreground = new SolidColorBrush(Colors.Black);
            lowestResult.SetValue(Canvas.LeftProperty, (double)1);
            // Places the label for the latest best length near the height where that value is
            // plotted.
            lowestResult.SetValue(Canvas.TopProperty, 110 - resultList[resultList.Count-1].routeLength * yStretch);
            DrawGraphCanvas.Children.Add(lowestResult);


            // A horizontal blue line at the latest best length across the whole cycle range. It
            // sits 2 pixels below the red curve's level, since it uses 117 instead of 115.
            if (DisplayGraphOptimumCheckBox.IsChecked.Value)
            {
                Line optimum = new Line();
                optimum.Stroke = new SolidColorBrush(Colors.Blue);
                optimum.StrokeThickness = 2;
                optimum.Opacity = 1;
                optimum.X1 = 50;
                optimum.X2 = 50 + AntColony.Instance.CyclusCounter * xStretch;
                optimum.Y1 = 117 - (resultList[resultList.Count-1].routeLength * yStretch);
                optimum.Y2 = optimum.Y1;
                DrawGraphCanvas.Children.Add(optimum);
            }

            // Draws the best length as a step line. Before each result after the first, a point is
            // added at the new cycle's x with the previous y, so the curve stays flat until an
            // improvement and then drops straight down. Example with yStretch 0.5 and results
            // (cycle 0, 200) and (cycle 10, 150): points (50, 15), (50 + 10·xs, 15), (50 + 10·xs,
            // 40).
            if (DisplayGraphBestCheckBox.IsChecked.Value)
            {
                Polyline best = new Polyline();
                Point drawPoint = new Point(0, 0);
                best.Stroke = new SolidColorBrush(Colors.Red);
                best.StrokeThickness = 2;
                best.Opacity = 1;

                foreach (ResultFound result in resultList)
                {
                    drawPoint.X = 50 + result.CyclusesNeeded * xStretch;

                    if (best.Points.Count > 0)
                    {
                        best.Points.Add(drawPoint);
                    }

                    drawPoint.Y = 115 - (result.routeLength * yStretch);

                    best.Points.Add(drawPoint);
                }

                // Extends the last level to the current cycle, so the line reaches the right edge
                // even when no improvement was found lately.
                drawPoint.X = 50 + AntColony.Instance.CyclusCounter * xStretch;
                best.Points.Add(drawPoint);

                DrawGraphCanvas.Children.Add(best);
            }

            if (DisplayGraphAverageCheckBox.IsChecked.Value)
            {
                Polyline average = new Polyline();
                Point drawPoint = new Point(0, 0);
                average.Stroke = new SolidColorBrush(Colors.Green);
                average.StrokeThickness = 2;
                average.Opacity = 1;

                List<double> averageRoutes = AntColony.Instance.AverageRouteLength;
                // An entry's index in AverageRouteLength is used as its cycle number.
                int i = 0;

                foreach (double averageRouteLength in averageRoutes)
                {
                    drawPoint.X = 50 + i * xStretch;
                    i++;
                    drawPoint.Y = 115 - (averageRouteLength * yStretch);

                    // Keeps points from leaving the top of the canvas. With yStretch 0.5, an
                    // average of 230 would give y = 0 and is drawn at 3 instead.
                    if (drawPoint.Y < 3)
                    {
                        drawPoint.Y = 3;
                    }

                    average.Points.Add(drawPoint);
                }

                DrawGraphCanvas.Children.Add(average);
            }
        }

        /// <summary>
        /// Choosing the ant algorithm re-enables the alpha, beta, rho and pheromone factor boxes
        /// that greedy selection disables.
        /// </summary>
        private void AlgAntRadio_Checked(object sender, RoutedEventArgs e)
        {
            AlphaBox.IsEnabled = true;
            BetaBox.IsEnabled = true;
            RhoBox.IsEnabled = true;
            PheromoneBox.IsEnabled = true;
        }

        /// <summary>
        /// Greedy selection disables the alpha, beta, rho and pheromone factor boxes. Their values
        /// stay as they are and can still be applied through SetParameters.
        /// </summary>
        private void AlgGreedyRadio_Checked(object sender, RoutedEventArgs e)
        {
            AlphaBox.IsEnabled = false;
            BetaBox.IsEnabled = false;
            RhoBox.IsEnabled = false;
            PheromoneBox.IsEnabled = false;
        }

    }
}
