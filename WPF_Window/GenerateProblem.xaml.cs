/*
 * A dialog that asks the shared colony to build a new city problem and then closes itself. Three
 * buttons read a city count from the text box and pass it to the random, circle or mesh generator.
 * The ACO button needs no count, and Cancel closes without changing anything.
 */
namespace WPF_Window
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using ACO;

    /// <summary>
    /// Interaction logic for GenerateProblem.xaml
    /// </summary>
    public partial class GenerateProblem : Window
    {
        public GenerateProblem()
        {
            InitializeComponent();
        }

        private void RandomProblem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // int.Parse throws on empty or non-numeric text, and the bare catch also swallows
                // any exception from the generator, so both cases show the same message.
                AntColony.Instance.CreateRandomProblem(int.Parse(CityNumberBox.Text));
            }
            catch
            {
                MessageBox.Show("Error: cannot read the number of citys correctly!");                
            }

            // The dialog closes after the message too, so a bad count means reopening the dialog
            // rather than correcting the text.
            this.Close();
        }

        private void CirclesProblem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AntColony.Instance.CreateProblemCircle(int.Parse(CityNumberBox.Text));
            }
            catch
            {
                MessageBox.Show("Error: cannot read the number of citys correctly!");
            }

            this.Close();
        }

        private void MeshProblem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AntColony.Instance.CreateProblemMesh(int.Parse(CityNumberBox.Text));
            }
            catch
            {
                MessageBox.Show("Error: cannot read the number of citys correctly!");
            }

            this.Close();
        }

        private void ACOProblem_Click(object sender, RoutedEventArgs e)
        {
            // This generator takes no count, so there is no parse step and no try block around the
            // call.
            AntColony.Instance.CreateAcoProblem();
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
