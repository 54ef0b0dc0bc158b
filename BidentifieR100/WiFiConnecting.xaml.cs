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
                main.Routers = accessPoints;
                foreach (AccessPoint ap in accessPoints)
                {
                    bool hotspot = ap.Name.Contains("BDR-100E");
                    if (hotspot == true)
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
                    main.hotspotDevName = name;
                    object item = listAP.SelectedItems[0];
                    List<AccessPoint> accessPoints = wifi.GetAccessPoints();
                    AccessPoint selectedAP = accessPoints.Where(x => x.Name == name).FirstOrDefault();
                    if (selectedAP != null)
                    {
                        string pass = "";
                        pass = GeneratePassword(name);
                        bool stat = connectToWiFi(selectedAP, pass);
                        return stat;
                    }
                }
            }
            catch (Exception exc) { MessageBox.Show(exc.ToString()); }
            return false;
        }
        private void Wifi()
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
            string pass = pre + arr[2];
            string password = pass;
            return password;
        }

        #region Wifi
        public bool connectToWiFi(AccessPoint ap, string password)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait; //Всякие штуки для анимации удержания курсора во время подключения
            AuthRequest authRequest = new AuthRequest(ap);
            authRequest.Password = password;
            bool result = ap.Connect(authRequest);
            return result;
        }
        #endregion

        private void Connect_btn_Click(object sender, RoutedEventArgs e) => Wifi();

        private void ListAP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int a = listAP.SelectedIndex;
            if (true)
            {
                connect_btn.IsEnabled = true;
            }
        }
    }
}
