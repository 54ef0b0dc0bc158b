/*
 * Runs commands on the device through an already connected SSH.NET SshClient and downloads a
 * playlist file over SFTP. SendToMcuSsh returns the command output, "" when the client is not
 * connected, or null when an exception occurs. For commands containing "websimulator", the output
 * is read back with a separate READ_SSH command after a pause.
 */
using Renci.SshNet;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace BidentifieR100
{
    public static class SSH
    {
        #region const params
        private static int watchdog = 1000;

        // for MCU
        public const string user = "root";
        /// <summary>
        /// Used together with user as the SFTP login in SftpDownload.
        /// </summary>
        public const string psw = "<ssh-password>";

        #endregion

        /// <summary>
        /// Send commands to Mcu via Ssh client and read output to check reply
        /// </summary>
        public static string SendToMcuSsh(string command, SshClient sshClient)
        {
            try

            {
                string output = "";

                // A disconnected client returns "" rather than null, so callers that only check
                // for null treat the command as sent.
                if (sshClient.IsConnected)
                {

                    // For these commands the output is fetched by READ_SSH after a delay;
                    // SSH_Status waits 3 s extra, about 3.65 s in total.
                    if (command.Contains("websimulator"))
                    {
                        sshClient.RunCommand(command);
                        if( command == EvdebexCmd.SSH_Status)
                        {
                            Thread.Sleep(3000);
                        }
                        Thread.Sleep(650);
                        var commandRead = sshClient.RunCommand(EvdebexCmd.READ_SSH);
                        output = commandRead.Result;
                        Debug.Print(" websim:" + output);
                    }
                    else
                    {
                        // RunCommand has already finished here, so the pause only spaces out
                        // consecutive commands.
                        var commandRead = sshClient.RunCommand(command);
                        Thread.Sleep(650);
                        output = commandRead.Result;

                       Debug.Print("new" + output);
                    }
                }
                return output;

            }
            catch (Exception exc)
            {
                return null;
            }
        }

        public static void SftpDownload(string fullPathMediaFolder)
        {
            // path.txt, in the same folder, holds the host to connect to; its whole content is
            // used as the host string.
            string fullIpToMcu = File.ReadAllText(fullPathMediaFolder + "path.txt");

            using (var sftp = new SftpClient(fullIpToMcu, user, psw))
            {
                try
                {
                    sftp.Connect();
                    // File.Create overwrites any existing local playlist.txt.
                    using (var file = File.Create(fullPathMediaFolder + "playlist.txt"))
                    {
                        sftp.DownloadFile("/bdr/playlist.txt", file);
                    }

                    sftp.Disconnect();
                }
                catch (Exception exc)
                {
                    // The exception is rethrown, so callers see SFTP failures, and the using block
                    // still disposes the client.
                    throw;
                }

            }
        }
    }
}
