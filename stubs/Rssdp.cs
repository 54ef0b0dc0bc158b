// Stand-in for Rssdp (not served on NuGet here): a small working replacement, written from the calls
// in BidentifierLocalDevice.RunPingSweep_Async, with only the members it uses: an SSDP M-SEARCH for
// the given search target on the multicast group 239.255.255.250:1900; the USN and LOCATION headers
// of the answers; the device description fetched from LOCATION, for its friendlyName.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Rssdp
{
    /// <summary>
    /// Finds devices on the local network with SSDP.
    /// </summary>
    public sealed class SsdpDeviceLocator : IDisposable
    {
        private const int MaxWaitSeconds = 3;
        private static readonly IPEndPoint MulticastGroup = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
        private readonly UdpClient udpClient = new UdpClient(0);

        /// <summary>Sends an M-SEARCH for the search target and returns the devices that answer within a few seconds (one per USN).</summary>
        public Task<IEnumerable<DiscoveredSsdpDevice>> SearchAsync(string searchTarget)
        {
            return Task.Run(() => Search(searchTarget));
        }

        /// <summary>Closes the socket.</summary>
        public void Dispose()
        {
            udpClient.Close();
        }

        private IEnumerable<DiscoveredSsdpDevice> Search(string searchTarget)
        {
            string request = "M-SEARCH * HTTP/1.1\r\n"
                + "HOST: 239.255.255.250:1900\r\n"
                + "MAN: \"ssdp:discover\"\r\n"
                + "MX: " + MaxWaitSeconds + "\r\n"
                + "ST: " + searchTarget + "\r\n\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(request);
            udpClient.Send(bytes, bytes.Length, MulticastGroup);

            Dictionary<string, DiscoveredSsdpDevice> devices = new Dictionary<string, DiscoveredSsdpDevice>();
            DateTime deadline = DateTime.UtcNow.AddSeconds(MaxWaitSeconds + 1);
            while (DateTime.UtcNow < deadline)
            {
                byte[] answer;
                try
                {
                    udpClient.Client.ReceiveTimeout = Math.Max(1, (int)(deadline - DateTime.UtcNow).TotalMilliseconds);
                    IPEndPoint remote = null;
                    answer = udpClient.Receive(ref remote);
                }
                catch (SocketException exc) when (exc.SocketErrorCode == SocketError.TimedOut)
                {
                    break;
                }
                catch (SocketException exc) when (exc.SocketErrorCode == SocketError.ConnectionReset)
                {
                    continue;
                }
                DiscoveredSsdpDevice device = Parse(Encoding.UTF8.GetString(answer));
                if (device != null && !devices.ContainsKey(device.Usn))
                {
                    devices.Add(device.Usn, device);
                }
            }
            return devices.Values.ToList();
        }

        private static DiscoveredSsdpDevice Parse(string answer)
        {
            Match usn = Regex.Match(answer, @"^USN[ \t]*:[ \t]*([^\r\n]+?)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            Match location = Regex.Match(answer, @"^LOCATION[ \t]*:[ \t]*([^\r\n]+?)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            Uri uri;
            if (!usn.Success || !location.Success || !Uri.TryCreate(location.Groups[1].Value, UriKind.Absolute, out uri))
            {
                return null;
            }
            return new DiscoveredSsdpDevice(usn.Groups[1].Value, uri);
        }
    }

    /// <summary>
    /// A device that answered a search.
    /// </summary>
    public sealed class DiscoveredSsdpDevice
    {
        private static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal DiscoveredSsdpDevice(string usn, Uri descriptionLocation)
        {
            Usn = usn;
            DescriptionLocation = descriptionLocation;
        }

        /// <summary>The USN header of the answer.</summary>
        public string Usn { get; }

        /// <summary>The LOCATION header of the answer: where the device description is.</summary>
        public Uri DescriptionLocation { get; }

        /// <summary>Downloads the device description and reads its (first) friendlyName; throws when that fails.</summary>
        public async Task<SsdpDevice> GetDeviceInfo()
        {
            string xml = await Http.GetStringAsync(DescriptionLocation).ConfigureAwait(false);
            XElement friendlyName = XDocument.Parse(xml).Descendants().FirstOrDefault(x => x.Name.LocalName == "friendlyName");
            return new SsdpDevice(friendlyName == null ? "" : friendlyName.Value.Trim());
        }
    }

    /// <summary>
    /// A device description.
    /// </summary>
    public sealed class SsdpDevice
    {
        internal SsdpDevice(string friendlyName)
        {
            FriendlyName = friendlyName;
        }

        /// <summary>The friendlyName of the description.</summary>
        public string FriendlyName { get; }
    }
}
