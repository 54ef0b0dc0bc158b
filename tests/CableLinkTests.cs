using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;
using BidentifieR100;
using BidentifieR100.Interfaces;
using BidentifieR100.Protocols;
using EvdebexSDK.SDKCore;
using Xunit;

namespace BidentifieR.Tests
{
    /// <summary>
    /// The cable link as MainTools and Alignment use it: CommunicationRS232, SendReceive and the readers,
    /// with the test playing the device at the other end of a socat cable.
    /// </summary>
    public class CableLinkTests
    {
        /// <summary>
        /// MainTools.StatusRequest: the FlirComm status frame goes out, ReceiveOX reads the reply, result[3] is the status.
        /// </summary>
        [Fact]
        public void StatusRequestIsReadByReceiveOX()
        {
            using Cable cable = new Cable();
            // The device thread is started before the send, so it is already reading when the
            // frame comes in.
            Task<byte[]> device = cable.Answer(new byte[] { 0xE6, 0x05, 0x02, 0x01, 0xE0 });

            bool replied = SendReceive.SendAndReceive(cable.Link, new ReceiveOX(), new FlirComm().StatusRequest(), out byte[] result);

            // device.Result blocks until the device has read the whole command.
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x02, 0x00, 0xE1 }, device.Result);
            Assert.True(replied);
            Assert.Equal(1, result[3]);
        }

        /// <summary>
        /// MainTools.FirmwareVer: ReceiveText reads the whole message its length byte gives; the text starts at result[3].
        /// </summary>
        [Fact]
        public void FirmwareVersionIsReadByReceiveText()
        {
            using Cable cable = new Cable();
            byte[] text = Encoding.ASCII.GetBytes("BDR-100E v2.4.1");
            // The length byte counts the 3 head bytes plus the text: 3 + 15 = 18. No checksum byte
            // follows the text.
            Task<byte[]> device = cable.Answer(ConcatTool.Concat(new byte[] { 0xE6, (byte)(3 + text.Length), 0x12 }, text));

            SendReceive.SendAndReceive(cable.Link, new ReceiveText(), new FlirComm().GetFirmwareVer(), out byte[] result);

            Assert.Equal(new byte[] { 0xE6, 0x05, 0x12, 0x00, 0x00 }, device.Result);
            Assert.Equal("BDR-100E v2.4.1", Encoding.ASCII.GetString(result, 3, result.Length - 3));
        }

        /// <summary>
        /// A device that does not answer: each reader gives up in its own time, with false and no result.
        /// </summary>
        [Fact]
        public void NoReplyGivesFalseAndNoResult()
        {
            using Cable cable = new Cable();
            foreach (IReceive receive in new IReceive[] { new ReceiveOX(), new ReceiveText() })
            {
                Stopwatch watch = Stopwatch.StartNew();

                Assert.False(SendReceive.SendAndReceive(cable.Link, receive, new FlirComm().StatusRequest(), out byte[] result));
                Assert.Null(result);
                // The readers wait 500 ms per read, so each one has to give up well within the 2 s
                // bound.
                Assert.InRange(watch.ElapsedMilliseconds, 0, 2000);
            }
        }

        /// <summary>
        /// Alignment reads the left value from result[3] and the right one from result[4], and sends set frames with their checksum;
        /// with no reply there is no value.
        /// </summary>
        [Fact]
        public void AlignmentGetsAndSetsThroughTheLink()
        {
            using Cable cable = new Cable();
            ReceiveOX receive = new ReceiveOX();

            // The payload is 03 FB. The vertical read takes result[3], which is 3. The horizontal
            // read takes result[4], 0xFB, which reads as -5 when taken as a signed byte.
            Task<byte[]> device = cable.Answer(CheckSumOptix.CheckSum(new byte[] { 0xE6, 0x06, 0x39, 0x03, 0xFB }));
            Assert.Equal(3, Alignment.GetVerticalAlignment(true, cable.Link, receive));
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x39, 0x00, 0xDA }, device.Result);

            device = cable.Answer(CheckSumOptix.CheckSum(new byte[] { 0xE6, 0x06, 0x38, 0x03, 0xFB }));
            Assert.Equal(-5, Alignment.GetHorizontalAlignment(false, cable.Link, receive));
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x38, 0x00, 0xDB }, device.Result);

            device = cable.Answer(CheckSumOptix.CheckSum(new byte[] { 0xE6, 0x05, 0x41, 0x01 }));
            // The -5 goes out as 0xFB after index 1, followed by the checksum 0x5B. The length
            // byte 06 counts that checksum.
            Alignment.SetXAlignValue(1, -5, cable.Link, receive);
            Assert.Equal(new byte[] { 0xE6, 0x06, 0x41, 0x01, 0xFB, 0x5B }, device.Result);

            // No Answer is queued, so nothing replies, and the get throws instead of returning a
            // value.
            Assert.ThrowsAny<Exception>(() => Alignment.GetVerticalAlignment(true, cable.Link, receive));
        }
    }
}
