using System.Windows;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for Update.xaml
    /// </summary>
    public partial class Update : Window
    {
        MainWindow main;

        public Update(MainWindow _MainWindow)
        {
            InitializeComponent();
            main = _MainWindow;
        }

        /// <summary>
        /// Flash the device via Ssh and show the reply
        /// </summary>
        private void Flash_Click(object sender, RoutedEventArgs e)
        {
            // reply_txt gets an empty text when the client is not connected, and null when the
            // command failed.
            reply_txt.Text = SSH.SendToMcuSsh(EvdebexCmd.FLASH, main.sshClient);
        }

        /// <summary>
        /// Reboot the device via Ssh and show the reply
        /// </summary>
        private void Reboot_Click(object sender, RoutedEventArgs e)
        {
            reply_txt.Text = SSH.SendToMcuSsh(EvdebexCmd.REBOOT, main.sshClient);
        }
    }
}
