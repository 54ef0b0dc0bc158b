using System;
using System.IO;
using BidentifieR100;
using Renci.SshNet;
using Xunit;

namespace BidentifieR.Tests
{
    /// <summary>
    /// SSH.SendToMcuSsh against the private sshd that tests/run.sh starts on 127.0.0.1.
    /// </summary>
    public class SshTests
    {
        /// <summary>
        /// Gives the value of a variable that tests/run.sh sets.
        /// </summary>
        private static string Env(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // A missing variable fails the test with this hint rather than with a null error later
            // on.
            Assert.True(value != null, name + " is not set: run the tests with `bash tests/run.sh`, which starts the test sshd.");
            return value;
        }

        /// <summary>
        /// A client connected to the test sshd as its test account.
        /// </summary>
        private static SshClient Connect()
        {
            SshClient client = new SshClient("127.0.0.1", int.Parse(Env("BDR_SSH_PORT")), Env("BDR_SSH_USER"), Env("BDR_SSH_PASSWORD"));
            client.Connect();
            return client;
        }

        [Fact]
        public void PlainCommandReturnsItsOutput()
        {
            using SshClient client = Connect();

            // echo's trailing newline is part of the output that comes back.
            Assert.Equal("plain\n", SSH.SendToMcuSsh("echo plain", client));
        }

        /// <summary>
        /// A websimulator command is followed by READ_SSH, whose output (the command's HEX, kept by the test script) comes back.
        /// </summary>
        [Fact]
        public void WebsimulatorCommandReturnsWhatReadSshPrints()
        {
            using SshClient client = Connect();

            // The expected text is what the test script's READ_SSH prints for WIFI_CLIENT, ending
            // in a newline.
            Assert.Equal("E60662010200\n", SSH.SendToMcuSsh(EvdebexCmd.WIFI_CLIENT, client));
        }

        [Fact]
        public void ClientNotConnectedReturnsEmpty()
        {
            using SshClient client = new SshClient("127.0.0.1", "user", "none");

            Assert.Equal("", SSH.SendToMcuSsh("echo plain", client));
        }

        /// <summary>
        /// SftpDownload from a device that cannot be reached (path.txt names this machine, as root) fails for UPnPParser to see.
        /// </summary>
        [Fact]
        public void PlaylistDownloadThatFailsThrows()
        {
            // The folder ends in "/" because path.txt is joined to it by plain concatenation.
            string folder = Directory.CreateTempSubdirectory("media").FullName + "/";
            File.WriteAllText(folder + "path.txt", "127.0.0.1");

            Assert.ThrowsAny<Exception>(() => SSH.SftpDownload(folder));
            Directory.Delete(folder, true);
        }
    }
}
