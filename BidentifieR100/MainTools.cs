/*
 * Drives a connected device over an ICommunication link. Each action sends one command through
 * SendReceive.SendAndReceive and, where the reply matters, reads single bytes from the shared
 * result buffer into MainWindow controls. GetConnectionRS runs after a port is opened: it checks
 * the status byte, reads sensor, GPS, position, palette and device-id replies, builds a
 * NUCSettingsFlir helper and starts the window's status timer. A failed status check leads to
 * RetryConnection and an exception to ConnectionLostAlarm. PaletteSelected and ZoomValue send
 * nothing until init is cleared.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.Communication;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Threading;
using static BidentifieR100.Protocols.FlirComm;
using static EvdebexCmd;
using BidentifieR100.Properties;
using EvdebexSDK.SDKCore;
using System.Collections.Concurrent;
using System.Threading;

namespace BidentifieR100
{
    public class MainTools
    {
        /// <summary>
        /// Builds the command frames for the connected protocol; GetConnectionRS, DeviceID, DoNuc,
        /// FirmwareVer, GetCurrentPalette, StatusRequest and ZoomValue take their frames from it.
        /// </summary>
        public Commands commands;
        /// <summary>
        /// Reply parser for binary replies; textReceive is used instead for firmware and zoom
        /// replies.
        /// </summary>
        public IReceive receive;
        public IReceive textReceive;
        public ICommunication communication;
        NUCSettingsFlir nucSettingsFlir;
        MainWindow mainWindow;
        public char nucON;
        /// <summary>
        /// Reply buffer shared by every command method; each send overwrites it, so a value has to
        /// be read before the next call.
        /// </summary>
        byte[] result = new byte[0];
        bool flag;
        /// <summary>
        /// Stored by GetConnectionRS and read by ChangeDeviceImage, so DeviceID must run before the
        /// image is chosen.
        /// </summary>
        byte deviceId;

        /// <summary>
        /// Stays true until GetConnectionRS succeeds with flagStatus set, so no palette or zoom
        /// command goes out before the connection sequence finishes.
        /// </summary>
        private bool init = true;
        /// <summary>
        /// Both a binary and a text reply parser are created here, so each method picks the parser
        /// that fits its command.
        /// </summary>
        public MainTools(MainWindow _MainWindow, ICommunication _communication, Commands _commands)
        {
            receive = new ReceiveOX();
            textReceive = new ReceiveText();
            commands = _commands;
            communication = _communication;
            mainWindow = _MainWindow;
        }


        /// <summary>
        /// Chooses a packaged image by the stored device id; TauBDR and the raw value 0x35 share
        /// one picture, and any other id leaves the current image in place.
        /// </summary>
        public void ChangeDeviceImage()
        {
            switch ((EngineTypeFLR)deviceId)
            {
                case EngineTypeFLR.TAUIR60:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/IDR60.png"));
                    break;
                case EngineTypeFLR.TAUIR100:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/IDR100.png"));
                    break;
                case EngineTypeFLR.TAUDiana:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/DianaIR.png"));
                    break;
                case EngineTypeFLR.TauTir:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/TIRM35.png"));
                    break;
                case EngineTypeFLR.TauBDR:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/Bidentifierlow.png"));
                    break;
                case (EngineTypeFLR)0x35:
                    mainWindow.DeviceImageBox.Source = new BitmapImage(new Uri("pack://application:,,,/DeviceImage/Bidentifierlow.png"));
                    break;
            }

        }

        /// <summary>
        /// Connection Lost - Alarm
        /// </summary>
        public void ConnectionLostAlarm()
        {
            try
            {
                mainWindow.rs232Config = null;
                MessageBoxResult result = MessageBox.Show("Device was disconnected! Please connect again!", "Warrning", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                mainWindow.flagRs = false;
                mainWindow.flagWifi = false;
                mainWindow.localBtn.IsChecked = false;
                mainWindow.ipBtn.IsChecked = false;
                mainWindow.clientBtn.IsChecked = false;
                switch (result)
                {
                    case MessageBoxResult.OK:
                        GetConnectionRS(true);
                        break;
                    case MessageBoxResult.Cancel:
                        OnOffControl(false);
                        mainWindow.DismissUsb();
                        break;
                }
                Thread.Sleep(100);
            }
            catch (Exception x) { }
        }

        /// <summary>
        /// Identify the connected Device
        /// </summary>
        public byte DeviceID()
        {
            // The id is the byte at index 3 of the reply; a reply shorter than four bytes throws,
            // and with no catch here GetConnectionRS then treats it as a lost connection.
            SendReceive.SendAndReceive(communication, receive, commands.CheckDeviceID(), out result);
            byte deviceID = result[3];
            return deviceID;
        }

        /// <summary>
        /// Do nuc - Request that the camera operate the shutter
        /// </summary>
        public void DoNuc()
        {
            try
            {
                // Exceptions from the send reach the caller unchanged; the same holds for the LRF
                // and target commands below.
                SendReceive.SendAndReceive(communication, receive, commands.DoNuc(), out result);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        ///  Laser Wake Up 
        /// </summary>
        public void LRFWakeUp()
        {
            try
            {
                // The LRF and target-lock frames are static members brought in by the using static
                // directives, not built by the commands instance.
                SendReceive.SendAndReceive(communication, receive, LRF_WAKEUP, out result);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Laser - Fire
        /// </summary>
        public void LRFFire()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, LRF_FIRE, out result);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Confirmation Target Relock ?
        /// </summary>
        public void LRFTargetConfirm()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, TRG_LOCK_CONFRM, out result);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Refuse Target Relock ?
        /// </summary>
        public void LRFTargetRefuse()
        {

            try
            {
                SendReceive.SendAndReceive(communication, receive, TRG_LOCK_REFUSE, out result);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Get FirmwareVer
        /// </summary>
        public string FirmwareVer()
        {
            // Reads with the text parser and decodes every byte after the first three as ASCII; a
            // 9-byte reply gives a 6-character string. A reply under three bytes gives a negative
            // array length and throws.
            SendReceive.SendAndReceive(communication, textReceive, commands.GetFirmwareVer(), out result);
            byte[] version = new byte[result.Length - 3];
            Array.Copy(result, 3, version, 0, version.Length);
            return System.Text.Encoding.ASCII.GetString(version);
        }

        /// <summary>
        /// Get Gps status
        /// </summary>
        private void GetGpsStatus()
        {
            try
            {
                // Byte 4 of the reply sets the GPS label and flag: 1 gives off, 2 gives on, and
                // other values change nothing. A reply under five bytes throws and is ignored.
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GetGpsState, out result);
                if (result != null)
                {
                    if (result[4] == 0x01)
                    {
                        mainWindow.GPSState = "GPS OFF";
                        mainWindow._gps = false;
                    }
                    if (result[4] == 0x02)
                    {
                        mainWindow.GPSState = "GPS ON";
                        mainWindow._gps = true;
                    }
                }
            }
            catch (Exception) { }
        }

        private void GetGpsCondition()
        {
            try
            {
                // Uses the GetGpsStatus frame, while GetGpsStatus() sends GetGpsState; byte 4
                // enables the GPS button when 1 and disables it when 0.
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GetGpsStatus, out result);
                if (result[4] == 0)
                {
                    mainWindow.gps_btn.IsEnabled = false;
                }
                if (result[4] == 1)
                {
                    mainWindow.gps_btn.IsEnabled = true;
                }
            }
            catch (Exception) { }
        }

        public bool PowerOn()
        {
            try
            {
                // Returns false when the send throws, so callers see a thrown error and a failed
                // send the same way.
                return SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DeviceTurnOn, out result);
            }
            catch (Exception) { return false; }

        }



        /// <summary>
        /// Like the display and standby commands below, sends without reading the reply and
        /// swallows any exception, so the caller gets no sign of failure.
        /// </summary>
        public void PowerOff()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DeviceTurnOff, out result);

            }
            catch (Exception) { }
        }
        public void DisplayTurnOn()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DISPLAY_TURN_ON, out result);
            }
            catch (Exception) { }
        }
        public void DisplayTurnOff()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DISPLAY_TURN_OFF, out result);
            }
            catch (Exception) { }
        }
        public void GetStandByStatus()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GetStandByStatus, out result);
                // Byte 3 of 1 sets standBy true with the caption offering to turn it off; 2 sets
                // it false; other values leave the button unchanged.
                if (result[3] == 1)
                {
                    mainWindow.StandByBtn.Content = "StandBy OFF";
                    mainWindow.standBy = true;
                }
                else if (result[3] == 2)
                {

                    mainWindow.StandByBtn.Content = "StandBy ON";
                    mainWindow.standBy = false;
                }
            }
            catch (Exception) { }
        }
        public void StandByOn()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DeviceStandByOn, out result);
            }
            catch (Exception) { }
        }
        public void StandByOff()
        {
            try
            {
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.DeviceStandByOff, out result);

            }
            catch (Exception) { }
        }
 
        /// <summary>
        /// Open port and Check connection 
        /// </summary>
        public void GetConnectionRS(bool flagStatus)
        {
            try
            {
                SendReceive.Connect(communication);
                // A status byte of 1 means the device answered; StatusRequest returns 0 on any
                // failure, which sends control to RetryConnection.
                if (StatusRequest() == 0x01)
                {
                    SendReceive.SendAndReceive(communication, receive, EvdebexCmd.Get_LRF_DMC_TRG, out result); //Get LRF and DMCI status
                    mainWindow.SetSensorsStatus(result);
                    GetGpsStatus();
                    //Set Lat and Lng
                    string[] latLngArray = LatLng();

                    // LatLng always returns two entries, but after a failure both are null and the
                    // labels show only the prefixes.
                    mainWindow.lat_txt.Content = "Lat:" + latLngArray[0];
                    mainWindow.lng_txt.Content = "Lon:" + latLngArray[1];
                    GetCurrentPalette();
                    GetGpsCondition();
                    // The id has to be stored before ChangeDeviceImage, which reads the field
                    // rather than taking a parameter.
                    deviceId = DeviceID();
                    ChangeDeviceImage();
                    // A new NUCSettingsFlir is built on each successful connect and runs its
                    // start-up check over the same link.
                    nucSettingsFlir = new NUCSettingsFlir(mainWindow, communication, commands);
                    nucSettingsFlir.StartUpCheck();
                    // With flagStatus true, init is cleared so palette and zoom commands start
                    // being sent, the success message shows and the controls are enabled; with
                    // false these steps are skipped but the timer still starts.
                    if (flagStatus)
                    {
                        flag = true;
                        init = false;
                        MessageBox.Show((string)Application.Current.FindResource("Phrase1"), (string)Application.Current.FindResource("Phrase13"), MessageBoxButton.OK, MessageBoxImage.Information);
                        OnOffControl(true);

                    }
                    mainWindow.StatusRequestTimer(true); //true == start timer
                    mainWindow.localBtn.IsChecked = true;
                }
                else
                {
                    RetryConnection();
                }
            }
            catch
            {
              // Any exception in the sequence, such as a short reply in DeviceID, is handled as a
              // lost connection.
              ConnectionLostAlarm();
            }
        }        

        /// <summary>
        /// Disconnect Device
        /// </summary>
        public void DisconnectDevice()
        {
            try
            {
                // Only sends the disconnect frame and ignores failure; the link object itself is
                // left as it is.
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.disconnect, out result);
            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Get current pallette
        /// </summary>
        private void GetCurrentPalette()
        {
            try
            {
                byte[] cmd = commands.GetCurrentPalette();
                SendReceive.SendAndReceive(communication, receive, cmd, out result);
                // A null reply becomes five zero bytes, so the index-3 checks match neither
                // palette and no button changes.
                if (result == null)
                {
                    result = new byte[] { 0x00, 0x00, 00, 0x00, 0x00 };
                }
                // Byte 3 of 1 checks wh_btn and 2 checks bh_btn.
                if (result[3] == 0x01) { mainWindow.wh_btn.IsChecked = true; }
                if (result[3] == 0x02) { mainWindow.bh_btn.IsChecked = true; }
            }
            catch (Exception)
            {
                MessageBox.Show((string)Application.Current.FindResource("Phrase1"));
            }
        }

        /// <summary>
        /// Get Latitude and Longitude
        /// </summary>
        public string[] LatLng()
        {
            string[] latLng = new string[2];
            try
            {
                // Latitude and longitude come from two requests; each reply loses its first three
                // bytes and its last byte, and the rest is decoded as UTF-8, so a 12-byte reply
                // yields 8 bytes of text.
                SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GET_LAT, out result);

                if (result != null)
                {                  
                    byte[] lat = new byte[result.Length - 4];
                    Array.Copy(result, 3, lat, 0, result.Length - 4);
                    string resLat = System.Text.Encoding.UTF8.GetString(lat);

                    SendReceive.SendAndReceive(communication, receive, EvdebexCmd.GET_LNG, out result);
                    byte[] lon = new byte[result.Length - 4];
                    Array.Copy(result, 3, lon, 0, result.Length - 4);
                    string resLon = System.Text.Encoding.UTF8.GetString(lon);                         
                    // The array is replaced only after both replies decode, so any failure returns
                    // two nulls, never half a pair.
                    latLng = new string[] { resLat, resLon };
                }
            }
            catch (Exception)
            {

            }
            return latLng;
        }
        /// <summary>
        /// Controls the availability of manage equipment events in BidentifieR
        /// </summary>
        public void OnOffControl(bool flag)
        {
            // Enables or disables the nuc and slide controls together.
            mainWindow.nuc.IsEnabled = flag;
            mainWindow.slide.IsEnabled = flag;
        }

        /// <summary>
        /// Button for selected pallete
        /// </summary>
        public void PaletteSelected(byte[] numArray)
        {

            if (!init)
            {
                // Sends on a background task without waiting; the reply is discarded.
                Task.Factory.StartNew(() => SendReceive.SendAndReceive(communication, receive, numArray, out byte[] paletteResult));

            }
        }
        public void RetryConnection()
        {
            // Restores the cursor and stops the status timer before asking; Yes drops this
            // instance's link and opens the connection-type picker, No leaves everything stopped.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            mainWindow.StatusRequestTimer(false);
            if (MessageBox.Show((string)Application.Current.FindResource("Phrase2"), (string)Application.Current.FindResource("Phrase14"), MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                communication = null;
                new SelectConnectingType(mainWindow).Show();
            }
        }

        /// <summary>
        /// Connection Request
        /// </summary>
        public byte StatusRequest()
        {

            try
            {
                SendReceive.SendAndReceive(communication, receive, commands.StatusRequest(), out result);
                // Returns byte 3 of the reply, or 0 when the send or the indexing throws;
                // GetConnectionRS treats only 1 as connected.
                return result[3];
            }
            catch
            {
                return  0x00;
            }
        }

     


        /// <summary>
        /// Zoom Selked Value
        /// </summary>
        public void ZoomValue()
        {

            if (!init)
            {
                // The slider is read here on the calling thread, and only the finished frame goes
                // to the background task, which sends it with the text parser.
                byte[] numArray = commands.Zoom(mainWindow.slide.Value);
                Task.Factory.StartNew(() => SendReceive.SendAndReceive(communication, textReceive, numArray, out byte[] zoomResult));
                
            }
        }
    }
}
