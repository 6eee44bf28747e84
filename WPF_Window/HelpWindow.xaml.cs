/*
 * Shows the help topics: picking an entry in the topic list asks the shared help-text object for
 * that topic and puts the result in the display box, and the back button closes the window. The
 * list order must match the switch, since the handler maps positions 0 to 10 to the eleven text
 * methods by index alone; reordering the list entries without reordering the cases would show the
 * wrong topic.
 */
namespace WPF_Window
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for HelpWindow.xaml
    /// </summary>
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            this.InitializeComponent();
        }

        #region okidači događaja

        private void Help_back_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every selection rebuilds the full text, since the help object keeps no cache; for
        /// example, picking the fourth entry (index 3) shows the control menu topic.
        /// </summary>
        private void Help_field_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index outside 0 to 10, such as -1 when the selection is cleared, matches no case
            // and leaves the text already shown unchanged.
            switch (Help_field.SelectedIndex)
            {

                case 0://ACO algoritam
                    HelpDisplay.Text = HelpClass.Instance.ACOAlgoritam();
                    break;

                case 1://ACO paraemtri
                    HelpDisplay.Text = HelpClass.Instance.ACOParameters();
                    break;

                case 2://optimizacijski problemi
                    HelpDisplay.Text = HelpClass.Instance.OptimizacijskiProblemi();
                    break;

                case 3://kontrolni meni
                    HelpDisplay.Text = HelpClass.Instance.KontrolniMeni();
                    break;

                case 4://rezultati meni
                    HelpDisplay.Text = HelpClass.Instance.RezultatiMeni();
                    break;

                case 5://mapa lokacija
                    HelpDisplay.Text = HelpClass.Instance.MapaLokacija();
                    break;

                case 6://genetski graf
                    HelpDisplay.Text = HelpClass.Instance.GenetskiGraf();
                    break;

                case 7://otvaranje problema
                    HelpDisplay.Text = HelpClass.Instance.OtvaranjeProblema();
                    break;

                case 8://spremanje problema
                    HelpDisplay.Text = HelpClass.Instance.SpremanjeProblema();
                    break;

                case 9://serija optimizacija
                    HelpDisplay.Text = HelpClass.Instance.SerijaOptimizacije();
                    break;

                case 10://spremanje rezultata
                    HelpDisplay.Text = HelpClass.Instance.SpremanjeRezultata();
                    break;
            }
        }

        #endregion okidači događaja

    }
}
