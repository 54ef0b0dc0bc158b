/*
 * Lets the user pick a serial port for a cable connection. The combo box lists the system's port
 * names on load and on refresh, and a selection enables OK. OK opens the port at 57600 baud,
 * builds a FlirComm command set, hands the link, commands and port settings to MainWindow, closes
 * and reports the connection type as Cable. Closing while the main window has no cable connection
 * flagged unchecks its connection toggles.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.Communication;
using static EvdebexSDK.Communication.CommunicationRS232;
using EvdebexSDK.SDKCore;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for UsbConnecting.xaml
    /// </summary>
    public partial class UsbConnecting : Window
    {
        public int BaudRate = -1;
        private static SimpleWifi.Wifi wifi;

        private Commands Commands;
        public ICommunication communication { get; set; }
        MainWindow main;

        public IReceive receive { get; set; }
        private RS232Comm rs232Config;
        private BaudRate selectedBaudrate;

        public UsbConnecting(MainWindow _MainWindow)
        {
            InitializeComponent();
            receive = new BidentifieR100.Interfaces.ReceiveOX();
            main = _MainWindow;
        }

        private void BtnOKClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Dispatcher.Invoke runs the delegate synchronously and passes its exceptions on,
                // so a failed connect reaches the catch below.
                Application.Current.Dispatcher.Invoke(() =>
                {
                   
                    main.rs232Config = null;

                    Commands = null;
                    communication = null;
                    if (portComboBox.SelectedItem != null)
                    {
                        if (main.rs232Config == null)
                        {
                            // The baud rate is fixed at 57600, with a 150 ms pause before the link
                            // is created and another after Connect.
                            selectedBaudrate = EvdebexSDK.Communication.BaudRate.BAUD_RATE_57600;
                            rs232Config = new RS232Comm(portComboBox.SelectedItem.ToString(), selectedBaudrate);
                            Thread.Sleep(150);
                            communication = new CommunicationRS232(rs232Config);
                            SendReceive.Connect(communication);
                            Thread.Sleep(150);
                            Commands = new FlirComm();
                            // The main window takes the same link, command set and port settings,
                            // so later commands there go through this port.
                            main.commands = Commands;
                            main.communication = communication;
                            main.rs232Config = rs232Config;
                            // Close raises Window_Closing before SetConnectionType runs, so that
                            // handler sees the main window's flags as they were before this
                            // connection.
                            Close();
                            main.SetConnectionType("Cable");
                        }
                        else
                        {
                            rs232Config = main.rs232Config;
                            selectedBaudrate = EvdebexSDK.Communication.BaudRate.BAUD_RATE_57600;
                            rs232Config.BaudRate = selectedBaudrate;
                            communication = main.communication;
                        }
                    }
                    else
                    {
                        // With no port selected, a COM1 link is built locally and the window
                        // closes, but nothing is handed to the main window.
                        rs232Config = new RS232Comm("COM1", EvdebexSDK.Communication.BaudRate.BAUD_RATE_57600);
                        communication = new CommunicationRS232(rs232Config);
                        Close();
                    }
                });

                
               
            }
            catch (Exception ex)
            {
                // Shows the error, unchecks the cable toggle, clears flagRs and restores the arrow
                // cursor.
                MessageBox.Show("Check port!" + ex.ToString());
                main.localBtn.IsChecked = false;
                main.flagRs = false;
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }
        }

        private void CheckProtocolType(ICommunication communication)
        {
            try
            {
                // Connects and sends a checksummed status request; Commands becomes FlirComm
                // whatever the reply holds, and any failure shows a warning.
                SendReceive.Connect(communication);
                Thread.Sleep(150);
                byte[] result;
                SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(EvdebexCmd.statusRequest), out result);
                Thread.Sleep(150);
                Commands = new FlirComm();
            }
            catch (Exception e)
            {
                MessageBox.Show("Device is not connected!", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void GetPorts()
        {
            // Clearing first keeps a refresh from listing the same port twice.
            portComboBox.Items.Clear();
            string[] serialPorts = SerialPort.GetPortNames();
            for (int i = 0; i < serialPorts.Length; i++)
            {
                string item = serialPorts[i];
                portComboBox.Items.Add(item);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GetPorts();
        }

        private void PortComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Any selection change enables OK; nothing in this window disables it again.
            btnOK.IsEnabled = true;
        }

        private void RefreshPorts(object sender, RoutedEventArgs e)
        {
            GetPorts();
        }

        /// <summary>
        /// Window Closing handler, set bool related to flag USB connection
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {       
            // When no cable connection is flagged, all three toggles are unchecked so the main
            // window does not show a link that was never made, as when the user closes without
            // pressing OK.
            if (!main.flagRs)
            {
                main.flagRs = false;
                main.ipBtn.IsChecked = false;
                main.clientBtn.IsChecked = false;
                main.localBtn.IsChecked = false;
            }
        }
    }
}
