/*
 * Reads one length-prefixed reply from the device: it takes the handshake byte, polls until a
 * length byte above 2 arrives, waits until that length minus two bytes are buffered, and then
 * packs handshake, length and payload into receivedBytes. Every wait polls with 5 ms sleeps and a
 * countdown of 100, so a silent link returns false after about half a second instead of blocking.
 */
using EvdebexSDK.Communication;
using System;

namespace BidentifieR100.Interfaces
{
    internal class ReceiveERCV2 : IReceive
    {
        /// <inheritdoc />
        public ReceiveERCV2()
        {
        }

        /// <inheritdoc />
        public bool Receive(ICommunication communication, ref byte[] receivedBytes)
        {
            bool isOK;
            try
            {
                // Recieve handshake from Evdebex.
                byte[] handShake = new byte[1];
                communication.WaitForHandShake(ref handShake, 500);

                // Response length int had 2 byte.
                byte[] responseLength = new byte[2];

                // Waiting for bytes to receive
                int a = 100;
                while (communication.BytesToRead < 1) // 2 bytes for length , 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    a--;
                    if (a < 0)
                    {
                        return false;
                    }
                }
                int c = 100;
                // The zero-filled array makes this loop run at least once; bytes of value 0, 1 or
                // 2 are read and dropped, and only a larger byte is taken as the total length.
                while (responseLength[0] <= 2)
                {
                    responseLength = communication.Receive(0, 1);
                    System.Threading.Thread.Sleep(5);
                    c--;
                    if (c < 0)
                    {
                        return false;
                    }
                }
                int b = 100;
                while (communication.BytesToRead < responseLength[0] - 2) // 2 bytes for length , 0 bytes for message
                {
                    System.Threading.Thread.Sleep(5);
                    b--;
                    if (b < 0)
                    {
                        return false;
                    }
                }

                // The length byte counts the handshake and itself, so a length byte of 6 reads 4
                // payload bytes and produces a 6-byte reply.
                byte[] readData = communication.Receive(0, responseLength[0] - 2);

                receivedBytes = new byte[responseLength[0]];
                receivedBytes[0] = handShake[0];
                receivedBytes[1] = responseLength[0];
                Array.Copy(readData, 0, receivedBytes, 2, responseLength[0] - 2);

                isOK = true;
            }
            catch (Exception)
            {
                isOK = false;
            }
            return isOK;
        }
    }
}
