using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using EvdebexSDK.Communication;
using EvdebexSDK.SDKCore;
using Xunit;

namespace BidentifieR.Tests
{
    /// <summary>
    /// A serial cable made of two socat ptys. Link is the program's end, opened as UsbConnecting opens it;
    /// the test plays the device on the other end.
    /// </summary>
    public sealed class Cable : IDisposable
    {
        private readonly string dir = Directory.CreateTempSubdirectory("cable").FullName;
        private readonly Process socat;
        private readonly SerialPort device;

        public readonly ICommunication Link;

        public Cable()
        {
            // socat joins two ptys back to back, and the link= names give each end a fixed path in
            // the temp folder, so both sides can open their end by path.
            socat = Process.Start("socat", $"pty,raw,echo=0,link={dir}/app pty,raw,echo=0,link={dir}/device");
            // socat makes the links after it starts, so the cable waits up to 5 s for them before
            // anything opens them.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(dir + "/app") && File.Exists(dir + "/device"), 5000), "socat made no ptys");
            Link = new CommunicationRS232(new CommunicationRS232.RS232Comm(dir + "/app", BaudRate.BAUD_RATE_57600));
            SendReceive.Connect(Link);
            // The 3 s read timeout makes an Answer whose command never arrives fail its task
            // instead of hanging the test.
            device = new SerialPort(dir + "/device", 57600) { ReadTimeout = 3000 };
            device.Open();
        }

        /// <summary>
        /// Lets the device read one command frame (E6, its whole length, ...) and write the reply,
        /// on a thread of its own (the readers wait 500 ms only). The task gives the command as the device received it.
        /// </summary>
        public Task<byte[]> Answer(byte[] reply)
        {
            return Task.Factory.StartNew(() =>
            {
                byte[] head = new byte[2];
                device.BaseStream.ReadExactly(head);
                // head[1] is the whole frame length, head bytes included; E6 05 gives a 5-byte
                // command, so 3 more bytes are read.
                byte[] command = new byte[head[1]];
                head.CopyTo(command, 0);
                device.BaseStream.ReadExactly(command, 2, command.Length - 2);
                device.Write(reply, 0, reply.Length);
                return command;
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Both ends are closed before socat is killed, and the links are removed only after socat
        /// has exited.
        /// </summary>
        public void Dispose()
        {
            device.Close();
            Link.Close();
            socat.Kill();
            socat.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}
