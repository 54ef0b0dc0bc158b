using EvdebexSDK.Communication;
using System;
using System.Collections.Generic;

namespace BidentifieR100.Interfaces
{
    /// <summary>
    /// Reads a text reply framed by one length byte that counts itself and the handshake. The
    /// result is handshake, length byte, then the text.
    /// </summary>
    public class ReceiveText : IReceive
    {
        /// <inheritdoc />
        public ReceiveText()
        {
        }

        /// <summary>
        /// a method to convert 2 bytes to short type number. Data to be converted first geats
        /// shifted 8 bits and then logicaly or gated with other bit.
        /// </summary>
        /// <param name="data">2 byte data to be converted</param>
        /// <returns>converted short type number</returns>
        private short hexToInt(byte[] data)
        {
            short result = -1;
            if (data.Length == 0)
            {
                return -1;
            }
            else if (data.Length != 2)
            {
                return result;
            }
            else
            {
                result = (short)(data[0] << 8 | data[1]);
                return result;
            }
        }

        /// <inheritdoc />
        public bool Receive(ICommunication communication, ref byte[] receivedBytes)
        {
            bool isOK;
            try
            {
                byte[] handShake = new byte[1];
                communication.WaitForHandShake(ref handShake, 500);

                // Response length int had 2 byte.
                List<byte> responseLength = new List<byte>();

                // Waiting for bytes to receive
                int a = 100;
                // Waits for two bytes even though only the length byte is taken next. The second
                // byte stays buffered as the first payload byte.
                while (communication.BytesToRead < 2) // 2 bytes for length , 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    a--;
                    if (a < 0)
                    {
                        return false;
                    }
                }

                int c = 100;
                while (responseLength.Count < 1)
                {
                    responseLength.Add(communication.Receive(0, 1)[0]);
                    System.Threading.Thread.Sleep(5);
                    c--;
                    if (c < 0)
                    {
                        return false;
                    }
                }

                // The length byte widens to a value of 0 to 255.
                short messageLength = responseLength.ToArray()[0];

                int b = 100;
                // Example: a length of 12 waits for 10 more bytes and returns 12 bytes in all.
                while (communication.BytesToRead < messageLength - 2) // 2 bytes for length , 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    b--;
                    if (b < 0)
                    {
                        return false;
                    }
                }

                byte[] readData = communication.Receive(0, messageLength - 2);

                receivedBytes = new byte[messageLength];
                receivedBytes[0] = handShake[0];
                receivedBytes[1] = responseLength[0];
                Array.Copy(readData, 0, receivedBytes, 2, messageLength - 2);

                isOK = true;
            }
            catch
            {
                // Any exception, from the link or from a reply that does not fit its length byte,
                // returns false.
                isOK = false;
            }
            return isOK;
        }
    }
}
