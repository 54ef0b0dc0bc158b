/*
 * Shows a window that lists the local devices stored in a JSON configuration file and marks each
 * one online or offline by pinging it. It also lets the user discover new devices over SSDP, send
 * a router SSID and password to the connected device over SSH, move this PC's Wi-Fi to that
 * network, and pick a device to connect to. On load, a background task first reads the shared
 * config and fills the SSID and password boxes, then pings the stored devices and fills list_host.
 * The devices list is kept index-aligned with list_host items, so a selected index maps back to an
 * IP and a name. Background work reaches the controls only through Dispatcher.Invoke, and the wait
 * cursor is set and reset around each step.
 */
using Newtonsoft.Json;
using Rssdp;
using SimpleWifi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;



namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for BidentifierLocalDevice.xaml
    /// </summary>
    public partial class BidentifierLocalDevice : Window
    {
        /// <summary>
        /// Scratch row that PingDevicesInJson overwrites for each stored device before adding it to
        /// devices.
        /// </summary>
        private string[] device;
        private MainWindow _mainWindow;
        /// <summary>
        /// Static, so it is shared by every instance of this window; it is loaded from path only
        /// while null, and RefreshMainWindowButtons replaces it with a fresh read.
        /// </summary>
        public  static JSON.Config conf = null;
        private static JSON.Configurator _configurator = new JSON.Configurator();
        private List<string[]> scanDevice;
        private readonly TimeSpan ts;

        /// <summary>
        /// Rows of [IP, MAC or parsed name, status, host name], in the same order as
        /// list_host.Items; List_host_SelectionChanged reads slots 0 and 3 by SelectedIndex.
        /// </summary>
        private readonly List<string[]> devices = new List<string[]>();


        /// <summary>
        /// SSDP results keyed by IP, so a device answering more than once is stored once and the
        /// last friendly name wins.
        /// </summary>
        readonly Dictionary<string, string> searchedDevices = new Dictionary<string, string>();

        private bool scanning = true;
        private int StartIP = 1, StopIP = 255;
        private readonly int timeout = 1000;
        /// <summary>
        /// Relative path, so the file is resolved against the process working directory.
        /// </summary>
        public static string path = $"user.json";
        private readonly ArpEntity arpEntity = new ArpEntity();
        public BidentifierLocalDevice(MainWindow mainWindow)
        {
            InitializeComponent();
            _mainWindow = mainWindow;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Window_Closing resets the main window toggles only when flagClient is false, so
            // closing with the title bar after load leaves them as they are.
            _mainWindow.flagClient = true;

            try
            {
                // The order matters: CheckForExistingDevices loads conf before PingDevicesInJson
                // reads conf.Devices. This catch only sees failures in starting the task, not
                // exceptions thrown inside it.
                Task.Run(() => 
                {
                    CheckForExistingDevices();
                    PingDevicesInJson();
                });
            }
            catch
            {
                this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Arrow);
            }
        }

        /// <summary>
        ///Check For Existing Devices in Json-file configuration
        /// </summary>
        private void CheckForExistingDevices()
        {

                try
                {
                    this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Wait);
                    // A missing file leaves conf null; PingDevicesInJson then throws on
                    // conf.Devices, its catch resets the cursor, and the list stays empty.
                    if (conf == null && File.Exists(path))
                    {
                        conf = new JSON.Config();
                        conf = _configurator.Read(path);
                    }
                    // Scan is enabled only once stored router credentials exist, because
                    // RunPingSweep_Async needs conf.
                    if (conf != null && conf.Router != null)
                    {
                     this.Dispatcher.Invoke(() =>
                        {
                            this.ssid_txt.Text = conf.Router.SSID;
                            this.psw_txt.Text = conf.Router.Password;
                            this.scan_btn.IsEnabled = true;

                        });
                    }
                    this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Arrow);
                }
                catch(Exception exc)
                {
                    this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Arrow);
                }
        }

        /// <summary>
        /// Ping all devices in Json-file configuration
        /// </summary>
        private void PingDevicesInJson()
        {
            try
            {
                this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Wait);
                // All pings finish on the background thread before the UI is touched, so the
                // window stays responsive; each device gets one attempt plus up to 3 retries.
                var replies = conf.Devices.ToDictionary(item => item, item => PingDevice(item.IP_Address, 3));
                this.Dispatcher.Invoke(() =>
                {

                    Mouse.OverrideCursor = Cursors.Wait;
                    // Stored devices are listed only while the boxes match the stored router.
                    // CheckForExistingDevices has just copied those values in, so this normally
                    // holds.
                    if (this.ssid_txt.Text == conf.Router.SSID && this.psw_txt.Text ==
                        conf.Router.Password)
                    {
                        foreach (var item in conf.Devices)
                        {

                            var ip = item.IP_Address;

                            PingReply reply = replies[item];
                            // A null reply means Ping threw, for example on an unparsable address,
                            // and the device is shown as Offline.
                            if (reply != null && reply.Status == IPStatus.Success)
                            {
                                // This call is already on the UI thread, so the nested Invoke runs
                                // synchronously.
                                this.Dispatcher.Invoke(() =>
                                {
                                    this.list_host.Items.Add(new HostItem
                                    {
                                        Host = item.HostName,
                                        Status = "Online",
                                        Ip = item.IP_Address
                                    });

                                    // The status slot stays null here; only slots 0 and 3 are read
                                    // later.
                                    device = new string[] { item.IP_Address, item.MAC_Address, null, item.HostName };
                                    this.devices.Add(device);

                                });


                            }
                            else
                            {
                                this.list_host.Items.Add(new HostItem
                                {
                                    Host = item.HostName,
                                    Status = "Offline",
                                    Ip = item.IP_Address
                                });
                                device = new string[] {item.IP_Address, item.MAC_Address, null, item.HostName};
                                this.devices.Add(device);
                            }

                            this.list_host.UpdateLayout();
                            // Selecting the newest row fires List_host_SelectionChanged, which
                            // fills the selected_ip and selected_name labels.
                            this.list_host.ScrollIntoView(this.list_host.Items[this.list_host.Items.Count - 1]);
                            this.list_host.SelectedIndex = this.list_host.Items.Count - 1;

                        }
                    }
                    Mouse.OverrideCursor = Cursors.Arrow;


                });
            }
            catch(Exception exc)
            {
                this.Dispatcher.Invoke(() =>  Mouse.OverrideCursor = Cursors.Arrow);
            }
        }

        /// <summary>
        ///  TThis function is used for retrieving device information pinging all devices in the same network
        /// </summary>
        /// <param name="ip">String IP address to ping</param>
        /// <param name="watchdog">int number of attempts to ping ip address</param>
        /// <returns></returns>
        static private PingReply PingDevice(string ip, int watchdog)
        {
            // The first send waits 100 ms, then up to watchdog retries wait 10 ms each. With
            // watchdog 3, a host that never answers is sent at most 4 requests.
            PingReply result = null;
            try
            {
                using Ping p = new Ping();
                result = p.Send(ip, 100);
                if (result.Status != IPStatus.Success)
                {
                    while (watchdog != 0 && (result != null && result.Status != IPStatus.Success))
                    {
                        result = p.Send(ip, 10);
                        watchdog--;
                    }
                }

            }
            catch (Exception exc)
            {

            }

            // Returns the last reply, or null when the first Send threw; exceptions are swallowed.
            return result;
        }


       /// <summary>
       /// The stored device list is emptied and written to disk before the search starts, so the
       /// saved config keeps only what this scan finds. This is async void, so its exceptions are
       /// not seen by the caller.
       /// </summary>
       public async void RunPingSweep_Async()
        {
            this.scanning = true;
            this.devices.Clear();
            this.searchedDevices.Clear();
            conf.Devices.Clear();
            _configurator.Write(path, conf);

            this.Dispatcher.Invoke(()=>this.list_host.Items.Clear());
            this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Wait);

            using (var deviceLocator = new SsdpDeviceLocator())
            {
                // Each SSDP response's description location host is used as the device IP.
                var results = await deviceLocator.SearchAsync("urn:microsoft.com:service:X_MS_MediaReceiverRegistrar:1");

                foreach (var device in results)
                {
                    Debug.WriteLine("Found " + device.Usn + " at " + device.DescriptionLocation.ToString());
                    string ip = device.DescriptionLocation.Host;
                    Debug.WriteLine(ip);


                    // The device description is fetched one device at a time to get its friendly
                    // name.
                    var deviceInfo = await device.GetDeviceInfo();


                    Debug.WriteLine(deviceInfo.FriendlyName);

                    searchedDevices[ip] = deviceInfo.FriendlyName;
                }
            }
            this.Dispatcher.Invoke(() =>
            {
                foreach (var kvp in this.searchedDevices)
                {
                    // Only the first ARP entry for the IP is used; if the lookup returns nothing,
                    // indexing phy[0] throws.
                    var phy = new ArpHelper().GetMacAddress(kvp.Key);
                    var arpEntry = phy[0];

                    // The displayed Ip comes from the ARP entry, while the devices row below
                    // stores the SSDP key.
                    HostItem item = new HostItem { Host = MacParser(arpEntry.MacAddress, kvp.Value), Status = "Online", Ip = arpEntry.Ip };

                    this.list_host.Items.Add(item);
                    this.list_host.UpdateLayout();
                    this.list_host.ScrollIntoView(this.list_host.SelectedItem);


                    conf.Devices.Add(new JSON.Devices { HostName = MacParser(arpEntry.MacAddress, kvp.Value), IP_Address = arpEntry.Ip, MAC_Address = arpEntry.MacAddress });

                    // Row layout is [IP, parsed name, "Online", parsed name], so selection shows
                    // the parsed name.
                    this.devices.Add(new string[] { kvp.Key, MacParser(arpEntry.MacAddress, kvp.Value), "Online", MacParser(arpEntry.MacAddress, kvp.Value) });
                    // The config is rewritten after every device, so devices found before a later
                    // failure are already saved.
                    _configurator.Write(path, conf);
                }
                this.scan_ip.Value = 0;
                MessageBox.Show($"Scan complete!", "Done", MessageBoxButton.OK, MessageBoxImage.Information);
            });
            this.Dispatcher.Invoke(() => Mouse.OverrideCursor = Cursors.Arrow);
        }

        /// <summary>
        /// Builds a name from the last three MAC octets split on '-'. Example: "AA-BB-CC-DD-EE-FF"
        /// with a name containing "Bidenti" gives "BDR-100E-DDEEFF"; with "Printer" it gives
        /// "Printer-DDEEFF". A null argument or fewer than six parts throws, the exception is
        /// swallowed, and null is returned.
        /// </summary>
        private string MacParser(string macAdr, string deviceName)
        {
            string devName = null;
            try
            {
                var macParse = macAdr.Split('-');


                if (deviceName.Contains("Bidenti"))
                {
                    devName = $"BDR-100E-{ macParse[3]}{ macParse[4]}{ macParse[5]}";
                }
                else
                {
                    devName = $"{deviceName}-{ macParse[3] }{ macParse[4] }{ macParse[5]}";
                }
            }
            catch (Exception exc)
            {

            }
            return devName;
        }

        /// <summary>
        /// Command for setting the new SSID and Password in Local device to be able to establish client-server connection
        /// </summary>
        private bool SetNetworkSSID()
        {
            // Only the SSID must be non-empty; an empty password is still sent.
            string ssid = this.ssid_txt.Text;
            string pwd = this.psw_txt.Text;
            try
            {
                if (string.IsNullOrEmpty(ssid))
                {
                    MessageBox.Show("Please enter correct SSID and Password");
                    return false;
                }

                if (this.SetClientNetworkSettingsIntoDevice(ssid, pwd))
                {
                    return true;
                }
                MessageBox.Show("The SSID and Password could not be sent to the device!");
            }
            catch (Exception exc)
            {

            }
            return false;
        }

        /// <summary>
        /// Send Ssid to Native ssh client in MainWindow
        /// </summary>
        /// <param name="ssid"></param>
        /// <param name="pwd"></param>
        private  bool SetClientNetworkSettingsIntoDevice(string ssid, string pwd)
        {
             try
             {
                        // The first command overwrites this file with the SSID line, and the
                        // second appends the password line.
                        string filename = "/home/user/bidentifier/rtr_ssid";

                        // Quoting makes spaces and shell characters in the SSID or password reach
                        // echo literally.
                        string command1 = $"echo {ShellQuote("SSID=" + ssid)} > {filename}" ;
                        string command2 = $"echo {ShellQuote("PWD=" + pwd)} >> {filename}";

                        string sent = SSH.SendToMcuSsh(command1, _mainWindow.sshClient);

                        Thread.Sleep(50);
                        // SendToMcuSsh returns "" rather than null when the client is
                        // disconnected, so the final IsConnected check is what rejects a dropped
                        // link.
                        return sent != null && SSH.SendToMcuSsh(command2, _mainWindow.sshClient) != null && _mainWindow.sshClient.IsConnected;
             }
             catch (Exception exc)
             {
                 return false;
             }
        }

        /// <summary>
        /// Wraps a value in single quotes for the remote shell
        /// </summary>
        private static string ShellQuote(string value)
        {
            // Each embedded quote closes the quoting, adds an escaped quote, then reopens it: it's
            // becomes 'it'\''s'. A null value becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }
       
        /// <summary>
        /// Command to clean and refresh main windos after closing window
        /// </summary>
        private void Ok_btn_Click(object sender, RoutedEventArgs e)
        {
            // Setting flagClient to false just before Close makes Window_Closing uncheck the main
            // window's toggle buttons.
            _mainWindow.flagClient = true;

            RefreshMainWindowButtons();
            _mainWindow.flagClient = false;
            Close();
        }

        /// <summary>
        /// Command for refreshing main window buttons after scan!
        /// </summary>
        private void RefreshMainWindowButtons()
        {
            try
            {
                // The config is read again from disk, so the buttons reflect what the scan wrote
                // rather than the cached copy.
                conf = _configurator.Read(path);
                var list = conf.Devices.Select(x => x.HostName).ToList();

                for (int i = 0; i < list.Count; i++)
                {
                    // Buttons are looked up by name dev1, dev2 and so on. If a name is not found,
                    // the null button throws on Background, the catch ends the loop, and the
                    // remaining devices get no button.
                    string nameBtn = $"dev{i + 1}";
                    var btn = (Button)_mainWindow.FindName(nameBtn);
                    btn.Background = new SolidColorBrush(Colors.LightGray);
                    btn.Visibility = Visibility.Visible;
                    btn.Content = list[i];
                }
            }
            catch(Exception exc)
            {
            }
        }

        /// <summary>
        /// Scan Button for running Ping sweep
        /// </summary>
        private void Scan_btn_Click(object sender, RoutedEventArgs e)
        {

            // RunPingSweep_Async is async void, so this task finishes at the method's first await,
            // not when the scan ends.
            Task.Factory.StartNew( () =>
            {
                this.RunPingSweep_Async();
            });
        }

        /// <summary>
        /// Handler with list IP from Ping sweep to Connect button or Remove from Json configuration.
        /// </summary>
        private void List_host_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A SelectedIndex of -1 after Items.Clear throws on devices[-1]; the catch leaves
                // the labels empty.
                this. connect_btn.IsEnabled = true;
                this.selected_ip.Content = "";
                this.selected_name.Content = "";
                var index = this.list_host.SelectedIndex;
                selected_ip.Content = this.devices[index][0];
                selected_name.Content = this.devices[index][3];
            }
            catch
            {

            }
        }

        /// <summary>
        /// Estalish connection to Client device
        /// </summary>
        private void Connect()
        {
            // The target IP and name come from the labels set by the last selection.
            _mainWindow.ConnectWifi(this.selected_ip.Content.ToString());
            _mainWindow.SetConnectionType("Client");
            _mainWindow.current_dev.Content = this.selected_name.Content;
            RefreshMainWindowButtons();
            _mainWindow.clientBtn.IsChecked = true;
            Close();
        }

        /// <summary>
        /// Connect button to choosen device left click
        /// </summary>
        private void Connect_btn_Click(object sender, RoutedEventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Set up the New SSID and Password for Local device
        /// </summary>
        private  void Add_btn_Click(object sender, RoutedEventArgs e)
        {
            // The flow is: send the credentials, ask the user, stop the stream and put the device
            // in Wi-Fi client mode, drop SSH, then join this PC to the same SSID.
            if (!this.SetNetworkSSID())
            {
                return;
            }
            var dialog = MessageBox.Show($"Do you want to switch connection to {this.ssid_txt.Text}?", "Question",
              MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (dialog == MessageBoxResult.Yes)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_STARTSTREAM_OFF, _mainWindow.sshClient);
                SSH.SendToMcuSsh(EvdebexCmd.WIFI_CLIENT, _mainWindow.sshClient);

                try
                {
                    // Disconnect errors are ignored so the Wi-Fi switch still proceeds.
                    _mainWindow.sshClient.Disconnect();
                }
                catch
                {
                }

                try
                {
                    #region Wifi

                    var wifi = new Wifi();
                    var aps = wifi.GetAccessPoints();
                    // Matching is by exact network name; if no access point matches, nothing is
                    // saved and the list is left unchanged.
                    var ap = aps.Where(x => x.Name == this.ssid_txt.Text).FirstOrDefault();
                
                    if (ap != null)
                    {


                        var authRequest = new AuthRequest(ap);

                        authRequest.Password = this.psw_txt.Text;

                        if (ap.Connect(authRequest))
                        {
                            this.scan_btn.IsEnabled = true;
                            // The router credentials are saved only after this PC has joined the
                            // network; conf.Router must already exist.
                            conf.Router.SSID = this.ssid_txt.Text;
                            conf.Router.Password = this.psw_txt.Text;
                            _configurator.Write(path, conf);

                            // After a one-second pause, the list is rebuilt by PingDevicesInJson
                            // on a background thread.
                            Thread.Sleep(1000);
                            ClearHostList();
                            this.devices.Clear();
                            Task.Run(() => PingDevicesInJson());
                        }
                    }

                    #endregion
                }
                catch (Exception exc)
                {
                    // Any failure in the Wi-Fi block, not only a disabled adapter, shows this
                    // message.
                    MessageBox.Show("Please turn on you Wireless adapter!", "Alert", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            else
            {
                // Answering No closes the window, although the credentials were already written to
                // the device.
                Close();
            }
        }

        private void ClearHostList()
        {
            this.list_host.Items.Clear();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            scanning = false;
            // Resets the scan progress bar.
            this.scan_ip.Value = 0;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // flagClient is false only after Ok_btn_Click, so only that path clears the three
            // connection toggles.
            if (!(_mainWindow.flagClient))
            {
                _mainWindow.flagClient = false;
                _mainWindow.ipBtn.IsChecked = false;
                _mainWindow.clientBtn.IsChecked = false;
                _mainWindow.localBtn.IsChecked = false;
            }
        }

        /// <summary>
        /// Repeats the listing done inside RunPingSweep_Async, but touches the controls directly,
        /// so it must run on the UI thread.
        /// </summary>
        private void ShowSearchedDevices()
        {
            foreach (var kvp in this.searchedDevices)
            {
                 // keys IP addresses found

                var phy = new ArpHelper().GetMacAddress(kvp.Key);
                var arpEntry = phy[0];

                 HostItem item = new HostItem { Host = MacParser(arpEntry.MacAddress, kvp.Value), Status = "Online", Ip = arpEntry.Ip};
                
               
                this.list_host.Items.Add(item);
                this.list_host.UpdateLayout();
                this.list_host.ScrollIntoView(this.list_host.SelectedItem);


                conf.Devices.Add(new JSON.Devices { HostName = MacParser(arpEntry.MacAddress, kvp.Value), IP_Address = arpEntry.Ip, MAC_Address = arpEntry.MacAddress});

                this.devices.Add(new string[] {kvp.Key, MacParser(arpEntry.MacAddress, kvp.Value), "Online", MacParser(arpEntry.MacAddress, kvp.Value) });
                _configurator.Write(path, conf);
            }
            this.scan_ip.Value = 0;
            MessageBox.Show($"Scan complete!", "Done", MessageBoxButton.OK, MessageBoxImage.Information);
        }

    }
    /// <summary>
    /// Row object bound to list_host; the code here never sets Mac.
    /// </summary>
    public class HostItem
    {
        public string Host { get; set; }
        public string Mac { get; set; }
        public string Ip { get; set; }
        public string Status { get; set; }
    }
}
