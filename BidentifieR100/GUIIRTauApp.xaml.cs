using System.Windows;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for GUIIRTauApp.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
