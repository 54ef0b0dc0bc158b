namespace EvdebexSDK.Communication
{
    /// <summary>
    /// A link to the device (the serial port of the cable connection),
    /// as the Receive readers and SendReceive use it.
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// The header byte a reply starts with (0xE6 Evdebex, 0x6E Flir).
        /// </summary>
        byte HandShake { get; set; }

        /// <summary>
        /// Number of received bytes waiting to be read.
        /// </summary>
        int BytesToRead { get; }

        /// <summary>
        /// Opens the link, if it is not open yet.
        /// </summary>
        void Open();

        /// <summary>
        /// Closes the link.
        /// </summary>
        void Close();

        /// <summary>
        /// Writes the bytes to the link.
        /// </summary>
        void Send(byte[] data);

        /// <summary>
        /// Reads the next count bytes of the link, placed from offset on.
        /// </summary>
        byte[] Receive(int offset, int count);

        /// <summary>
        /// Reads until the HandShake byte arrives or the time is up, and puts it in handShake[0].
        /// </summary>
        void WaitForHandShake(ref byte[] handShake, int timeoutMs);
    }
}
