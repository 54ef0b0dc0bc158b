/*
 * Window that lists nearby device hotspots, joins the chosen one with a password built from its
 * name, and then hands the connection to the main window. Loading the window or pressing Scan
 * fills the list, and picking an entry enables Connect. Connect disconnects any current network,
 * connects through SimpleWifi, waits for the connected status, points the main window at the
 * device's fixed address and closes. The Wifi object is static, so every instance uses the one
 * created by the most recently opened window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using EvdebexSDK.Communication;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using System.Timers;
using SimpleWifi;
using ComboBox = System.Windows.Controls.ComboBox;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using Clipboard = System.Windows.Clipboard;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for WiFiConnecting.xaml
    /// </summary>
    public partial class WiFiConnecting : Window
    {
        public int BaudRate = 0;
        Commands Commands;
        MainWindow main;
        public ICommunication communication { get; set; }
        EvdebexSDK.Communication.CommunicationRS232.RS232Comm rs232Config;
        public IReceive receive { get; set; }
        BaudRate selectedBaudrate;
        private static Wifi wifi;
        public WiFiConnecting(MainWindow _MainWindow)
        {
            InitializeComponent();
            receive = new ReceiveOX();
            main = _MainWindow;
            wifi = new Wifi();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WifiScan();
        }
        private void WifiScan()
        {
            try
            {
                listAP.Items.Clear();
                List<AccessPoint> accessPoints = wifi.GetAccessPoints();
                // The main window receives every scanned access point, while the list shows only
                // those whose names contain BDR-100E.
                main.Routers = accessPoints;
                foreach (AccessPoint ap in accessPoints)
                {
                    if (ap.Name.Contains("BDR-100E"))
                    {
                        listAP.Items.Add(ap.Name);
                    }
                }
            }
            catch { MessageBox.Show("Please, turn on wifi device!", "Error"); }
        }
        private bool ConnectWiFi()
        {
            try
            {
                if (listAP.SelectedItems.Count > 0)
                {
                    string name = listAP.SelectedValue.ToString();
                    // Recorded on the main window before the connection attempt, so it stays set
                    // even if connecting fails.
                    main.hotspotDevName = name;
                    // Rescans so the selected name is matched against current AccessPoint objects;
                    // the first exact name match wins.
                    List<AccessPoint> accessPoints = wifi.GetAccessPoints();
                    AccessPoint selectedAP = accessPoints.Where(x => x.Name == name).FirstOrDefault();
                    if (selectedAP != null)
                    {
                        return ConnectToWiFi(selectedAP, GeneratePassword(name));
                    }
                }
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }
            // Reached when nothing is selected, when no access point matches, or after an
            // exception has been shown.
            return false;
        }
        private void ConnectToHotspot()
        {
            try
            {
                if (wifi.ConnectionStatus == WifiStatus.Connected) { wifi.Disconnect(); }//Отключусь от интернет-сети
                if (!ConnectWiFi())  //Подключение к BidentifieR сети
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                while (wifi.ConnectionStatus != WifiStatus.Connected)  //Бесконечный цикл для проверки наличия подключения
                {
                    
                }

                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                // The hotspot address is fixed. The main window opens its connection there and is
                // then told the link type.
                main.ConnectWifi("192.168.10.1");
                main.SetConnectionType("Hotspot");
                this.Close();
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }

            catch (Exception exc) { MessageBox.Show(exc.ToString()); }


        }
        private void ScanWifi_Click(object sender, RoutedEventArgs e)
        {
            WifiScan();
        }
        private string GeneratePassword(string name)
        {
            string pre = "00";
            string[] arr = name.Split('-');
            // The password is 00 plus the third dash-separated part of the name, so X-Y-123 gives
            // 00123. A name with fewer than three parts throws, and ConnectWiFi catches and shows
            // that exception.
            return pre + arr[2];
        }

        #region Wifi
        public bool ConnectToWiFi(AccessPoint ap, string password)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait; //Всякие штуки для анимации удержания курсора во время подключения
            AuthRequest authRequest = new AuthRequest(ap);
            authRequest.Password = password;
            // Returns the library's connect result; the caller still polls ConnectionStatus
            // afterwards.
            bool result = ap.Connect(authRequest);
            return result;
        }
        #endregion

        private void Connect_btn_Click(object sender, RoutedEventArgs e) => ConnectToHotspot();

        private void ListAP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection enables Connect; ConnectWiFi still checks that an item is selected.
            connect_btn.IsEnabled = true;
        }
    }
}
