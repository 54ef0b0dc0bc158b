using EvdebexSDK.Communication;
using System;
using System.Collections.Generic;

namespace BidentifieR100.Interfaces
{
    /// <summary>
    /// Result layout is [handshake, 7-byte header, receiveLength + 2 bytes]. receiveLength is
    /// big-endian at header offsets 3 and 4.
    /// </summary>
    public class ReceiveFlir : IReceive
    {
        /// <inheritdoc />
        public ReceiveFlir()
        {
        }

        /// <summary>
        /// Concatenates in argument order: a, then m, then b.
        /// </summary>
        private static byte[] Concat(byte[] a, byte[] m, byte[] b)
        {
            byte[] buffer = new byte[a.Length + b.Length + m.Length];
            System.Buffer.BlockCopy(a, 0, buffer, 0, a.Length);
            System.Buffer.BlockCopy(m, 0, buffer, a.Length, m.Length);
            System.Buffer.BlockCopy(b, 0, buffer, a.Length + m.Length, b.Length);

            return buffer;
        }

        /// <summary>
        /// a method to convert 2 bytes to an unsigned int number. Data to be converted first geats
        /// shifted 8 bits and then logicaly or gated with other bit.
        /// </summary>
        /// <param name="data">2 byte data to be converted</param>
        /// <returns>converted number, 0 to 65535</returns>
        private int hexToInt(byte[] data)
        {
            // Any input other than exactly 2 bytes returns -1. {0x01, 0x2C} gives 300.
            int result = -1;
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
                result = data[0] << 8 | data[1];
                return result;
            }
        }

        /// <inheritdoc />
        public bool Receive(ICommunication communication, ref byte[] receivedBytes)
        {
            // The expected header must be set before waiting for the handshake.
            communication.HandShake = 0x6E; // Flir header 0x6E (110)
            bool isOK;
            try
            {
                // Recieve handshake from Evdebex.
                byte[] handShake = new byte[1];
                communication.WaitForHandShake(ref handShake, 500);

                // Response length int had 2 byte.
                List<byte> responseLength = new List<byte>();

                // Waiting for bytes to receive
                int a = 100;
                // All 7 header bytes must be buffered before reading starts; gives up after about
                // 0.5 s.
                while (communication.BytesToRead < 7) // 2 bytes for length, 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    a--;
                    if (a < 0)
                    {
                        return false;
                    }
                }
                int b = 100;
                // Reads the header byte by byte with a 5 ms pause each, so the header costs at
                // least 35 ms.
                while (responseLength.Count < 7)
                {
                    responseLength.Add(communication.Receive(0, 1)[0]);
                    System.Threading.Thread.Sleep(5);
                    b--;
                    if (b < 0)
                    {
                        return false;
                    }
                }
                var head = responseLength.ToArray();
                byte[] lengthBytes = new byte[2];
                Array.Copy(head, 3, lengthBytes, 0, 2);
                var receiveLength = hexToInt(lengthBytes);

                int c = 100;
                // Waits for 2 bytes beyond the declared length; a length of 300 needs 302 buffered
                // bytes.
                while (communication.BytesToRead < receiveLength + 2) // 2 bytes for length , 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    c--;
                    if (c < 0)
                    {
                        return false;
                    }
                }

                byte[] rest = communication.Receive(0, receiveLength + 2);

                // Total size is 1 + 7 + receiveLength + 2; a length of 300 gives 310 bytes.
                receivedBytes = Concat(handShake, head, rest);

                isOK = true;
            }
            catch (Exception)
            {
                // Any exception, including one from Receive, is reported as false, leaving
                // receivedBytes unchanged.
                isOK = false;
            }
            return isOK;
        }
    }
}
