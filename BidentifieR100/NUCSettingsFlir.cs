/*
 * Reads and sets the camera's NUC mode and auto NUC interval, and mirrors the device state into
 * main-window controls. Each call sends commands from the Commands protocol through SendReceive
 * and reads byte 3 of the reply kept in the result field. StartUpCheck ties them together: it must
 * query the mode first, because the auto radio button that GetNucType sets decides whether the
 * interval is fetched and its controls are enabled. Failures are reported by message boxes rather
 * than thrown, except in Set_Defaults.
 */
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.Communication;
using EvdebexSDK.SDKCore;
using System;
using System.Windows.Controls;

namespace BidentifieR100
{
    public class NUCSettingsFlir
    {
        #region INTERFACES
        public Commands commands; // Интерфейс протокола
        public ICommunication communication; // Интерфейс соединения (COM port OR Sockets)
        public IReceive receive; // Интерфейс получения данных
        public IReceive oxReceive { get; set; }
        public IReceive imgReceive { get; set; }

        #endregion
        #region VARS
        private MainTools mainTools;
        private MainWindow mainWindow;
        Commands Commands;
        #endregion
        /// <summary>
        /// Overwritten by every exchange; the reply-reading methods use its byte 3.
        /// </summary>
        private byte[] result = new byte[] { };

        public NUCSettingsFlir(MainWindow _MainWindow, ICommunication communication, Commands commands)
        {
            this.commands = commands;
            this.communication = communication;
            this.mainWindow = _MainWindow;
            receive = new ReceiveOX();
            oxReceive = new ReceiveOX();
        }

        public void GetNucType()
        {
            try
            {
                byte[] sendCmd = commands.GetFFCType();
                SendReceive.SendAndReceive(communication, receive, sendCmd, out result);
                // A value of 1 checks manual FFC, 2 checks auto FFC and 3 checks external NUC. Any
                // other value leaves every button as it was.
                var response = result[3];
                if (response == 0x01)
                {
                    mainWindow.manualFFC.IsChecked = true;
                }
                if (response == 0x02)
                {
                    mainWindow.autoFFC.IsChecked = true;
                }
                if (response == 0x03)
                {
                    mainWindow.externalNuc.IsChecked = true;
                }
            }
            catch (Exception)
            {

                System.Windows.MessageBox.Show("Device not found!", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            
        }

        public void GetTime()
        {
            try
            {
                
                // Each command is sent in order, but only the last reply survives in result, so
                // its byte 3 is the interval shown.
                foreach (var item in commands.GetAutoNucTime())
                {
                    SendReceive.SendAndReceive(communication, receive, item, out result);
                }
                int time = result[3];
                mainWindow.TimeIntervalText.Text = time.ToString();
            }
            catch (Exception)
            {

                System.Windows.MessageBox.Show("Cannot get Auto Nuc time interval");
            }
        }

        public void Set_Defaults()
        {
            byte[] cmd = commands.SetDataChanges();
            // There is no try/catch here, so a failed exchange propagates to the caller.
            SendReceive.SendAndReceive(communication, receive, cmd, out result);
        }
        public void SetTime()
        {
            try
            {
                // Accepts only 1 through 8. Non-numeric text makes int.Parse throw, which lands in
                // the catch below.
                if (int.Parse(mainWindow.TimeIntervalText.Text) <= 0 || int.Parse(mainWindow.TimeIntervalText.Text) >= 9)
                {
                    System.Windows.MessageBox.Show("Ivalid Time");
                }
                else
                {
                    int time = Convert.ToInt16(mainWindow.TimeIntervalText.Text);
                    foreach (var item in commands.SetNucTimeInterval(time))
                    {
                        SendReceive.SendAndReceive(communication, receive, item, out result);
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Cannot set Auto Nuc time interval");
            }
        }

        public void StartUpCheck()
        {
            GetNucType();
            // IsChecked is a nullable bool, so the explicit == true comparison is needed.
            if (mainWindow.autoFFC.IsChecked == true)
            {
                GetTime();
                mainWindow.timeIntervalGet.IsEnabled = true;
                mainWindow.timeIntervalSet.IsEnabled = true;
                mainWindow.TimeIntervalText.IsEnabled = true;
            }
        }
    }
}
