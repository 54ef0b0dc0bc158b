using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BidentifieR100
{
    /// <summary>
    /// Entry of the system's ARP table
    /// </summary>
    public class ArpEntity
    {
        public string Ip { get; set; }
        public string MacAddress { get; set; }
    }

    /// <summary>
    /// Read the system's ARP table with "arp -a"
    /// </summary>
    public class ArpHelper
    {
        /// <summary>
        /// Get MAC address (aa-bb-cc-dd-ee-ff) of ip from ARP table
        /// </summary>
        public List<ArpEntity> GetMacAddress(string ip)
        {
            var list = new List<ArpEntity>();
            // The ip is appended to the arguments as is; "arp -a <ip>" limits the output to that
            // address.
            var startInfo = new ProcessStartInfo("arp", "-a " + ip)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(startInfo))
            {
                // Output is read to the end before WaitForExit, so a full redirected pipe cannot
                // stall the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                foreach (var line in output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    // Keeps only three-field rows whose first field equals ip (ip, MAC, type).
                    // Header lines fall through. Returns an empty list when the ip is not in the
                    // table.
                    if (parts.Length == 3 && parts[0] == ip)
                    {
                        list.Add(new ArpEntity { Ip = parts[0], MacAddress = parts[1] });
                    }
                }
            }
            return list;
        }
    }
}
