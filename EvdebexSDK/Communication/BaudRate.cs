namespace EvdebexSDK.Communication
{
    /// <summary>
    /// Serial baud rates, as in FlirCmd's baud table.
    /// </summary>
    public enum BaudRate
    {
        /// <summary>
        /// Each value equals its rate in bits per second, so casting to int gives the SerialPort
        /// rate directly.
        /// </summary>
        BAUD_RATE_9600 = 9600,
        BAUD_RATE_19200 = 19200,
        BAUD_RATE_28800 = 28800,
        BAUD_RATE_57600 = 57600,
        BAUD_RATE_115200 = 115200,
        BAUD_RATE_460800 = 460800,
        BAUD_RATE_921600 = 921600,
    }
}
