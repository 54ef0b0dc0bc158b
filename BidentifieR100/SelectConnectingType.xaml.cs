using System.Windows;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for SelectConnectingType.xaml
    /// </summary>
    public partial class SelectConnectingType : Window
    {
        MainWindow main;

        /// <summary>
        /// This window opens nothing itself. Each button checks one toggle on the main window and
        /// closes, and the main window's handlers do the connecting.
        /// </summary>
        public SelectConnectingType(MainWindow _MainWindow)
        {
            InitializeComponent();
            main = _MainWindow;
        }

        /// <summary>
        /// Cable - check the main window's localBtn, its handler opens the connection window
        /// </summary>
        private void CableBtn_Click(object sender, RoutedEventArgs e)
        {
            main.localBtn.IsChecked = true;
            Close();
        }

        /// <summary>
        /// Hotspot - check the main window's ipBtn
        /// </summary>
        private void HotspotBtn_Click(object sender, RoutedEventArgs e)
        {
            main.ipBtn.IsChecked = true;
            Close();
        }

        /// <summary>
        /// Client - check the main window's clientBtn
        /// </summary>
        private void ClientBtn_Click(object sender, RoutedEventArgs e)
        {
            main.clientBtn.IsChecked = true;
            Close();
        }
    }
}
