using EvdebexSDK.Communication;

namespace BidentifieR100
{
    /// <summary>
    /// This class implements Recieve from usb sdk in different aspects
    /// needed to recognize the response.
    /// </summary>
    public interface IReceive
    {
        /// <summary>
        /// The c# interface method recieve.
        /// It implements the methodologies that will be used to
        /// extract the response bytes. It uses basically the tcp
        /// or usb sdk and to detect the values that are send.
        /// </summary>
        /// <param name="communication">Communication method to receive</param>
        /// <param name="receivedBytes">received byte</param>
        /// <returns></returns>
        bool Receive(ICommunication communication, ref byte[] receivedBytes);
    }
}
