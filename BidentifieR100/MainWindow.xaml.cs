/*
 * Drives the main window of a desktop client for a camera device that can be reached three ways:
 * by serial cable (localBtn), through a Wi-Fi hotspot (ipBtn) or in Wi-Fi client mode (clientBtn).
 * Most handlers branch on which of these radio buttons is checked. Cable mode sends byte commands
 * through communication, receive and _MainTools, shows live video from a local capture device, and
 * writes AVI recordings and snapshots to a media folder under Documents. The Wi-Fi modes send text
 * commands over the shared sshClient, play the device's TCP stream through LibVLC, and list device
 * media by running a browser script over SSH and parsing the downloaded playlist. The device
 * address lives in path.txt inside the media folder: ConnectWifi writes it and the Wi-Fi loaders
 * and UPnPParser read it, so it must be written before any of those run. A 15-second
 * DispatcherTimer polls device status and reports a lost connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using Accord.Video.DirectShow;
using System.Drawing;
using Accord.Controls;
using System.Windows.Forms.Integration;
using LibVLCSharp.Shared;
using Renci.SshNet;
using LRF_Stuff;
using Renci.SshNet.Common;
using System.Globalization;
using Accord.Video;
using Accord.Video.FFMPEG;
using BidentifieR100.Properties;
using Rssdp;
using System.Threading;
using System.Threading.Tasks;
using SimpleWifi;
using AccessPoint = SimpleWifi.AccessPoint;
using MediaPlayer = LibVLCSharp.Shared.MediaPlayer;
using System.Diagnostics;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.SDKCore;

namespace BidentifieR100
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        public EvdebexSDK.Communication.CommunicationRS232.RS232Comm rs232Config;
        public Commands commands { get; set; }
        public EvdebexSDK.Communication.ICommunication communication { get; set; }
        public IReceive receive { get; set; }
        public LibVLC _libVLC;
        public MediaPlayer _mp;
        public Media currentMedia;
        /// <summary>
        /// Raises dispatcherTimer_Tick on the UI thread every 15 seconds once started.
        /// StatusRequestTimer starts and stops it, and the Wi-Fi load path starts it only after the
        /// device's settings have been read back.
        /// </summary>
        private DispatcherTimer statusRequestTimer = new DispatcherTimer();
        private static Wifi wifi = null;
        private static JSON.Configurator _configurator = new JSON.Configurator();
        /// <summary>
        /// Holds the last device list read from user.json by the DevN_Click handlers, which reload
        /// it on every click.
        /// </summary>
        public static JSON.Config conf = null;
        /// <summary>
        /// _writer is opened and closed by Record on the UI thread and written from
        /// VideoSource_NewFrame on the capture thread. writerLock covers both the _recording check
        /// and the frame write, so Close never runs while a frame is half written.
        /// </summary>
        private VideoFileWriter _writer;
        private readonly object writerLock = new object();
        private NUCSettingsFlir nucSettingsFlir;
        public MainTools _MainTools;
        private VideoCaptureDevice videoSource;
        private ResourceDictionary dict = new ResourceDictionary();
        /// <summary>
        /// Shared SSH session used by every Wi-Fi command. OnLoadWifi and OnRefreshWifi dispose it
        /// and replace it with a new connection, while UPnPParser opens its own short-lived
        /// connection instead.
        /// </summary>
        public SshClient sshClient;
        /// <summary>
        /// True while the device is in stand-by. StandByBtn_Click reads it to pick the next action
        /// and flips it after sending.
        /// </summary>
        public bool standBy;
        public bool flagClient;
        /// <summary>
        /// Average frame rate of the chosen capture resolution, passed to the AVI writer when local
        /// recording starts.
        /// </summary>
        private int framerate;
        /// <summary>
        /// TCP URL that OnLoadWifi builds from the stored address and port 1234. PlayVideo reuses
        /// it to restart Wi-Fi playback.
        /// </summary>
        private string stream;
        /// <summary>
        /// Ends with a backslash, so file names are appended directly, as in fullPathMediaFolder +
        /// "path.txt".
        /// </summary>
        private string fullPathMediaFolder;
        public const string user = "root";
        public const string psw = "SSH_PASSWORD_PLACEHOLDER";
        private const string clientHost = "";
        /// <summary>
        /// Shown in current_dev when hotspot mode is chosen. This class never assigns it.
        /// </summary>
        public string hotspotDevName;
        private string dmcState, lockState;
        public List<AccessPoint> Routers { get; set; }
        private VideoSourcePlayer videoSourcePlayer;
        /// <summary>
        /// devicePowerFlag and displayPowerFlag each record the last on/off command sent, so the
        /// matching button sends the opposite command next. Both start true, meaning the first
        /// press switches off.
        /// </summary>
        private bool devicePowerFlag = true;
        private bool displayPowerFlag = true;
        /// <summary>
        /// True while a recording runs, either on the device (Wi-Fi) or in the local AVI writer
        /// (cable). Record toggles it.
        /// </summary>
        private bool _recording = false;
        /// <summary>
        /// Gates coordinate polling in GetGpsCoordinatesWifi. This class never sets it, so
        /// coordinates are fetched only if another class sets it true.
        /// </summary>
        public bool _gps = false;
        /// <summary>
        /// flagRs, flagWifi and flagClient record which connection mode is already set up.
        /// DeviceTypeCheck skips its prompt for a mode whose flag is set, so each setup path sets
        /// its flag before checking its radio button.
        /// </summary>
        public bool flagWifi = false;
        public bool flagRs = false;
        private bool is64;
        /// <summary>
        /// Reply buffer reused by every serial SendAndReceive call. It starts empty and holds only
        /// the most recent reply.
        /// </summary>
        private byte[] result = new byte[0x00];
        /// <summary>
        /// Capability index that GetVideoDevices uses when the resolution box has no selection. It
        /// starts at 2 and keeps the last valid selection after that.
        /// </summary>
        private int videoResolutionIndex = 2;
        /// <summary>
        /// True until a Wi-Fi load completes. While it is set, NucTypeCheck does not send the
        /// auto-NUC command, so checking autoFFC to mirror the device's current mode does not send
        /// that mode back to the device.
        /// </summary>
        private bool startUpFlag = true;
        private BitmapImage _LogoImage, _LogoScript;
        private string gpsState;
        private bool lrf_enable;
        private bool dmc_Enable;
        private bool gps_Enable;
        public MainWindow()
        {
            InitializeComponent();

            // Bindings in the XAML resolve against this window, so the label and enable properties
            // below update the UI through OnPropertyChanged.
            DataContext = this;

            // The image paths are built from the process working directory, not the executable's
            // folder, so starting the program from another directory changes where Resources is
            // looked up.
            string currentDirectory = Environment.CurrentDirectory;
            var logoPath = System.IO.Path.Combine(currentDirectory, @"Resources\Logo.png");
            LogoImage = new BitmapImage(new Uri(logoPath, UriKind.RelativeOrAbsolute));
            var scriptPath = System.IO.Path.Combine(currentDirectory, @"Resources\Script.png");
            LogoScript = new BitmapImage(new Uri(scriptPath, UriKind.RelativeOrAbsolute));
            receive = new ReceiveOX();
            statusRequestTimer.Tick += dispatcherTimer_Tick;
            statusRequestTimer.Interval = new TimeSpan(0, 0, 15); //15 seconds
            // SpecialFolder.Personal maps to the user's Documents folder. The media folder,
            // path.txt and playlist.txt all live beneath it.
            string myDocumentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string folderName = @"\BidentifierMediaFiles\";
            fullPathMediaFolder = myDocumentsPath + folderName;
            // Starting labels. SetSensorsStatus and GetGpsStateWifi replace them with the device's
            // state once a connection is made. The plain "GPS" label contains neither ON nor OFF,
            // so Gps_btn_Click does nothing until a GPS state has been read.
            DMCState = "DMC On";
            LockState = "Target Lock ON";
            GPSState = "GPS";
            GPS_Enable = false;
            DMC_Enable = false;
            LRF_Enable = false;
            // Loads the LibVLC native libraries. This must run before Add_VLC_Player creates the
            // LibVLC instance.
            Core.Initialize();
        }
        /// <summary>
        /// LogoImage and LogoScript are set once in the constructor and read by bindings. They
        /// raise no change notification.
        /// </summary>
        public BitmapImage LogoImage
        {
            get { return _LogoImage; }
            protected set { _LogoImage = value; }
        }
        public BitmapImage LogoScript
        {
            get { return _LogoScript; }
            protected set { _LogoScript = value; }
        }

        /// <summary>
        /// Each state label holds the action its button will send next. For example, "DMC OFF" is
        /// shown after DMC was switched on, and DMC_Click picks its command by whether the text
        /// contains ON or OFF.
        /// </summary>
        public string DMCState
        {
            get { return dmcState; }
            set
            {
                dmcState = value;
                OnPropertyChanged("DMCState");
            }
        }

        public string GPSState
        {
            get { return gpsState; }
            set
            {
                gpsState = value;
                OnPropertyChanged("GPSState");
            }
        }

        public string LockState
        {
            get { return lockState; }
            set
            {
                lockState = value;
                OnPropertyChanged("LockState");
            }
        }

        /// <summary>
        /// The three Enable flags raise PropertyChanged so bound controls follow the sensor state
        /// read by SetSensorsStatus. That method only sets them when the rangefinder reports ready.
        /// </summary>
        public bool LRF_Enable
        {
            get { return lrf_enable; }
            set
            {
                lrf_enable = value;
                OnPropertyChanged("LRF_Enable");
            }
        }

        public bool DMC_Enable
        {
            get { return dmc_Enable; }
            set
            {
                dmc_Enable = value;
                OnPropertyChanged("DMC_Enable");
            }
        }

        public bool GPS_Enable
        {
            get { return gps_Enable; }
            set
            {
                gps_Enable = value;
                OnPropertyChanged("GPS_Enable");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a call on null.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Checks the stored folder path, then creates the same Documents\BidentifierMediaFiles
        /// folder through Path.Combine. Nothing happens when the folder already exists.
        /// </summary>
        private void CreateMediaFolder()
        {
            if (!Directory.Exists(fullPathMediaFolder))
            {

                Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "BidentifierMediaFiles"));
            }
        }

        /// <summary>
        /// Stores the device address for later Wi-Fi connects, overwriting any earlier address. It
        /// does not open a connection. The media folder must already exist, which Window_Loaded
        /// ensures.
        /// </summary>
        public void ConnectWifi(string ip)
        {
            File.WriteAllText(fullPathMediaFolder + "path.txt", ip);
        }

        /// <summary>
        /// Entry point for choosing a mode: "Hotspot", "Client" or "Cable". Any other string does
        /// nothing. Client mode leaves the dev1 to dev5 device buttons visible so another stored
        /// device can be picked; the other two modes hide them.
        /// </summary>
        public void SetConnectionType(string type)
        {
            if (type == "Hotspot")
            {
                // flagWifi is set before SetConnectionTypeWifi checks ipBtn, so DeviceTypeCheck
                // treats the mode as already set up and does not prompt again.
                this.flagWifi = true;
                current_dev.Content = hotspotDevName;
                SetConnectionTypeWifi("Hotspot");
                HideDevBtn();
            }

            else if (type == "Client")
            {
                // flagClient is set before clientBtn is checked, for the same reason as flagWifi
                // in the hotspot branch.
                flagClient = true;
                SetConnectionTypeWifi("Client");
            }
            else if (type == "Cable")
            {
                SetConnectionTypeUsb();
                HideDevBtn();
            }
        }

        private void SetConnectionTypeWifi(string type)
        {
            if (type == "Hotspot")
            {
                ipBtn.IsChecked = true;
                flagRs = false;
                flagClient = false;
                HideDevBtn();
            }
            else if (type == "Client")
            {
                clientBtn.IsChecked = true;
                flagWifi = false;
                flagRs = false;
            }
            // Order matters here. Add_VLC_Player creates _mp, which the background part of
            // OnLoadWifi plays into; DLNA_Connection then reads the address that OnLoadWifi used
            // to list device media.
            Add_VLC_Player();
            OnLoadWifi();
            DLNA_Connection();
        }

        private void SetConnectionTypeUsb()
        {
            // flagRs is set before localBtn is checked so DeviceTypeCheck does not open the USB
            // connecting window again. RSConnection builds _MainTools before OnLoadUsb enables the
            // controls that use it.
            flagRs = true;
            localBtn.IsChecked = true;
            RSConnection();
            OnLoadUsb();
            HideDevBtn();
        }

        private void HideDevBtn()
        {
            dev1.Visibility = Visibility.Hidden;
            dev2.Visibility = Visibility.Hidden;
            dev3.Visibility = Visibility.Hidden;
            dev4.Visibility = Visibility.Hidden;
            dev5.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// A stopped DispatcherTimer can be started again, so callers pair false and true calls
        /// around long blocking device operations.
        /// </summary>
        public void StatusRequestTimer(bool onOff)
        {
            if (onOff)
            {
                statusRequestTimer.Start();
            }
            else
            {
                statusRequestTimer.Stop();
            }
        }

        /// <summary>
        /// Polls the link in whichever mode is checked. In cable mode it only raises an alarm. In
        /// Wi-Fi mode a bad reply disables the UI, stops polling and asks the user whether to
        /// reconnect. Any exception outside the inner Wi-Fi try ends in the cable alarm.
        /// </summary>
        public void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (localBtn.IsChecked == true)
                {
                    // Serial status request. The reply replaces the shared result buffer.
                    SendReceive.SendAndReceive(communication, receive, commands.StatusRequest(), out result);
                    // Byte 3 of the reply must be 0x01 for a live device; any other value raises
                    // the connection-lost alarm. An empty reply makes the index read throw, and
                    // the outer catch turns that into the same alarm.
                    if (result[3] != 0x01 || result.Length == 0x00)
                    {
                        _MainTools.ConnectionLostAlarm();
                    }
                    else
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            _MainTools.OnOffControl(true);
                        });
                    }
                }
                // Both Wi-Fi modes share this path because they use the same sshClient and command
                // set.
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    try
                    {
                        // The keep-alive throws if the session has dropped, which sends control to
                        // the catch below and the reconnect prompt.
                        sshClient.SendKeepAlive();
                        string result = SSH.SendToMcuSsh(EvdebexCmd.SSH_Status, sshClient);
                        // A null reply becomes an empty string, which gives zero tokens, and the
                        // length check below treats that as a lost link. Token 3 must be "01" for
                        // a live device.
                        string[] status = CommandParser(result ?? "");
                        if (status.Length < 4 || !status[3].Equals("01"))
                        {
                            DisableEnableUIElements(false);
                            // The timer is stopped before the modal prompt, so further ticks
                            // cannot queue more prompts while it is open.
                            StatusRequestTimer(false);
                            ConnectionLost();
                        }
                        else
                        {
                            // Short pause between the status command and the coordinate query sent
                            // over the same session.
                            Thread.Sleep(100);
                            GetGpsCoordinatesWifi();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any SSH failure during the poll is treated the same as a bad status
                        // reply.
                        DisableEnableUIElements(false);
                        StatusRequestTimer(false);
                        ConnectionLost();
                    }
                }
            }
            catch
            {
                // Reached mainly from cable mode. A Wi-Fi failure is already handled by the inner
                // catch.
                _MainTools.ConnectionLostAlarm();
            }
        }

        private void ConnectionLost()
        {
            // OK re-enables the controls and runs the full Wi-Fi load again, reading the address
            // from path.txt. Cancel runs DismissUsb, which resets the shared UI state in either
            // mode.
            var result = MessageBox.Show("Connection lost!Press OK to reconnect!", "Warning", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
            switch (result)
            {
                case MessageBoxResult.OK:
                    DisableEnableUIElements(true);
                    OnLoadWifi();
                    break;
                case MessageBoxResult.Cancel:
                    DismissUsb();
                    break;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The media folder must exist before anything writes path.txt, playlist.txt,
            // recordings or snapshots into it.
            CreateMediaFolder();
        }

        /// <summary>
        /// Sets up the UI for cable mode. It hides the Wi-Fi download controls, shows the
        /// resolution selector, disables the device-side delete buttons (those only apply to device
        /// media), lists local media and starts the capture preview. Any exception tears cable mode
        /// down through DismissUsb.
        /// </summary>
        public void OnLoadUsb()
        {
            try
            {
                flagWifi = false;
                flagClient = false;
                lbl.Visibility = Visibility.Visible;
                v_resolution.Visibility = Visibility.Visible;
                progressBar.Visibility = Visibility.Hidden;
                downloadBtn.Visibility = Visibility.Hidden;
                delete_videos.IsEnabled = false;
                deletre_images.IsEnabled = false;
                delete_videos.IsEnabled = false;
                deletre_images.IsEnabled = false;
                current_dev.Content = "";
                if (ContentBrowser.Items != null)
                {
                    ContentBrowser.Items.Clear();
                }
                // Local files are listed before capture starts. PlayUsbVideo replaces the video
                // host's child with a new capture player, so any VLC view shown earlier goes away
                // here.
                GetLocalMediaFiles();
                PlayUsbVideo();
                flagRs = true;
                DisableEnableUIElements(true);
                powerBtn.IsEnabled = true;
                StandByBtn.IsEnabled = true;
            }
            catch (Exception)
            {
                // The cursor may have been left as Wait by RSConnection, so it is reset before the
                // dismiss and message.
                Mouse.OverrideCursor = Cursors.Arrow;
                DismissUsb();
                MessageBox.Show("Communication failed!Close program and open again to connect!");
            }
        }

        /// <summary>
        /// Rebuilds _MainTools through RSConnection and resets the cable-mode UI, but keeps the
        /// running capture preview and the listed files.
        /// </summary>
        public void OnRefresh()
        {
            try
            {
                flagRs = true;
                localBtn.IsChecked = true;
                RSConnection();
                flagWifi = false;
                flagClient = false;
                lbl.Visibility = Visibility.Visible;
                v_resolution.Visibility = Visibility.Visible;
                progressBar.Visibility = Visibility.Hidden;
                downloadBtn.Visibility = Visibility.Hidden;
                delete_videos.IsEnabled = false;
                deletre_images.IsEnabled = false;
                current_dev.Content = "";
                flagRs = true;
                DisableEnableUIElements(true);
                powerBtn.IsEnabled = true;
                StandByBtn.IsEnabled = true;
            }
            catch (Exception)
            {
                Mouse.OverrideCursor = Cursors.Arrow;
                DismissUsb();
                MessageBox.Show("Communication failed!Close program and open again to connect!");
            }
        }

        /// <summary>
        /// Creates a new MainTools bound to the current communication and commands, showing a wait
        /// cursor during GetConnectionRS. When communication is null nothing is created and
        /// _MainTools keeps its previous value.
        /// </summary>
        private void RSConnection()
        {
            if (communication != null)
            {
                _MainTools = new MainTools(this, communication, commands);
                Mouse.OverrideCursor = Cursors.Wait;
                _MainTools.GetConnectionRS(true);
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Connects over SSH to the stored address, then, on a background task, reads palette,
        /// sensor, NUC and GPS state, starts the device stream and plays it. Controls and the
        /// status timer are enabled only at the end of that task. A connect failure asks whether to
        /// retry, and Yes calls this method again.
        /// </summary>
        private void OnLoadWifi()
        {
            try
            {
                progressBar.Visibility = Visibility.Visible;
                downloadBtn.Visibility = Visibility.Visible;
                lbl.Visibility = Visibility.Hidden;
                v_resolution.Visibility = Visibility.Hidden;
                delete_videos.IsEnabled = true;
                deletre_images.IsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;
                // The address written earlier by ConnectWifi. A missing path.txt throws and goes
                // to the retry prompt.
                string ip = File.ReadAllText(fullPathMediaFolder + "path.txt");
                var connectionInfo = new ConnectionInfo(ip, user,
                    new PasswordAuthenticationMethod(user, psw));
                // Any previous session is disposed before a new one is made, so a reconnect never
                // leaves two clients open.
                sshClient?.Dispose();
                sshClient = new SshClient(connectionInfo);
                sshClient.Connect();

                // Tries the status command until a non-empty reply arrives, at most four times
                // (counter 3, 2, 1, 0). The reply itself is not checked; the first tick of the
                // status timer does that.
                int counter = 3;
                string result = "";
                while (result.Equals("") && counter >= 0)
                {
                    result = SSH.SendToMcuSsh(EvdebexCmd.SSH_Status, sshClient);
                    counter--;
                }
                // The device reads run off the UI thread. The Set/Get helpers they call marshal
                // their UI updates through Dispatcher.Invoke.
                Task.Run((() =>
                {
                    string r = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_PALETTE, sshClient);
                    SetPaletteWifi(r);
                    string res = SSH.SendToMcuSsh(EvdebexCmd.SSH_Get_LRF_DMC_TRG, sshClient);
                    SetSensorsStatus(res);
                    string getNuc = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_NUC, sshClient);
                    string[] stat = CommandParser(getNuc);
                    // Token 3 of the NUC reply is the mode code that SetNucTypeWifi maps to a
                    // radio button: "01" manual, "02" auto, "03" external.
                    SetNucTypeWifi(stat[3]); //GOT NUC STATUS
                    string getGpsStatus = SSH.SendToMcuSsh(EvdebexCmd.SSH_GPS_GET, sshClient);
                    GetGpsStateWifi(getGpsStatus);
                    // Tells the device to start streaming before VLC opens the TCP URL below.
                    SSH.SendToMcuSsh(EvdebexCmd.SSH_STARTSTREAM_ON, sshClient);

                    stream = "tcp://" + ip + ":1234";

                    PlayVlc(stream);
                    GetGpsCoordinatesWifi();
                    // startUpFlag is cleared only here, after the NUC radio button has been set to
                    // match the device, so later user clicks on autoFFC do send commands.
                    Dispatcher.Invoke(() =>
                    {
                        DisableEnableUIElements(true);
                        powerBtn.IsEnabled = true;
                        StandByBtn.IsEnabled = true;
                        StatusRequestTimer(true);
                        startUpFlag = false;
                    });

                }));
                // Runs as soon as the background task has started, not when it finishes.
                // Exceptions thrown inside the task are not caught by the handler below.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(() =>
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                });
                // Yes retries the whole load recursively, so repeated failures nest one call per
                // retry. No leaves Wi-Fi mode marked as not set up.
                bool result = MessageBox.Show("Connection problem.Try to reconnect?", "Info",
                    MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes;
                if (result)
                {
                    OnLoadWifi();
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;
                    });
                    flagWifi = false;
                }
            }
        }

        /// <summary>
        /// Reconnects the SSH session to the stored address and reads back the palette, NUC and GPS
        /// state without restarting the stream or the media list. Its failure prompt works like
        /// OnLoadWifi's, and Yes runs the full OnLoadWifi.
        /// </summary>
        private void OnRefreshWifi()
        {
            try
            {
                progressBar.Visibility = Visibility.Visible;
                downloadBtn.Visibility = Visibility.Visible;
                lbl.Visibility = Visibility.Hidden;
                v_resolution.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = Cursors.Wait;
                // Same bounded status retry as OnLoadWifi: at most four tries, stopping at the
                // first non-empty reply.
                int counter = 3;
                string result = "";
                string ip = File.ReadAllText(fullPathMediaFolder + "path.txt");
                var connectionInfo = new ConnectionInfo(ip, user,
                    new PasswordAuthenticationMethod(user, psw));
                sshClient?.Dispose();
                sshClient = new SshClient(connectionInfo);
                sshClient.Connect();

                while (result.Equals("") && counter >= 0)
                {
                    result = SSH.SendToMcuSsh(EvdebexCmd.SSH_Status, sshClient);
                    counter--;
                }
                // Unlike OnLoadWifi, controls and the timer are enabled before the settings are
                // read back, and sensor status is not re-read.
                this.Dispatcher.Invoke(() =>
                {
                    DisableEnableUIElements(true);
                    powerBtn.IsEnabled = true;
                    StandByBtn.IsEnabled = true;
                    StatusRequestTimer(true);
                    startUpFlag = false;
                });

                Task.Run((() =>
                {
                    string r = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_PALETTE, sshClient);
                    SetPaletteWifi(r);
                    string getNuc = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_NUC, sshClient);
                    string[] stat = CommandParser(getNuc);
                    SetNucTypeWifi(stat[3]); //GOT NUC STATUS
                    string getGpsStatus = SSH.SendToMcuSsh(EvdebexCmd.SSH_GPS_GET, sshClient);
                    GetGpsStateWifi(getGpsStatus);
                    GetGpsCoordinatesWifi();
                }));
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(() =>
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                });
                MessageBoxResult result = MessageBox.Show("Connection problem.Try to reconnect?", "Info",
                    MessageBoxButton.YesNo, MessageBoxImage.Warning);
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        OnLoadWifi();
                        break;
                    case MessageBoxResult.No:
                        Dispatcher.Invoke(() =>
                        {
                            Mouse.OverrideCursor = Cursors.Arrow;
                        });
                        flagWifi = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Marks cable mode as inactive, empties the media list and fills it from the device
        /// through UPnPParser. A failure while clearing is ignored so the list still gets
        /// refreshed.
        /// </summary>
        private void DLNA_Connection()
        {
            flagRs = false;
            try
            {
                ContentBrowser.Items.Clear();
            }
            catch (Exception ex)
            {

            }
            UPnPParser();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // ExitApp ends with Environment.Exit, so returning from Closed never depends on
                // other windows. The catch runs the same exit when the disconnect steps throw.
                ExitApp();
            }
            catch (Exception)
            {
                Close();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Cable mode lets _MainTools read the slider itself. Wi-Fi mode maps the slider value,
        /// truncated to an int, to a zoom command: 0 is zoom off, 1 is x2, 2 is x4. Any other value
        /// sends nothing.
        /// </summary>
        private void slide_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (localBtn.IsChecked == true)
            {
                _MainTools.ZoomValue();
            }
            if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                switch ((int)slide.Value)
                {
                    case 0:
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_ZOOM_OFF, sshClient);
                        break;
                    case 1:
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_ZOOMx2, sshClient);
                        break;
                    case 2:
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_ZOOMx4, sshClient);
                        break;
                }
            }
        }

        /// <summary>
        /// Enables or disables the device controls together. The delete buttons change only when
        /// cable mode is not checked, because they act on device-side media. The power button
        /// changes only in the Wi-Fi modes; cable mode manages it in PowerBtn_Click.
        /// </summary>
        private void DisableEnableUIElements(bool powerFlag)
        {
            ipBtn.IsEnabled = powerFlag;
            localBtn.IsEnabled = powerFlag;
            play_video.IsEnabled = powerFlag;
            record.IsEnabled = powerFlag;
            snapshots.IsEnabled = powerFlag;
            if (localBtn.IsChecked == false)
            {
                delete_videos.IsEnabled = powerFlag;
                deletre_images.IsEnabled = powerFlag;
            }
            clientBtn.IsEnabled = powerFlag;
            if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                powerBtn.IsEnabled = powerFlag;
            }
            displayBtn.IsEnabled = powerFlag;
            gps_btn.IsEnabled = powerFlag;
            v_resolution.IsEnabled = powerFlag;
            ContentBrowser.IsEnabled = powerFlag;
            nuc.IsEnabled = powerFlag;
            slide.IsEnabled = powerFlag;
            TimeIntervalText.IsEnabled = powerFlag;
            timeIntervalSet.IsEnabled = powerFlag;
            timeIntervalGet.IsEnabled = powerFlag;
            autoFFC.IsEnabled = powerFlag;
            manualFFC.IsEnabled = powerFlag;
            externalNuc.IsEnabled = powerFlag;
            wh_btn.IsEnabled = powerFlag;
            bh_btn.IsEnabled = powerFlag;
            downloadBtn.IsEnabled = powerFlag; 
            play_media.IsEnabled = powerFlag;

        }

        /// <summary>
        /// Queued on the dispatcher, so the radio button's Checked state has settled before it
        /// runs. Only autoFFC sends anything, and only after start-up; the other two names only
        /// update the interval controls below.
        /// </summary>
        private void NucTypeCheck(object sender)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                RadioButton clickedButton = (RadioButton)sender;
                try
                {
                    switch (clickedButton.Name)
                    {
                        case "autoFFC":
                            if (!startUpFlag)
                            {
                                // The serial path reads the current interval with GetTime before
                                // sending the auto-NUC command list one command at a time, each
                                // reply overwriting result.
                                if (localBtn.IsChecked == true)
                                {
                                    Dispatcher.BeginInvoke((Action)(() =>
                                    {
                                        nucSettingsFlir = new NUCSettingsFlir(this, communication, commands);
                                        List<byte[]> setAuto = commands.SetAutoNuc();
                                        nucSettingsFlir.GetTime();
                                        foreach (byte[] cmd in setAuto)
                                        {
                                            SendReceive.SendAndReceive(communication, receive, cmd, out result);
                                        }
                                    }));
                                }
                                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                                {
                                    // After the SSH command, SetNucTypeWifi("02") updates the UI
                                    // as if the device had reported auto mode and reads the
                                    // interval back from the device.
                                    SSH.SendToMcuSsh(EvdebexCmd.SSH_NUC_AUTO, sshClient);
                                    SetNucTypeWifi("02"); //GOT NUC STATUS
                                }
                            }
                            break;
                        case "manualFFC":
                            break;
                        case "externalNuc":
                            break;

                    }
                    // The interval box, Get and Set apply only to auto mode. Any other mode
                    // disables them and clears the text.
                    if (autoFFC.IsChecked == false)
                    {
                        timeIntervalGet.IsEnabled = false;
                        timeIntervalSet.IsEnabled = false;
                        TimeIntervalText.IsEnabled = false;
                        TimeIntervalText.Clear();
                    }
                    else
                    {
                        timeIntervalGet.IsEnabled = true;
                        timeIntervalSet.IsEnabled = true;
                        TimeIntervalText.IsEnabled = true;
                    }
                }
                catch (Exception e)
                {
                    throw;
                }
            }));
        }

        /// <summary>
        /// May be called from a background task, so the mode check goes through Dispatcher.Invoke.
        /// The query runs only when _gps is true. Errors are swallowed, leaving the labels
        /// unchanged or blank.
        /// </summary>
        private void GetGpsCoordinatesWifi()
        {
            try
            {
                if (this.Dispatcher.Invoke(() => ipBtn.IsChecked == true || clientBtn.IsChecked == true))
                {
                    if (_gps)
                    {
                        string latLocation = SSH.SendToMcuSsh(EvdebexCmd.GETGPSLOCATION_WIFI, sshClient);
                        // The reply is split on single spaces. Token 0 is shown as latitude and
                        // token 1 as longitude, so a reply such as "45.1 19.8" gives "Lat: 45.1"
                        // and "Lon: 19.8".
                        string[] latLng = latLocation.Split(' ');
                        this.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            // Both labels are cleared first, so when the reply has fewer than two
                            // tokens they stay blank instead of showing stale values.
                            lat_txt.Content = "";
                            lng_txt.Content = "";
                            try
                            {
                                lat_txt.Content = "Lat: " + latLng[0];
                                lng_txt.Content = "Lon: " + latLng[1];
                            }
                            catch
                            {
                            }
                        }));
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Hosts a new capture player in the Windows Forms host and opens the first video input
        /// device whose name contains either fixed name fragment. It fills the resolution list and
        /// starts at the first capability that is 640 pixels wide. When no device matches, the host
        /// shows an empty player and videoSource keeps its previous value.
        /// </summary>
        private void PlayUsbVideo()
        {
            videoSourcePlayer = new VideoSourcePlayer();
            windowsForms.Child = videoSourcePlayer;
            // Lists every DirectShow video input device currently present on the machine.
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            foreach (FilterInfo filterInfo in videoDevices)
            {
                if (filterInfo.Name.Contains("AV TO USB") || filterInfo.Name.Contains("AVerMedia"))
                {
                    videoSource = new VideoCaptureDevice(filterInfo.MonikerString);
                    VideoCapabilities[] vcarr = videoSource.VideoCapabilities;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The resolution box lists every capability in the device's own order, so
                        // a list index maps straight to a VideoCapabilities index in
                        // GetVideoDevices.
                        v_resolution.Items.Clear();
                        foreach (VideoCapabilities vc in vcarr)
                        {
                            v_resolution.Items.Add(vc.FrameSize);
                        }

                    });
                    videoSource.VideoResolution = vcarr.Where(x => x.FrameSize.Width == 640).FirstOrDefault();
                    // The recording frame rate comes from the same 640-wide capability that was
                    // selected as the resolution.
                    framerate = vcarr.Where(x => x.FrameSize.Width == 640).FirstOrDefault().AverageFrameRate;
                    videoSource.NewFrame += new NewFrameEventHandler(VideoSource_NewFrame);
                    OpenVideoSource(videoSource);
                    break;
                }
            }
        }

        /// <summary>
        /// Cable mode reopens the capture device at the selected resolution, falling back to the
        /// last stored index when nothing is selected. Wi-Fi mode restarts the device stream and
        /// plays it in a fresh VLC view. The whole body runs on the UI thread, including both 50 ms
        /// pauses.
        /// </summary>
        private void PlayVideo()
        {
            this.Dispatcher.Invoke(() =>
            {
                if (localBtn.IsChecked == true)
                {
                    int index = v_resolution.SelectedIndex;
                    if (index >= 0)
                    {
                        videoResolutionIndex = index;
                    }

                    Thread.Sleep(50);

                    GetVideoDevices(videoResolutionIndex);
                }
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    SSH.SendToMcuSsh(EvdebexCmd.SSH_STARTSTREAM_ON, sshClient);
                    Thread.Sleep(50);
                    Add_VLC_Player();
                    PlayVlc(stream);
                }
            });
        }

        /// <summary>
        /// Applies the capability at videoResolutionIndex and takes the frame rate from the index
        /// argument. PlayVideo always passes that same field, so both refer to one capability. Any
        /// failure, including no device or an index past the end, shows one error message.
        /// </summary>
        private void GetVideoDevices(int index)
        {
            try
            {
                VideoCapabilities[] vcarr = videoSource.VideoCapabilities;
                videoSource.VideoResolution = vcarr[videoResolutionIndex];
                framerate = videoSource.VideoCapabilities[index].AverageFrameRate;

                // Removing the handler before adding it keeps exactly one subscription when the
                // same device is reopened, so each frame is written to the AVI file only once.
                videoSource.NewFrame -= new NewFrameEventHandler(VideoSource_NewFrame);
                videoSource.NewFrame += new NewFrameEventHandler(VideoSource_NewFrame);
                OpenVideoSource(videoSource);
            }
            catch (Exception e)
            {
                MessageBox.Show("No video device found!", "Error");
            }

        }

        /// <summary>
        /// Toggles recording. Wi-Fi mode tells the device to start or stop, and after stopping
        /// waits one second before refreshing the device media list. Cable mode opens or closes a
        /// local AVI writer that VideoSource_NewFrame feeds. A local failure shows the exception
        /// and resets the button and indicator.
        /// </summary>
        private void Record()
        {
            this.Dispatcher.Invoke(() =>
            {
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    if (_recording)
                    {
                        record.Content = "Start Record";
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_RECORD_OFF, sshClient);
                        _recording = false;
                        // Gives the device time to finish the file so the refreshed list includes
                        // the new recording.
                        Thread.Sleep(1000);
                        UPnPParser();
                    }
                    else
                    {
                        record.Content = "Stop Record";
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_RECORD_ON, sshClient);
                        _recording = true;
                    }
                }
                else if (localBtn.IsChecked == true)
                {
                    try
                    {
                        if (!_recording)
                        {
                            record.Content = "Stop Record";
                            this.Dispatcher.Invoke(() =>
                            {
                                rec_indication.Visibility = Visibility.Visible;
                            });
                            // Named VID plus the pattern ddMMyyyy_HHmmss with an .avi extension.
                            // GetLocalMediaFiles finds it by the VID prefix and Play_media_Click
                            // rebuilds the path from that name.
                            string fn = fullPathMediaFolder + "VID" + DateTime.Now.ToString("ddMMyyyy_HHmmss") + ".avi";
                            _writer = new VideoFileWriter();
                            // Fixed 640x480 frame size, MPEG-4 codec and a bit rate of 10,000,000
                            // bit/s, at the frame rate taken from the chosen capture resolution.
                            _writer.Open(@fn, 640, 480, framerate, VideoCodec.MPEG4, 10000000);
                            // _recording is set only after Open succeeds, so the frame handler
                            // never writes to a writer that is not open.
                            _recording = true;
                        }
                        else
                        {
                            record.Content = "Start Record";
                            // Clearing the flag under the lock waits for any frame write in
                            // progress, and later frames are skipped before Close runs.
                            lock (writerLock)
                            {
                                _recording = false;
                            }
                            Thread.Sleep(50);
                            _writer.Close();
                            Thread.Sleep(50);
                            _writer.Dispose();
                            this.Dispatcher.Invoke(() =>
                            {
                                rec_indication.Visibility = Visibility.Hidden;
                            });
                            // Refreshes the list so the new recording appears in ContentBrowser.
                            GetLocalMediaFiles();
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString(), "Exeption");
                        record.Content = "Start Record";
                        rec_indication.Visibility = Visibility.Hidden;
                    }
                }
            });
        }

        /// <summary>
        /// Fills ContentBrowser with the names, without extension, of files in the media folder
        /// whose path contains SNAP or VID. Errors are swallowed, leaving the list empty.
        /// </summary>
        private void GetLocalMediaFiles()
        {
            try
            {
                ContentBrowser.Items.Clear();
                Thread.Sleep(50);
                string[] filePaths = Directory.GetFiles(@fullPathMediaFolder);
                foreach (string path in filePaths)
                {
                    if (path.Contains("SNAP") || path.Contains("VID"))
                    {

                        string fn = Path.GetFileNameWithoutExtension(@path);
                        ContentBrowser.Items.Add(fn);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Opens the URI in the shared media player with no audio. Errors, including an invalid URI
        /// or a missing _mp, are swallowed.
        /// </summary>
        private void PlayVlc(string videoUri)
        {
            try
            {
                Uri fullUri = new Uri(videoUri);
                // network-caching is in milliseconds, so the player buffers about 20 ms of the
                // stream to keep latency low.
                string[] noAudio = { ":network-caching=20", "--no-audio" };
                currentMedia = new Media(_libVLC, fullUri, noAudio);
                _mp.Play(currentMedia);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Downloads the selected device media file into the media folder. The URL at the same
        /// index in url comes from UPnPParser, and the extension is chosen by whether that URL
        /// contains jpg or mp4.
        /// </summary>
        private void Download()
        {
            using (WebClient wc = new WebClient())
            {
                string ext1 = ".jpg";
                string ext2 = ".mp4";
                string srcFile = ContentBrowser.SelectedItem.ToString();
                // url is filled by UPnPParser in the same order as ContentBrowser's items, so the
                // selected index picks the matching URL.
                string srcUrl = url[ContentBrowser.SelectedIndex];
                string fullFileName = "";
                if (srcUrl.Contains("jpg"))
                {
                    fullFileName = srcFile + ext1;
                }
                if (srcUrl.Contains("mp4"))
                {
                    fullFileName = srcFile + ext2;
                }

                // Both paths are resolved to full form, and the download is skipped when the
                // target resolves outside the media folder, for example when the list name holds
                // .. segments.
                string mediaFolder = Path.GetFullPath(fullPathMediaFolder);
                string targetPath = Path.GetFullPath(fullPathMediaFolder + (fullFileName));
                if (!targetPath.StartsWith(mediaFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                wc.DownloadProgressChanged += wc_DownloadProgressChanged;
                wc.DownloadFileAsync(
                    new System.Uri(srcUrl),
                    targetPath);
                wc.DownloadDataCompleted += Wc_DownloadDataCompleted;
                wc.DownloadFileCompleted += Wc_DownloadFileCompleted;
            }
        }

        private void Wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            MessageBox.Show("Download complete!");
            // Returns the progress bar to empty after each finished download.
            progressBar.Value = 0;
        }

        private void Wc_DownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            MessageBox.Show("Download complete!");
            progressBar.Value = 0;
        }

        private void wc_DownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }

        List<string> url;

        /// <summary>
        /// Wraps the value for a POSIX shell. Each single quote becomes '\'' (close the quote, an
        /// escaped quote, reopen), so ab'c becomes 'ab'\''c' and is passed as one literal word.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Rebuilds the device media list. It runs a browser script on the device over a separate
        /// SSH connection, downloads the playlist it writes, and keeps every line containing http.
        /// Each kept line gives a name for ContentBrowser and a URL at the same index in url. Any
        /// failure shows one error and resets the cursor.
        /// </summary>
        private void UPnPParser()
        {
            this.Dispatcher.Invoke(() =>
            {
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    string ip = File.ReadAllText(fullPathMediaFolder + "path.txt");
                    try
                    {
                        // Deleting the old local playlist first means a failed download leaves no
                        // stale file to be parsed.
                        if (File.Exists(fullPathMediaFolder + "playlist.txt"))
                        {
                            File.Delete(fullPathMediaFolder + "playlist.txt");
                        }
                        ContentBrowser.Items.Clear();
                    }
                    catch
                    {
                    }
                    // The address is quoted with QuoteShellArgument, so it reaches the script as
                    // one argument. The script's verbose output is redirected into a playlist file
                    // on the device.
                    string command = "/bdr/simple-dlna-browser.sh -s " + QuoteShellArgument(ip) + " -v > /bdr/playlist.txt";
                    // A separate connection, always disconnected and disposed in the finally
                    // block, so the shared sshClient is not used while the command runs.
                    var client = new SshClient(ip, user, psw);

                    SshCommand sshCommand;
                    try
                    {
                        client.Connect();
                        sshCommand = client.CreateCommand(command);
                        sshCommand.Execute();
                    }
                    finally
                    {
                        client.Disconnect();
                        client.Dispose();
                    }
                    // Short pause before fetching the playlist that the remote command just wrote.
                    Thread.Sleep(100);

                    // Fetches the playlist into the media folder, where the reader below opens
                    // playlist.txt.
                    SSH.SftpDownload(fullPathMediaFolder);
                    /////////parse

                    List<string> fileNameUrl = new List<string>();
                    using StreamReader sr = new StreamReader(fullPathMediaFolder + "playlist.txt");
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Contains("http"))
                        {
                            fileNameUrl.Add(line);
                        }
                    }

                    ContentBrowser.Items.Clear();
                    url = new List<string>();
                    foreach (string f in fileNameUrl)
                    {
                        // Each line is split on hyphens. Part 0, with spaces and double quotes
                        // removed, becomes the URL, and part 1 becomes the name shown. So a line
                        // of the form quoted URL, space, hyphen, space, name gives a clean URL and
                        // a name with a leading space. Lines with no hyphen throw and end the
                        // parse in the catch.
                        string[] s = f.Split('-');
                        ContentBrowser.Items.Add(s[1]);
                        string fixBrackets = s[0].Replace(" ", "").Replace("\"", "");
                        url.Add(fixBrackets);
                    }
                    sr.Close();
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
                catch (Exception e)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    MessageBox.Show("The media list could not be read from the device!", "Error");
                }
            });
        }

        /// <summary>
        /// Splits a device reply into hex byte tokens. The regex takes runs of at most two
        /// lowercase hex characters, so "aa 05 01 02" gives aa, 05, 01, 02 and "0a1b2" gives 0a,
        /// 1b, 2. Upper-case letters and other characters only separate tokens, and an empty reply
        /// gives an empty array. Callers index fixed positions such as 3, 4 and 5.
        /// </summary>
        private string[] CommandParser(string result)
        {
            List<string> splCMD = new List<string>();
            Regex regex = new Regex("[a-f0-9]{1,2}");
            MatchCollection matches = regex.Matches(result);
            foreach (Match match in matches)
            {
                splCMD.Add(match.Value);
            }
            return splCMD.ToArray();
        }

        /// <summary>
        /// Serial form of the sensor status update. Byte 3 equal to 1 means the rangefinder is
        /// ready. Then byte 5 equal to 0 enables GPS and DMC and shows "Target Lock ON"; any other
        /// value disables both and shows "Target Lock OFF". Nothing is cleared when byte 3 is not
        /// 1.
        /// </summary>
        public void SetSensorsStatus(byte[] status)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (status[3] == 0x01)
                {
                    LRF_Enable = true;
                    if (status[5] == 0x00)
                    {
                        GPS_Enable = true;
                        DMC_Enable = true;
                        LockState = "Target Lock ON";
                    }
                    else
                    {
                        GPS_Enable = false;
                        DMC_Enable = false;
                        LockState = "Target Lock OFF";
                    }
                }
                // Byte 4 equal to 1 means DMC is on, so the button offers "DMC OFF". Any other
                // value offers "DMC ON".
                if (status[4] == 0x01)
                {
                    DMCState = "DMC OFF";
                }
                else
                {
                    DMCState = "DMC ON";
                }
            });
        }

        /// <summary>
        /// SSH form of the same rules as the byte overload, applied to the hex tokens from
        /// CommandParser: token 3 "01", token 5 "00", token 4 "01". A reply with fewer than six
        /// tokens throws from the indexing inside Dispatcher.Invoke.
        /// </summary>
        private void SetSensorsStatus(string result)
        {
            string[] status = CommandParser(result);
            this.Dispatcher.Invoke(() =>
            {
                if (status[3].Equals("01"))
                {
                    LRF_Enable = true;
                    if (status[5].Equals("00"))
                    {
                        GPS_Enable = true;
                        DMC_Enable = true;
                        LockState = "Target Lock ON";
                    }
                    else
                    {
                        GPS_Enable = false;
                        DMC_Enable = false;
                        LockState = "Target Lock OFF";
                    }
                }
                if (status[4].Equals("01"))
                {
                    DMCState = "DMC OFF";
                }
                else
                {
                    DMCState = "DMC ON";
                }
            });
        }

        /// <summary>
        /// Token 3 of the palette reply selects white hot for "01" and black hot for "02". Any
        /// other value leaves both radio buttons as they are.
        /// </summary>
        private void SetPaletteWifi(string result)
        {
            string[] status = CommandParser(result);
            this.Dispatcher.Invoke(() =>
            {
                if (status[3].Equals("01"))
                {
                    wh_btn.IsChecked = true;
                }
                else if (status[3].Equals("02"))
                {
                    bh_btn.IsChecked = true;
                }
            });
        }

        /// <summary>
        /// Maps a NUC mode code to its radio button and enables the interval controls only for auto
        /// mode ("02"). Auto also waits 500 ms and reads the current interval from the device. All
        /// of this, including the SSH call and the wait, runs on the UI thread.
        /// </summary>
        public void SetNucTypeWifi(string result)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (result == "02")
                {
                    Thread.Sleep(500);
                    string getInterval = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_NUC_INTERVAL, sshClient);
                    GetTimeInterval(getInterval);
                    autoFFC.IsChecked = true;
                    timeIntervalGet.IsEnabled = true;
                    timeIntervalSet.IsEnabled = true;
                    TimeIntervalText.IsEnabled = true;
                }
                else if (result == "03")
                {
                    externalNuc.IsChecked = true;
                    timeIntervalGet.IsEnabled = false;
                    timeIntervalSet.IsEnabled = false;
                    TimeIntervalText.IsEnabled = false;
                }
                else if (result == "01")
                {
                    manualFFC.IsChecked = true;
                    timeIntervalGet.IsEnabled = false;
                    timeIntervalSet.IsEnabled = false;
                    TimeIntervalText.IsEnabled = false;
                }
            });
        }

        /// <summary>
        /// GPS token 4 "02" means GPS is on, so the button offers "GPS ON"; "01" offers "GPS OFF".
        /// Any other value leaves the label unchanged.
        /// </summary>
        public void GetGpsStateWifi(string result)
        {
            string[] status = CommandParser(result);
            this.Dispatcher.Invoke(() =>
            {
                if (status[4].Equals("02"))
                {
                    GPSState = "GPS ON";
                }
                else if (status[4].Equals("01"))
                {
                    GPSState = "GPS OFF";
                }
            });
        }

        /// <summary>
        /// Byte form of the same GPS rule, used for serial replies despite the Wifi in its name:
        /// byte 4 equal to 2 or 1.
        /// </summary>
        public void GetGpsStateWifi(byte[] result)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (result[4] == 2)
                {
                    GPSState = "GPS ON";
                }
                else if (result[4] == 1)
                {
                    GPSState = "GPS OFF";
                }
            });
        }

        /// <summary>
        /// Token 3 is read as hexadecimal and shown in decimal, so a reply token "1e" fills the box
        /// with 30. A reply with fewer than four tokens throws before the UI is touched.
        /// </summary>
        public void GetTimeInterval(string result)
        {
            string hexInString = CommandParser(result)[3];
            var interval = int.Parse(hexInString, NumberStyles.HexNumber).ToString();
            this.Dispatcher.Invoke(() =>
            {
                TimeIntervalText.Text = interval;
            });
        }

        /// <summary>
        /// Cable mode saves the current preview frame as SNAP plus a timestamp with a .jpeg
        /// extension and relists local files. Wi-Fi mode asks the device for a snapshot and then
        /// re-reads the device media list.
        /// </summary>
        private void snapshots_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (localBtn.IsChecked == true)
                {
                    // The .jpeg extension matters: Play_media_Click rebuilds the path of any
                    // non-VID entry with .jpeg.
                    string fn = fullPathMediaFolder + "SNAP" + DateTime.Now.ToString("ddMMyyyy_HHmmss") + ".jpeg";
                    if (fn != string.Empty)
                    {
                        using (Bitmap bitmap = videoSourcePlayer.GetCurrentVideoFrame())
                        {
                            bitmap.Save(@fn);
                        }
                    }
                    GetLocalMediaFiles();
                }
                else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    // The device list is refreshed straight after the command, so a snapshot the
                    // device has not yet written may not be listed until a later refresh.
                    SSH.SendToMcuSsh(EvdebexCmd.SSH_SNAPSHOT, sshClient);
                    try
                    {
                        UPnPParser();
                    }
                    catch
                    {
                    }
                }
            });
        }

        private void play_video_Click(object sender, RoutedEventArgs e)
        {
            PlayVideo();
        }

        /// <summary>
        /// Starts the asynchronous download and queues a reset of the progress bar. Any exception,
        /// such as no selection or an empty url list, is swallowed.
        /// </summary>
        private void Download_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Download();
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    progressBar.Value = 0;
                }));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Sends the lock command named by the label, then re-reads sensor and GPS state. The label
        /// is updated from the device's reply, not flipped locally as DMC and GPS are.
        /// </summary>
        private void TargetLock_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (LockState.Contains("ON"))
                {
                    if (localBtn.IsChecked == true)
                    {
                        SendReceive.SendAndReceive(communication, receive, EvdebexCmd.TRG_LOCK_ON, out result);
                        GetRSSensorData();
                    }
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_TRG_LOCK_ON, sshClient);
                        GetSSHSensorData();
                    }
                }
                else if (LockState.Contains("OFF"))
                {
                    if (localBtn.IsChecked == true)
                    {
                        SendReceive.SendAndReceive(communication, receive, EvdebexCmd.TRG_LOCK_OFF, out result);
                        GetRSSensorData();
                    }
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_TRG_LOCK_OFF, sshClient);
                        GetSSHSensorData();
                    }
                }
            });
        }

        /// <summary>
        /// Reads sensor status and GPS state over SSH, then updates the labels and enable flags
        /// from the replies.
        /// </summary>
        private void GetSSHSensorData()
        {
            string res = SSH.SendToMcuSsh(EvdebexCmd.SSH_Get_LRF_DMC_TRG, sshClient);
            SetSensorsStatus(res);
            string getGpsStatus = SSH.SendToMcuSsh(EvdebexCmd.SSH_GPS_GET, sshClient);
            GetGpsStateWifi(getGpsStatus);
        }

        /// <summary>
        /// Serial counterpart of GetSSHSensorData. Both replies share the result buffer, so each is
        /// consumed before the next request overwrites it.
        /// </summary>
        private void GetRSSensorData()
        {

            SendReceive.SendAndReceive(communication, receive, EvdebexCmd.Get_LRF_DMC_TRG, out result);
            SetSensorsStatus(result); //GET LRF STRING
            // Pause between the two serial requests before the GPS state request is sent.
            Thread.Sleep(250);
            SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GetGpsState, out result);
            GetGpsStateWifi(result);
        }

        /// <summary>
        /// Sends the command named by the label in the checked mode, then flips the label locally.
        /// The flip happens whether or not the device accepted the command.
        /// </summary>
        private void DMC_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (DMCState.Contains("ON"))
                {
                    if (localBtn.IsChecked == true)
                    {
                        SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DMC_ON, out result);
                    }
                    else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_DMC_ON, sshClient);
                    }
                    DMCState = "DMC OFF";

                }
                else if (DMCState.Contains("OFF"))
                {
                    if (localBtn.IsChecked == true)
                    {
                        SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DMC_OFF, out result);
                    }
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_DMC_OFF, sshClient);
                    }
                    DMCState = "DMC ON";
                }
            });
        }

        /// <summary>
        /// Sends the GPS command named by the label and flips the label. Send errors are swallowed,
        /// so the label still flips. The starting "GPS" label matches neither branch.
        /// </summary>
        private void Gps_btn_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (GPSState.Contains("ON"))
                {
                    try
                    {
                        if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                        {
                            SSH.SendToMcuSsh(EvdebexCmd.SSH_GPS_ON, sshClient);
                        }
                        else if (localBtn.IsChecked == true)
                        {
                            SendReceive.SendAndReceive(communication, receive, EvdebexCmd.Gps_On_RS, out result);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    GPSState = "GPS OFF";
                }
                else if (GPSState.Contains("OFF"))
                {
                    try
                    {
                        if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                        {
                            SSH.SendToMcuSsh(EvdebexCmd.SSH_GPS_OFF, sshClient);
                        }
                        else if (localBtn.IsChecked == true)
                        {
                            SendReceive.SendAndReceive(communication, receive, EvdebexCmd.Gps_Off_RS, out result);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    GPSState = "GPS ON";
                }
            });
        }

        /// <summary>
        /// Wakes the rangefinder in the checked mode, waits 100 ms, then opens the LRF_Target
        /// window for this main window. Any error is swallowed and no window opens.
        /// </summary>
        private void LRF_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                try
                {
                    if (localBtn.IsChecked == true)
                    {
                        _MainTools.LRFWakeUp();
                    }
                    else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_LRF_WAKEUP, sshClient);
                    }
                    Thread.Sleep(100);
                    LRF_Target targetSetting = new LRF_Target(this);
                    targetSetting.Show();
                }
                catch (Exception ex)
                {
                }
            }));
        }

        /// <summary>
        /// After confirmation, deletes every file in the device's /media folder whose name ends in
        /// mpg, then rebuilds the media list. Cable mode is ignored.
        /// </summary>
        private void RemoveVideosSsh_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    var result = MessageBox.Show("This will remove all video records from device!Proceed?", "Warning",
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    switch (result)
                    {
                        case MessageBoxResult.OK:
                            string cmd = "rm -f /media/*mpg";
                            SSH.SendToMcuSsh(cmd, sshClient);
                            UPnPParser();
                            break;
                        case MessageBoxResult.Cancel:
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as RemoveVideosSsh_Click for files whose names end in jpg.
        /// </summary>
        private void RemoveSnapshotSsh_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    var result = MessageBox.Show("This will remove all snapshots from device!Proceed?", "Warning",
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    switch (result)
                    {
                        case MessageBoxResult.OK:
                            string cmd = "rm -f /media/*jpg";
                            SSH.SendToMcuSsh(cmd, sshClient);
                            UPnPParser();
                            break;
                        case MessageBoxResult.Cancel:
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Cable mode toggles device power through _MainTools. Switching off waits 7 seconds before
        /// the button can be used again. Switching on restores the controls and polling only when
        /// PowerOn reports success. Wi-Fi mode can only switch off, after confirmation, because the
        /// device must be switched on at its own power switch.
        /// </summary>
        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (localBtn.IsChecked == true)
                {
                    if (devicePowerFlag)
                    {
                        // Polling stops first so the status timer does not raise a connection-lost
                        // alarm while the device is going down.
                        StatusRequestTimer(false);
                        this.Dispatcher.Invoke(() =>
                        {
                            powerBtn.Content = "Power On";
                            powerBtn.IsEnabled = false;
                            DisableEnableUIElements(false);
                            StandByBtn.IsEnabled = false;
                            Mouse.OverrideCursor = Cursors.Wait;
                        });
                        _MainTools.DisconnectDevice();
                        _MainTools.PowerOff();
                        devicePowerFlag = false;
                        // Blocks the UI thread for 7 seconds so the button cannot be pressed again
                        // while the device shuts down.
                        Thread.Sleep(7000);
                        powerBtn.IsEnabled = true;
                        Mouse.OverrideCursor = Cursors.Arrow;
                    }
                    else
                    {
                        // On failure the flag stays false, so the next press tries to power on
                        // again.
                        if (!_MainTools.PowerOn())
                        {
                            MessageBox.Show("Power on failed! Please check the connection!", "Error");
                            return;
                        }
                        powerBtn.Content = "Power Off";
                        devicePowerFlag = true;
                        StandByBtn.IsEnabled = true;
                        DisableEnableUIElements(true);
                        StatusRequestTimer(true);
                    }
                }
                else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    var result = MessageBox.Show(
                        "This operation will power off device!To be turned on, use power switch on device!", "Warning",
                        MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    switch (result)
                    {
                        case MessageBoxResult.OK:
                            StatusRequestTimer(false);
                            // Polling is stopped and given 2.5 seconds to settle before the stream
                            // player stops and the off command is sent, so no status request
                            // overlaps the shutdown.
                            Thread.Sleep(2500);
                            _mp.Stop();
                            SSH.SendToMcuSsh(EvdebexCmd.SSH_DEVICE_OFF, sshClient);
                            DisableEnableUIElements(false);
                            break;
                        case MessageBoxResult.Cancel:
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Toggles the device display in the checked mode and relabels the button with the action
        /// it will perform next. displayPowerFlag is shared by both modes.
        /// </summary>
        private void DisplayBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (localBtn.IsChecked == true)
                {
                    if (displayPowerFlag)
                    {
                        _MainTools.DisplayTurnOff();
                        displayBtn.Content = "Display On";
                        displayPowerFlag = false;
                    }
                    else
                    {
                        _MainTools.DisplayTurnOn();
                        displayBtn.Content = "Display Off";
                        displayPowerFlag = true;
                    }
                }
                else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    if (displayPowerFlag)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_DISPLAY_OFF, sshClient);
                        displayBtn.Content = "Display On";
                        displayPowerFlag = false;
                    }
                    else
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_DISPLAY_ON, sshClient);
                        displayBtn.Content = "Display Off";
                        displayPowerFlag = true;
                    }
                }
            });
        }

        /// <summary>
        /// Toggles stand-by. Each branch stops polling first so the sleeping device is not reported
        /// as lost. Cable mode blocks 5 seconds on entry and 15 seconds on wake before polling
        /// resumes. Wi-Fi mode stops the video on entry and, on wake, waits 15 seconds and then
        /// runs the full Wi-Fi load again to restore the stream.
        /// </summary>
        private void StandByBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.Invoke(() =>
            {
                if (localBtn.IsChecked == true)
                {
                    StatusRequestTimer(false);
                    if (!standBy)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        _MainTools.StandByOn();
                        Thread.Sleep(5000);
                        StandByBtn.Content = "Wake Up";
                        // Polling restarts during stand-by in cable mode; the tick's status check
                        // decides whether the sleeping device still counts as connected.
                        StatusRequestTimer(true);
                        standBy = true;
                        DisableEnableUIElements(false);
                        Mouse.OverrideCursor = Cursors.Arrow;
                    }
                    else
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        StatusRequestTimer(false);
                        _MainTools.StandByOff();
                        StandByBtn.Content = "Stand By";
                        standBy = false;
                        DisableEnableUIElements(true);
                        // Gives the device 15 seconds to wake before status polling resumes.
                        Thread.Sleep(15000);
                        StatusRequestTimer(true);
                        Mouse.OverrideCursor = Cursors.Arrow;
                    }
                }
                else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    if (!standBy)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                        try
                        {
                            _mp.Stop();
                        }
                        catch (Exception ex)
                        {
                        }
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_STANDBY_ON, sshClient);
                        StandByBtn.Content = "Wake Up";
                        standBy = true;
                        DisableEnableUIElements(false);
                        Mouse.OverrideCursor = Cursors.Arrow;
                    }
                    else
                    {

                        Mouse.OverrideCursor = Cursors.Wait;
                        StatusRequestTimer(false);
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_STANDBY_OFF, sshClient);
                        StandByBtn.Content = "Stand By";
                        standBy = false;
                        DisableEnableUIElements(true);
                        Thread.Sleep(15000);
                        // A full reload rebuilds the SSH session, restarts the stream and restarts
                        // the status timer.
                        OnLoadWifi();
                        Mouse.OverrideCursor = Cursors.Arrow;
                    }
                }
            });
        }

        /// <summary>
        /// Unchecks all three mode buttons and opens the connection selection window for this main
        /// window.
        /// </summary>
        private void ConectingImg_Click(object sender, RoutedEventArgs e)
        {
            ipBtn.IsChecked = false;
            clientBtn.IsChecked = false;
            localBtn.IsChecked = false;
            SelectConnectingType selectConnectionType = new SelectConnectingType(this);
            selectConnectionType.Show();
        }

        private void ExitImg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ExitApp();
            }
            catch (Exception ex)
            {
                Close();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Tells the device the client is leaving (serial disconnect or SSH disconnect), blanks the
        /// local playlist file in Wi-Fi mode and drops any Wi-Fi connection held in wifi. It then
        /// kills every process with the fixed product name and exits with code 0.
        /// </summary>
        private void ExitApp()
        {

            if (localBtn.IsChecked == true)
            {
                _MainTools.DisconnectDevice();
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_Disconnect, sshClient);
                File.WriteAllText(fullPathMediaFolder + "playlist.txt", " ");
                if (wifi != null)
                {
                    wifi.Disconnect();
                }
            }
            // Exits any other running instances with the same process name, and this one too if
            // its name matches, before Close and Environment.Exit.
            foreach (Process process in Process.GetProcessesByName("BidentifieR E100"))
            {
                process.Kill();
            }
            Close();
            Environment.Exit(0);
        }

        private void InfoImg_Click(object sender, RoutedEventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.Show();
        }

        /// <summary>
        /// Runs one NUC in the checked mode, queued on the dispatcher. Errors are swallowed.
        /// </summary>
        private void nuc_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                try
                {
                    if (localBtn.IsChecked == true)
                    {
                        _MainTools.DoNuc();
                    }
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        SSH.SendToMcuSsh(EvdebexCmd.SSH_NUC, sshClient);
                    }
                }
                catch (Exception ex)
                {
                }
            }));
        }

        /// <summary>
        /// Runs when a mode radio button changes. The work is passed to a task that posts straight
        /// back to the UI thread, so the handler returns at once and the switch runs after the
        /// current event finishes. Polling stops first. The mode flags decide whether a prompt or a
        /// connecting window opens.
        /// </summary>
        private void DeviceTypeCheck(object sender, RoutedEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    StatusRequestTimer(false);
                    RadioButton clickedButton = (RadioButton)sender;
                    switch (clickedButton.Name)
                    {
                        case "localBtn":
                            refreshBtn.IsEnabled = false;
                            // Cable mode opens the USB connecting window only when serial mode is
                            // not already set up. A hotspot session is dismissed first.
                            if (!flagRs)
                            {
                                if (ipBtn.IsChecked == true)
                                {
                                    DismissWifi();
                                    Thread.Sleep(100);
                                }
                                if (!flagRs)
                                {
                                    flagWifi = false;
                                    flagClient = false;
                                    UsbConnecting usbConnecting = new UsbConnecting(this);
                                    usbConnecting.Show();
                                }
                            }
                            break;
                        case "ipBtn":
                            refreshBtn.IsEnabled = true;
                            if (!flagWifi)
                            {
                                // Asks the user to switch the device to hotspot mode. Yes tears
                                // down both other modes and opens the Wi-Fi connecting window. No
                                // unchecks the button again.
                                var result = MessageBox.Show("Please, switch device to Wifi - Hotspot!", "Information",
                                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
                                if (result)
                                {

                                    flagClient = false;
                                    flagRs = false;
                                    DismissWifi();
                                    Thread.Sleep(100);
                                    DismissUsb();
                                    Thread.Sleep(150);
                                    WiFiConnecting ipConnection = new WiFiConnecting(this);
                                    ipConnection.Show();
                                }
                                else
                                {
                                    ipBtn.IsChecked = false;
                                    flagWifi = false;
                                }
                            }
                            break;
                        case "clientBtn":
                            refreshBtn.IsEnabled = true;
                            if (!flagClient)
                            {
                                // Same flow as hotspot mode, but it opens the local-device picker
                                // used for client mode.
                                var result = MessageBox.Show("Please, switch device to Wifi - Client!", "Information",
                                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
                                if (result)
                                {
                                    flagWifi = false;
                                    flagRs = false;
                                    DismissWifi();
                                    Thread.Sleep(100);
                                    DismissUsb();
                                    Thread.Sleep(100);
                                    BidentifierLocalDevice connection = new BidentifierLocalDevice(this);
                                    connection.Show();
                                }
                                else
                                {
                                    clientBtn.IsChecked = false;
                                    flagClient = false;
                                }
                            }
                            break;
                    }
                }));
            });
        }

        /// <summary>
        /// Creates LibVLC and the media player only once and reuses them afterwards. A new
        /// VideoView is built on each call and becomes the host's child, replacing any capture
        /// player shown there.
        /// </summary>
        private void Add_VLC_Player()
        {
            _libVLC = _libVLC ?? new LibVLC();
            _mp = _mp ?? new MediaPlayer(_libVLC);
            LibVLCSharp.WinForms.VideoView videoView = new LibVLCSharp.WinForms.VideoView();
            videoView.MediaPlayer = _mp;
            windowsForms.Child = videoView;
        }

        /// <summary>
        /// Runs on the capture thread for every frame. The lock makes the check and the write one
        /// step against Record closing the writer.
        /// </summary>
        private void VideoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (writerLock)
            {
                if (_recording)
                {
                    // The frame is cloned so the writer gets its own copy, which is disposed right
                    // after writing.
                    using (Bitmap image = (Bitmap)eventArgs.Frame.Clone())
                    {
                        _writer.WriteVideoFrame(image);
                    }
                }
            }
        }
        /// <summary>
        /// Any running source is stopped and detached before the new one is attached and started,
        /// so only one source feeds the player.
        /// </summary>
        private void OpenVideoSource(IVideoSource source)
        {
            CloseCurrentVideoSource();
            videoSourcePlayer.VideoSource = source;
            videoSourcePlayer.Start();
        }
        /// <summary>
        /// Asks the player to stop, then polls IsRunning every 100 ms up to 30 times (about 3
        /// seconds) before forcing Stop. The source is then detached. Nothing happens when no
        /// player or source exists.
        /// </summary>
        private void CloseCurrentVideoSource()
        {
            if (videoSourcePlayer != null)
            {
                if (videoSourcePlayer.VideoSource != null)
                {
                    videoSourcePlayer.SignalToStop();

                    for (int i = 0; i < 30; i++)
                    {
                        if (!videoSourcePlayer.IsRunning)
                            break;
                        System.Threading.Thread.Sleep(100);
                    }

                    if (videoSourcePlayer.IsRunning)
                    {
                        videoSourcePlayer.Stop();
                    }
                    videoSourcePlayer.VideoSource = null;
                }
            }
        }

        /// <summary>
        /// Reads the NUC interval in the checked mode: cable mode through a new NUCSettingsFlir,
        /// Wi-Fi mode through GetTimeInterval, which shows it in decimal.
        /// </summary>
        private void TimeIntervalGet_Click(object sender, RoutedEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (localBtn.IsChecked == true)
                    {
                        nucSettingsFlir = new NUCSettingsFlir(this, communication, commands);
                        nucSettingsFlir.GetTime();
                    }
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        string getInterval = SSH.SendToMcuSsh(EvdebexCmd.SSH_GET_NUC_INTERVAL, sshClient);
                        GetTimeInterval(getInterval);
                    }
                }));
            });
        }

        /// <summary>
        /// Sends the NUC interval in the checked mode. In Wi-Fi mode the text must parse as a byte,
        /// 0 to 255; other input shows an error and sends nothing.
        /// </summary>
        private void TimeIntervalSet_Click(object sender, RoutedEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                    {
                        byte interval;
                        if (!byte.TryParse(TimeIntervalText.Text, out interval))
                        {
                            MessageBox.Show("Ivalid Time");
                            return;
                        }
                        // The value is inserted as two upper-case hex digits, so an entry of 30 is
                        // sent as 1E inside the command.
                        string cmd = string.Format("/home/user/bidentifier/websimulator.py e60530{0:X2}00", interval);
                        SSH.SendToMcuSsh(cmd, sshClient);
                    }
                    if (localBtn.IsChecked == true)
                    {
                        nucSettingsFlir = new NUCSettingsFlir(this, communication, commands);
                        nucSettingsFlir.SetTime();
                    }
                }));
            });
        }

        private void record_Click(object sender, RoutedEventArgs e)
        {
            Record();
        }

        /// <summary>
        /// Closes the serial link, drops the cable-mode objects, stops polling and the capture
        /// preview, and resets the mode and palette buttons. Any exception ends the reset silently
        /// at the step that threw.
        /// </summary>
        public void DismissUsb()
        {
            try
            {
                communication.Close();
                communication = null;
                rs232Config = null;
                commands = null;
                _MainTools = null;
                statusRequestTimer.Stop();
                CloseCurrentVideoSource();
                videoSourcePlayer.Dispose();
                DisableEnableUIElements(false);
                powerBtn.IsEnabled = false;
                StandByBtn.IsEnabled = false;
                autoFFC.IsChecked = false;
                manualFFC.IsChecked = false;
                externalNuc.IsChecked = false;
                wh_btn.IsChecked = false;
                bh_btn.IsChecked = false;
                ipBtn.IsChecked = false;
                clientBtn.IsChecked = false;
                lbl.Visibility = Visibility.Hidden;
                flagRs = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Resets the UI and flags for Wi-Fi mode and stops polling. The SSH session and the stream
        /// are left as they are.
        /// </summary>
        public void DismissWifi()
        {
            try
            {
                StatusRequestTimer(false);
                autoFFC.IsChecked = false;
                manualFFC.IsChecked = false;
                externalNuc.IsChecked = false;
                wh_btn.IsChecked = false;
                bh_btn.IsChecked = false;
                ipBtn.IsChecked = false;
                clientBtn.IsChecked = false;
                flagWifi = false;
                flagClient = false;
                delete_videos.IsEnabled = false;
                deletre_images.IsEnabled = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Chooses the refresh for the checked mode. The Wi-Fi branch resets the cursor again
        /// afterwards.
        /// </summary>
        private void Refresh_connection_Click(object sender, RoutedEventArgs e)
        {
            if (localBtn.IsChecked == true)
            {
                OnRefresh();
            }
            if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                OnRefreshWifi();
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Runs a media server command on the device and waits 50 ms before re-reading the device
        /// media list. Errors from the command are ignored so the list is still refreshed.
        /// </summary>
        private void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }));
            {
                try
                {
                    SSH.SendToMcuSsh("minidlnad -r", sshClient);
                    Thread.Sleep(50);
                }
                catch
                { }
                UPnPParser();
            }
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }));
        }

        /// <summary>
        /// Sends the disconnect command in the checked mode, stops polling and disables the
        /// controls. The connection objects stay open. Errors are swallowed.
        /// </summary>
        private void User_control_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    SSH.SendToMcuSsh(EvdebexCmd.SSH_Disconnect, sshClient);
                    StatusRequestTimer(false);
                    DisableEnableUIElements(false);
                    powerBtn.IsEnabled = false;
                    StandByBtn.IsEnabled = false;
                }

                if (localBtn.IsChecked == true)
                {
                    SendReceive.SendAndReceive(communication, receive, EvdebexCmd.disconnect, out result);
                    DisableEnableUIElements(false);
                    StatusRequestTimer(false);
                    powerBtn.IsEnabled = false;
                    StandByBtn.IsEnabled = false;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Opens the selected item in Windows Media Player. Cable mode rebuilds the local path from
        /// the list name (VID entries as .avi, others as .jpeg). Wi-Fi mode passes the device URL
        /// at the same index. Errors, such as no selection, are swallowed.
        /// </summary>
        private void Play_media_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (localBtn.IsChecked == true)
                {
                    string ExFile = ContentBrowser.SelectedItems[0].ToString();
                    bool flagVid = ExFile.Contains("VID");
                    if (flagVid)
                    {
                        string path = fullPathMediaFolder + ExFile + ".avi";
                        Process.Start("wmplayer.exe", "\"" + path + "\"");
                    }
                    else
                    {
                        string path = fullPathMediaFolder + ExFile + ".jpeg";
                        Process.Start("wmplayer.exe", "\"" + path + "\"");
                    }

                }
                if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
                {
                    int index = ContentBrowser.SelectedIndex;
                    if (index != -1)
                    {
                        string file = url[index];
                        Process.Start("wmplayer.exe", file);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Cable mode sends the black-hot command with its checksum added through _MainTools. Wi-Fi
        /// mode sends the SSH palette command.
        /// </summary>
        private void Bh_btn_Checked(object sender, RoutedEventArgs e)
        {
            if (localBtn.IsChecked == true)
            {
                _MainTools.PaletteSelected(CheckSumOptix.CheckSum(EvdebexCmd.setBlackHot));
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_BH, sshClient);
            }
        }

        private void Wh_btn_Checked(object sender, RoutedEventArgs e)
        {
            if (localBtn.IsChecked == true)
            {
                _MainTools.PaletteSelected(CheckSumOptix.CheckSum(EvdebexCmd.setWhiteHot));
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_WH, sshClient);
            }
        }

        /// <summary>
        /// External NUC has no interval, so the interval controls are disabled and cleared before
        /// the command list or SSH command is sent.
        /// </summary>
        private void ExternalNuc_Checked(object sender, RoutedEventArgs e)
        {
            timeIntervalSet.IsEnabled = false;
            timeIntervalGet.IsEnabled = false;
            TimeIntervalText.IsEnabled = false;
            TimeIntervalText.Text = "";
            if (localBtn.IsChecked == true)
            {
                this.Dispatcher.Invoke(() =>
                {
                    List<byte[]> setExt = commands.SetExternalNuc();
                    foreach (byte[] cmd in setExt)
                    {
                        SendReceive.SendAndReceive(communication, receive, cmd, out result);
                    }
                });
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_NUC_EXT, sshClient);
            }
        }

        /// <summary>
        /// Same as ExternalNuc_Checked but sends the manual NUC command list or SSH command.
        /// </summary>
        private void ManualFFC_Checked(object sender, RoutedEventArgs e)
        {
            timeIntervalSet.IsEnabled = false;
            timeIntervalGet.IsEnabled = false;
            TimeIntervalText.IsEnabled = false;
            TimeIntervalText.Text = "";
            if (localBtn.IsChecked == true)
            {
                this.Dispatcher.Invoke(() =>
                {
                    List<byte[]> setMan = commands.SetManualNuc();
                    foreach (byte[] cmd in setMan)
                    {
                        SendReceive.SendAndReceive(communication, receive, cmd, out result);
                    }
                });
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_NUC_MANUAL, sshClient);
            }
        }

        /// <summary>
        /// Cable mode reads the current interval and then sends the auto-NUC command list on the
        /// dispatcher. Wi-Fi mode goes through NucTypeCheck, which skips sending while startUpFlag
        /// is set.
        /// </summary>
        private void AutoFFC_Checked(object sender, RoutedEventArgs e)

        {
            if (localBtn.IsChecked == true)
            {
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    nucSettingsFlir = new NUCSettingsFlir(this, communication, commands);
                    List<byte[]> setAuto = commands.SetAutoNuc();
                    nucSettingsFlir.GetTime();
                    foreach (byte[] cmd in setAuto)
                    {
                        SendReceive.SendAndReceive(communication, receive, cmd, out result);
                    }
                }));
            }
            else if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                NucTypeCheck(sender);
            }
        }

        /// <summary>
        /// HotSpotBtn_Click and Button_Click send the same hotspot command over the current SSH
        /// session.
        /// </summary>
        private void HotSpotBtn_Click(object sender, RoutedEventArgs e)
        {
            SSH.SendToMcuSsh(EvdebexCmd.WIFI_HOTSPOT, sshClient);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            SSH.SendToMcuSsh(EvdebexCmd.WIFI_HOTSPOT, sshClient);
        }

        private void FlashBtn_Click(object sender, RoutedEventArgs e)
        {
            Update update = new Update(this);
            update.Show();
        }

        /// <summary>
        /// Only Shift alone with O shows the update button; any other modifier combination is
        /// ignored.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Shift && e.Key == System.Windows.Input.Key.O)
            {
                FlashBtn.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// DevN_Click handlers differ only in which button they read. Each reloads user.json, takes
        /// the first device whose HostName equals the button text, stores its address, starts
        /// client mode and highlights the chosen button. No match throws from the [0] index.
        /// </summary>
        private void Dev1_Click(object sender, RoutedEventArgs e)
        {
            string configPath = "user.json";
            conf = _configurator.Read(configPath);
            JSON.Devices ip = conf.Devices.Where(x => x.HostName == dev1.Content.ToString()).ToArray()[0];
            ConnectWifi(ip.IP_Address);
            // The address is written to path.txt before client mode starts, because OnLoadWifi and
            // UPnPParser read it from there.
            SetConnectionType("Client");
            current_dev.Content = dev1.Content.ToString();
            dev1.Background = new SolidColorBrush(Colors.White);
            dev2.Background = new SolidColorBrush(Colors.LightGray);
            dev3.Background = new SolidColorBrush(Colors.LightGray);
            dev4.Background = new SolidColorBrush(Colors.LightGray);
            dev5.Background = new SolidColorBrush(Colors.LightGray);
        }

        private void Dev2_Click(object sender, RoutedEventArgs e)
        {
            string configPath = "user.json";
            conf = _configurator.Read(configPath);
            JSON.Devices ip = conf.Devices.Where(x => x.HostName == dev2.Content.ToString()).ToArray()[0];
            ConnectWifi(ip.IP_Address);
            SetConnectionType("Client");
            current_dev.Content = dev2.Content.ToString();
            dev2.Background = new SolidColorBrush(Colors.White);
            dev1.Background = new SolidColorBrush(Colors.LightGray);
            dev3.Background = new SolidColorBrush(Colors.LightGray);
            dev4.Background = new SolidColorBrush(Colors.LightGray);
            dev5.Background = new SolidColorBrush(Colors.LightGray);
        }

        private void Dev3_Click(object sender, RoutedEventArgs e)
        {
            string configPath = "user.json";
            conf = _configurator.Read(configPath);
            JSON.Devices ip = conf.Devices.Where(x => x.HostName == dev3.Content.ToString()).ToArray()[0];
            ConnectWifi(ip.IP_Address);
            SetConnectionType("Client");
            current_dev.Content = dev3.Content.ToString();
            dev3.Background = new SolidColorBrush(Colors.White);
            dev1.Background = new SolidColorBrush(Colors.LightGray);
            dev2.Background = new SolidColorBrush(Colors.LightGray);
            dev4.Background = new SolidColorBrush(Colors.LightGray);
            dev5.Background = new SolidColorBrush(Colors.LightGray);
        }

        private void Dev4_Click(object sender, RoutedEventArgs e)
        {
            string configPath = "user.json";
            conf = _configurator.Read(configPath);
            JSON.Devices ip = conf.Devices.Where(x => x.HostName == dev4.Content.ToString()).ToArray()[0];
            ConnectWifi(ip.IP_Address);
            SetConnectionType("Client");
            current_dev.Content = dev4.Content.ToString();
            dev4.Background = new SolidColorBrush(Colors.White);
            dev1.Background = new SolidColorBrush(Colors.LightGray);
            dev2.Background = new SolidColorBrush(Colors.LightGray);
            dev3.Background = new SolidColorBrush(Colors.LightGray);
            dev5.Background = new SolidColorBrush(Colors.LightGray);

        }

        private void Dev5_Click(object sender, RoutedEventArgs e)
        {
            string configPath = "user.json";
            conf = _configurator.Read(configPath);
            JSON.Devices ip = conf.Devices.Where(x => x.HostName == dev5.Content.ToString()).ToArray()[0];
            ConnectWifi(ip.IP_Address);
            SetConnectionType("Client");
            current_dev.Content = dev5.Content.ToString();
            dev5.Background = new SolidColorBrush(Colors.White);
            dev1.Background = new SolidColorBrush(Colors.LightGray);
            dev2.Background = new SolidColorBrush(Colors.LightGray);
            dev3.Background = new SolidColorBrush(Colors.LightGray);
            dev4.Background = new SolidColorBrush(Colors.LightGray);
        }

        /// <summary>
        /// Clears the media list and disables the controls, then closes the session for the checked
        /// mode: in Wi-Fi mode it tells the device, disconnects SSH and resets the Wi-Fi UI; in
        /// cable mode it runs DismissUsb.
        /// </summary>
        private void Dissconnect_Click(object sender, RoutedEventArgs e)
        {
            ContentBrowser.Items.Clear();
            DisableEnableUIElements(false);
            StandByBtn.IsEnabled = false;
            if (ipBtn.IsChecked == true || clientBtn.IsChecked == true)
            {
                SSH.SendToMcuSsh(EvdebexCmd.SSH_Disconnect, sshClient);
                sshClient.Disconnect();
                DismissWifi();
            }
            if (localBtn.IsChecked == true)
            {
                DismissUsb();
            }
        }
    }
}
