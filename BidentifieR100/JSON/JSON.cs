using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace BidentifieR100.JSON
{
    /// <summary>
    /// Client mode configuration kept in user.json
    /// </summary>
    public class Config
    {
        public Router Router { get; set; }
        /// <summary>
        /// Initialised so that a Config built in code serialises an empty device list rather than
        /// null.
        /// </summary>
        public List<Devices> Devices { get; set; } = new List<Devices>();
    }

    /// <summary>
    /// Router the Local device joins in Client mode
    /// </summary>
    public class Router
    {
        public string SSID { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Device found by the scan
    /// </summary>
    public class Devices
    {
        public string HostName { get; set; }
        public string IP_Address { get; set; }
        public string MAC_Address { get; set; }
    }

    /// <summary>
    /// Read and write the Json-file configuration
    /// </summary>
    public class Configurator
    {
        /// <summary>
        /// Read configuration from Json-file
        /// </summary>
        public Config Read(string path)
        {
            // Throws if the file is missing or the JSON is malformed.
            return JsonConvert.DeserializeObject<Config>(File.ReadAllText(path));
        }

        /// <summary>
        /// Write configuration to Json-file
        /// </summary>
        public void Write(string path, Config config)
        {
            // Replaces the whole file with indented JSON.
            File.WriteAllText(path, JsonConvert.SerializeObject(config, Formatting.Indented));
        }
    }
}
