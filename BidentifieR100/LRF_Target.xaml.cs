/*
 * Sends laser commands from three buttons: each handler gives SendLRF a cable action on the main
 * window's tools and an Ssh command, and SendLRF picks one by which connection button is checked.
 */
using System;
using System.Windows;
using BidentifieR100;

namespace LRF_Stuff
{
    /// <summary>
    /// Interaction logic for LRF_Target.xaml
    /// </summary>
    public partial class LRF_Target : Window
    {
        /// <summary>
        /// Main window whose buttons, tools and Ssh client every send uses.
        /// </summary>
        MainWindow main;

        public LRF_Target(MainWindow _MainWindow)
        {
            InitializeComponent();
            main = _MainWindow;
        }

        /// <summary>
        /// Laser - Fire
        /// </summary>
        private void Fire_Click(object sender, RoutedEventArgs e)
        {
            SendLRF(() => main._MainTools.LRFFire(), EvdebexCmd.SSH_LRF_FIRE);
        }

        /// <summary>
        /// Confirmation Target Relock
        /// </summary>
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            SendLRF(() => main._MainTools.LRFTargetConfirm(), EvdebexCmd.SSH_TRG_LOCK_CONFRM);
        }

        /// <summary>
        /// Refuse Target Relock
        /// </summary>
        private void Refuse_Click(object sender, RoutedEventArgs e)
        {
            SendLRF(() => main._MainTools.LRFTargetRefuse(), EvdebexCmd.SSH_TRG_LOCK_REFUSE);
        }

        /// <summary>
        /// By cable call MainTools, over Wi-Fi send the command via Ssh
        /// </summary>
        private void SendLRF(Action cableCmd, string sshCmd)
        {
            try
            {
                // Cable wins when checked; with no button checked nothing is sent and no warning
                // shows.
                if (main.localBtn.IsChecked == true)
                {
                    cableCmd();
                }
                else if (main.ipBtn.IsChecked == true || main.clientBtn.IsChecked == true)
                {
                    // Hotspot and Client share one Ssh client; the reply is dropped here.
                    SSH.SendToMcuSsh(sshCmd, main.sshClient);
                }
            }
            catch (Exception)
            {
                // Any exception from either path gives this same warning.
                MessageBox.Show("Device is not connected!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
