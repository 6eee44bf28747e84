/*
 * Starts the WPF application by hand: Main creates the App, sets Window1.xaml as the startup
 * window, then runs the message loop.
 */
namespace WPF_Window
{
    using System.Windows;

public class App : Application
{
    public App()
    {
        
    }

    public void InitializeComponent()
    {
        this.StartupUri = new System.Uri("Window1.xaml", System.UriKind.Relative);
    }

    [System.STAThreadAttribute()]
    public static void Main()
    {
        App app = new App();
        app.InitializeComponent();
        app.Run();
    }
}
}
