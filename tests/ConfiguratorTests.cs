/*
 * Writes a Config holding one router and one device to a temporary file through Configurator,
 * reads it back, and checks that every field comes back unchanged.
 */
using System.IO;
using BidentifieR100.JSON;
using Xunit;

namespace BidentifieR.Tests
{
    public class ConfiguratorTests
    {
        [Fact]
        public void WriteThenRead_KeepsRouterAndDevices()
        {
            // The file name is random, so test runs do not share a file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var configurator = new Configurator();
            var conf = new Config { Router = new Router { SSID = "net", Password = "pw" } };
            conf.Devices.Add(new Devices { HostName = "BDR-100E-ddeeff", IP_Address = "192.168.1.5", MAC_Address = "aa-bb-cc-dd-ee-ff" });
            try
            {
                configurator.Write(path, conf);
                var read = configurator.Read(path);

                Assert.Equal("net", read.Router.SSID);
                Assert.Equal("pw", read.Router.Password);
                // Fails unless exactly one device is read back, so a lost or duplicated entry
                // fails the test.
                var device = Assert.Single(read.Devices);
                Assert.Equal("BDR-100E-ddeeff", device.HostName);
                Assert.Equal("192.168.1.5", device.IP_Address);
                Assert.Equal("aa-bb-cc-dd-ee-ff", device.MAC_Address);
            }
            finally
            {
                // Runs even when an assertion fails; File.Delete does nothing if the file was
                // never made.
                File.Delete(path);
            }
        }
    }
}
