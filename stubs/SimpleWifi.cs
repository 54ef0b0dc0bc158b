// Stand-in for SimpleWifi (not served on NuGet here): a small working replacement on Windows'
// `netsh wlan`, written from the calls in WiFiConnecting (the hotspot), BidentifierLocalDevice
// (joining the router) and MainWindow.ExitApp, with only the members they use: list the networks;
// add a profile with the WPA2 key, then connect and wait for the interface; read the interface state; disconnect.
// The output of netsh is read as English ("SSID n : name", "State : connected").
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;

namespace SimpleWifi
{
    /// <summary>
    /// State of the wireless interface.
    /// </summary>
    public enum WifiStatus
    {
        /// <summary>Not connected to a network.</summary>
        Disconnected,

        /// <summary>Connected to a network.</summary>
        Connected,
    }

    /// <summary>
    /// The computer's wireless interface.
    /// </summary>
    public class Wifi
    {
        /// <summary>The networks in range (runs `netsh wlan show networks`); throws when netsh fails, e.g. with no wifi device.</summary>
        public List<AccessPoint> GetAccessPoints()
        {
            List<AccessPoint> accessPoints = new List<AccessPoint>();
            foreach (Match match in Regex.Matches(Netsh.Run("wlan show networks"), @"^\s*SSID \d+\s*:[ \t]*([^\r\n]+?)\s*$", RegexOptions.Multiline))
            {
                accessPoints.Add(new AccessPoint(match.Groups[1].Value));
            }
            return accessPoints;
        }

        /// <summary>Connected when an interface says "State : connected" (runs `netsh wlan show interfaces`).</summary>
        public WifiStatus ConnectionStatus
        {
            get
            {
                try
                {
                    string output = Netsh.Run("wlan show interfaces");
                    bool connected = Regex.IsMatch(output, @"^\s*State\s*:\s*connected\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    return connected ? WifiStatus.Connected : WifiStatus.Disconnected;
                }
                catch (Exception exc)
                {
                    Debug.WriteLine("netsh wlan show interfaces failed: " + exc.Message);
                    return WifiStatus.Disconnected;
                }
            }
        }

        /// <summary>Disconnects from the current network (runs `netsh wlan disconnect`).</summary>
        public void Disconnect()
        {
            try
            {
                Netsh.Run("wlan disconnect");
            }
            catch (Exception exc)
            {
                Debug.WriteLine("netsh wlan disconnect failed: " + exc.Message);
            }
        }
    }

    /// <summary>
    /// A network in range.
    /// </summary>
    public class AccessPoint
    {
        internal AccessPoint(string name)
        {
            Name = name;
        }

        /// <summary>The network's SSID.</summary>
        public string Name { get; }

        /// <summary>Adds a WPA2-PSK profile with the request's password, then asks to connect; true when the interface is connected within 20 seconds.</summary>
        public bool Connect(AuthRequest request)
        {
            // Always a WPA2-PSK/AES profile, whatever security the network uses; SimpleWifi
            // instead builds the profile from the access point's own security type.
            string name = SecurityElement.Escape(Name);
            string profile = "<?xml version=\"1.0\"?>"
                + "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">"
                + "<name>" + name + "</name><SSIDConfig><SSID><name>" + name + "</name></SSID></SSIDConfig>"
                + "<connectionType>ESS</connectionType><connectionMode>manual</connectionMode><MSM><security>"
                + "<authEncryption><authentication>WPA2PSK</authentication><encryption>AES</encryption><useOneX>false</useOneX></authEncryption>"
                + "<sharedKey><keyType>passPhrase</keyType><protected>false</protected>"
                + "<keyMaterial>" + SecurityElement.Escape(request.Password ?? "") + "</keyMaterial></sharedKey>"
                + "</security></MSM></WLANProfile>";
            string file = Path.Combine(Path.GetTempPath(), "wlan-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                File.WriteAllText(file, profile);
                Netsh.Run("wlan add profile filename=\"" + file + "\" user=current");
                Netsh.Run("wlan connect name=\"" + Name + "\" ssid=\"" + Name + "\"");
                Stopwatch watch = Stopwatch.StartNew();
                while (new Wifi().ConnectionStatus != WifiStatus.Connected)
                {
                    if (watch.ElapsedMilliseconds > 20000)
                    {
                        return false;
                    }
                    Thread.Sleep(500);
                }
                return true;
            }
            catch (Exception exc)
            {
                Debug.WriteLine("Connecting to " + Name + " failed: " + exc.Message);
                return false;
            }
            finally
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// What is needed to join a network: its password.
    /// </summary>
    public class AuthRequest
    {
        /// <summary>A request to join the access point.</summary>
        public AuthRequest(AccessPoint accessPoint)
        {
        }

        /// <summary>The WPA2 passphrase.</summary>
        public string Password { get; set; }
    }

    internal static class Netsh
    {
        /// <summary>Runs netsh with the arguments and returns its output; throws when it exits with an error.</summary>
        public static string Run(string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("netsh", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true,
            };
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("netsh " + arguments + ": " + output.Trim());
                }
                return output;
            }
        }
    }
}
