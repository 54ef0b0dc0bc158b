using BidentifieR100;
using EvdebexSDK.Communication;

namespace EvdebexSDK.SDKCore
{
    /// <summary>
    /// Opens a link to the device, sends it commands and reads the replies.
    /// </summary>
    public static class SendReceive
    {
        /// <summary>
        /// Opens the link. Throws when it cannot be opened.
        /// </summary>
        public static void Connect(ICommunication communication)
        {
            communication.Open();
        }

        /// <summary>
        /// Writes the command and lets the receiver read the reply.
        /// </summary>
        /// <param name="communication">link to the device</param>
        /// <param name="receive">reader of the reply</param>
        /// <param name="command">command bytes to send</param>
        /// <param name="result">the reply, or null when none came</param>
        /// <returns>true when a reply came</returns>
        public static bool SendAndReceive(ICommunication communication, IReceive receive, byte[] command, out byte[] result)
        {
            // The lock keeps one command and its reply together when several threads share a link.
            // It only does so if every user locks the same link object.
            lock (communication)
            {
                result = null;
                communication.Send(command);
                byte[] reply = null;
                // A receiver that reports success but leaves reply null still yields false and a
                // null result.
                if (receive.Receive(communication, ref reply))
                {
                    result = reply;
                }
                return result != null;
            }
        }
    }
}
