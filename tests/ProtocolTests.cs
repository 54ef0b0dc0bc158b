using System.Collections.Generic;
using System.Linq;
using BidentifieR100;
using BidentifieR100.Interfaces;
using EvdebexSDK.Communication;
using BidentifieR100.Protocols;
using Xunit;

namespace BidentifieR.Tests
{
    /// <summary>
    /// The rules the protocols rest on: checksums, FlirComm's frames and the reply readers.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// The three checksums against the bytes precomputed in the command tables.
        /// </summary>
        [Fact]
        public void ChecksumsMatchThePrecomputedClosingBytes()
        {
            foreach (byte[] cmd in new[] { EvdebexCmd.accUpPos, EvdebexCmd.accDownPos, EvdebexCmd.accLeftPos, EvdebexCmd.accRightPos, EvdebexCmd.accGet })
            {
                // The Optix checksum is computed over the first four bytes and appended as the
                // fifth.
                Assert.Equal(cmd, CheckSumOptix.CheckSum(cmd.Take(4).ToArray()));
            }
            foreach (byte[] cmd in new[] { OpgalCmd.operational, OpgalCmd.maintenance, OpgalCmd.NUC, OpgalCmd.setReticleMiddle })
            {
                // The Opgal checksum covers every byte but the last one, which is the checksum
                // itself.
                Assert.Equal(cmd, CheckSumOpgal.CheckSum(cmd.Take(cmd.Length - 1).ToArray()));
            }
            // CheckSumFlir over the first 6 bytes of DO_FFC gives two bytes, 170 and 218.
            Assert.Equal(new byte[] { 170, 218 }, CheckSumFlir.CheckSum(FlirCmd.DO_FFC, 6));
        }

        /// <summary>
        /// FlirComm's frames: Flir frames with CRCs, and Evdebex frames chosen by index.
        /// </summary>
        [Fact]
        public void FlirCommBuildsItsFrames()
        {
            FlirComm flir = new FlirComm();
            Assert.Equal(new byte[] { 0x6E, 0x00, 0x00, 0x82, 0x00, 0x02, 0xAA, 0xC3, 0x16, 0x00, 0xA9, 0xD5 }, flir.TakeSnapshot());
            Assert.Equal(new byte[] { 0x6E, 0x00, 0x00, 0x72, 0x00, 0x02, 0x49, 0x91, 0x00, 0x01, 0x10, 0x21 }, flir.SetVideoStandard(0x01));
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x09, 0x00, 0xEA }, flir.Zoom(1));
            // An index outside the table gives an empty frame rather than an exception, for
            // Zoom(3) and Palette(5) alike.
            Assert.Empty(flir.Zoom(3));
            Assert.Equal(new byte[] { 0xE6, 0x05, 0x32, 0x04, 0xD5 }, flir.Palette(2));
            Assert.Empty(flir.Palette(5));
            // The length byte is 7: four head bytes, the two ASCII name bytes ('A' is 0x41) and
            // the checksum.
            Assert.Equal(new byte[] { 0xE6, 0x07, 0x37, 0x02, 0x41, 0x42, 0xD7 }, flir.SetPositionName(2, "AB"));
        }

        /// <summary>
        /// Position frames carry their own command and the position asked for.
        /// </summary>
        [Fact]
        public void PositionFramesCarryTheirCommandAndPosition()
        {
            Assert.Equal(CheckSumOptix.CheckSum(new byte[] { 0xE6, 0x05, 0x3F, 0x02 }), new FlirComm().GetTypeofPosition(2));
            Assert.Equal(CheckSumOptix.CheckSum(new byte[] { 0xE6, 0x05, 0x05, 0x03 }), new OpgalComm().SetReticleCenter(3));
        }

        /// <summary>
        /// Stand-by on sent over SSH carries the same frame as the cable command.
        /// </summary>
        [Fact]
        public void ShellStandByOnCarriesTheCableFrame()
        {
            // The last space-separated word of SSH_STANDBY_ON must be the cable frame in hex. Case
            // is ignored.
            Assert.Equal(System.Convert.ToHexString(EvdebexCmd.DeviceStandByOn), EvdebexCmd.SSH_STANDBY_ON.Split(' ').Last(), true);
        }

        /// <summary>
        /// The reply readers take their value from the right byte of a reply.
        /// </summary>
        [Fact]
        public void ReplyReadersTakeTheRightByte()
        {
            Assert.Equal(2, new FlirComm().ReturnedReticleType(new byte[] { 0xE6, 0x05, 0x1D, 0x03, 0x00 }));
            OpgalComm opgal = new OpgalComm();
            Assert.Equal(3, opgal.ReturnedReticleType(new byte[] { 0xA9, 0x05, 0xA5, 0x03, 0x00 }));
            // A raw 0xFF in byte 3 reads as 4, and an empty reply gives -1 instead of throwing.
            Assert.Equal(4, opgal.ReturnedReticleType(new byte[] { 0xA9, 0x05, 0xA5, 0xFF, 0x00 }));
            Assert.Equal(-1, opgal.ReturnedReticleType(new byte[0]));
            ERC2Comm erc = new ERC2Comm();
            Assert.True(erc.ReturnedReticleState(new byte[] { 0xA8, 0x06, 0x16, 0x04, 0x00 }));
            // ERC2's reticle state and palette are both read from byte 3.
            Assert.False(erc.ReturnedReticleState(new byte[] { 0xA8, 0x06, 0x16, 0x0B, 0x00 }));
            Assert.Equal(1, erc.ReturnPaletteValue(new byte[] { 0xA8, 0x06, 0x16, 0x02, 0x00 }));
            Assert.Equal(0, erc.ReturnPaletteValue(new byte[] { 0xA8, 0x06, 0x16, 0x05, 0x00 }));
            Assert.NotEqual(FlirCmd.MEMORY_STATUS_Erase_Error, FlirCmd.MEMORY_STATUS_Write_Error);
        }

        /// <summary>
        /// The Flir readers read the two length bytes as unsigned: a reply of 0x8000 bytes comes whole.
        /// </summary>
        [Fact]
        public void FlirReadersTakeLengthsFrom0x8000()
        {
            // The reply is 1 start byte, 7 header bytes, 0x8000 payload bytes and 2 CRC bytes,
            // 32778 in all. reply[4] = 0x80 and reply[5] = 0 give length 0x8000, which would be
            // -32768 if read as signed.
            byte[] reply = new byte[1 + 7 + 0x8000 + 2];
            reply[0] = 0x6E;
            reply[4] = 0x80;
            foreach (IReceive reader in new IReceive[] { new ReceiveImage(), new ReceiveFlir() })
            {
                byte[] received = null;

                Assert.True(reader.Receive(new MemoryLink(reply), ref received));
                Assert.Equal(reply, received);
            }
        }

        /// <summary>
        /// A link whose received bytes are all there from the start.
        /// </summary>
        private sealed class MemoryLink : ICommunication
        {
            private readonly Queue<byte> bytes;

            public MemoryLink(byte[] received)
            {
                bytes = new Queue<byte>(received);
            }

            public byte HandShake { get; set; }

            public int BytesToRead => bytes.Count;

            public void Open() { }

            public void Close() { }

            public void Send(byte[] data) { }

            public byte[] Receive(int offset, int count)
            {
                // The returned buffer starts with offset zero bytes, and the dequeued bytes fill
                // it from offset on.
                byte[] buffer = new byte[offset + count];
                for (int i = 0; i < count; i++)
                {
                    buffer[offset + i] = bytes.Dequeue();
                }
                return buffer;
            }

            public void WaitForHandShake(ref byte[] handShake, int timeoutMs)
            {
                // The loop stops at the handshake byte or when the queue runs dry. The timeout is
                // never used, since every byte is already queued.
                while (bytes.Count > 0 && handShake[0] != HandShake)
                {
                    handShake[0] = bytes.Dequeue();
                }
            }
        }
    }
}
