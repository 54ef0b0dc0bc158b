using System;
using System.Diagnostics;
using System.IO.Ports;

namespace EvdebexSDK.Communication
{
    /// <summary>
    /// The cable link: a serial port with 8 data bits, no parity and one stop bit.
    /// </summary>
    public class CommunicationRS232 : ICommunication
    {
        private readonly SerialPort serialPort;

        /// <summary>
        /// Port name and baud rate of a serial link.
        /// </summary>
        public class RS232Comm
        {
            public string PortName { get; set; }
            public BaudRate BaudRate { get; set; }

            public RS232Comm(string portName, BaudRate baudRate)
            {
                PortName = portName;
                BaudRate = baudRate;
            }
        }

        public CommunicationRS232(RS232Comm rs232Comm)
        {
            serialPort = new SerialPort(rs232Comm.PortName, (int)rs232Comm.BaudRate, Parity.None, 8, StopBits.One);
            // Reads and writes give up after 500 ms with a TimeoutException.
            serialPort.ReadTimeout = 500;
            serialPort.WriteTimeout = 500;
        }

        /// <summary>
        /// The Evdebex header 0xE6 until a reader sets another, so that ReceiveText works on a fresh link.
        /// </summary>
        public byte HandShake { get; set; } = 0xE6;

        public int BytesToRead
        {
            get { return serialPort.BytesToRead; }
        }

        public void Open()
        {
            // Opening twice is harmless, because an open port is left as it is.
            if (!serialPort.IsOpen)
            {
                serialPort.Open();
            }
        }

        public void Close()
        {
            serialPort.Close();
        }

        public void Send(byte[] data)
        {
            serialPort.Write(data, 0, data.Length);
        }

        public byte[] Receive(int offset, int count)
        {
            // The first offset bytes of the result stay zero, and the reply fills the count bytes
            // after them.
            byte[] buffer = new byte[offset + count];
            int read = 0;
            // Loops until all count bytes have arrived. A gap longer than 500 ms throws a
            // TimeoutException out of here.
            while (read < count)
            {
                read += serialPort.Read(buffer, offset + read, count - read);
            }
            return buffer;
        }

        /// <summary>
        /// handShake must hold at least one byte. On timeout the method returns with no signal and
        /// handShake[0] keeps its old value, so callers must check it.
        /// </summary>
        public void WaitForHandShake(ref byte[] handShake, int timeoutMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                try
                {
                    // Bytes other than HandShake are read and dropped while waiting.
                    if (serialPort.BytesToRead > 0 && (byte)serialPort.ReadByte() == HandShake)
                    {
                        handShake[0] = HandShake;
                        return;
                    }
                    System.Threading.Thread.Sleep(1);
                }
                catch (TimeoutException) { }
            }
        }
    }
}
