/*
 * Reads and writes per-display alignment offsets on the device by sending checksummed commands and
 * picking signed bytes out of the reply. Every method goes through SendReceive with the caller's
 * communication and receive objects. All of them overwrite the one static result buffer, so a
 * reply is valid only until the next call from anywhere in the class.
 */
using BidentifieR100.Interfaces;
using EvdebexSDK.Communication;
using EvdebexSDK.SDKCore;
using System.Diagnostics;


namespace BidentifieR100
{
    public static class Alignment
    {
        /// <summary>
        /// Shared by all methods and all callers; it holds only the most recent reply.
        /// </summary>
        static byte[] result = new byte[] { };

        public static sbyte GetVerticalAlignment(bool leftChecked, ICommunication communication, IReceive receive)
        {
            sbyte value = 0;
            try
            {
                // Both sides send the same query, because the reply carries both values: the left
                // one at byte 3 and the right one at byte 4.
                if (leftChecked)
                {
                    SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(EvdebexCmd.GetVerticalAlign), out result);
                    // The byte is reinterpreted as signed, so 0xFD reads back as -3.
                    value = (sbyte)(result[3]);
                }
                else
                {
                    SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(EvdebexCmd.GetVerticalAlign), out result);
                    value = (sbyte)(result[4]);
                }
                return value;
            }
            catch { throw; }
        }

        public static sbyte GetHorizontalAlignment(bool leftChecked, ICommunication communication, IReceive receive)
        {
            sbyte value = 0;
            try
            {
                if (leftChecked)
                {
                    SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(EvdebexCmd.GetHorizontalAlign), out result);
                    value = (sbyte)(result[3]);
                }
                else
                {
                    SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(EvdebexCmd.GetHorizontalAlign), out result);
                    value = (sbyte)(result[4]);
                }
                return value;
            }
            catch { throw; }
        }

        /// <summary>
        /// Uses the SetHAlignValue command, so X is the horizontal offset; SetYAlignValue below
        /// does the same with SetVAlignValue.
        /// </summary>
        public static void SetXAlignValue(sbyte displayNum, sbyte value, ICommunication communication, IReceive receive)
        {
            // Signed values are stored as their two's-complement bytes, so -3 becomes 0xFD. The
            // payload is appended to the command before the checksum is applied.
            byte[] send = new byte[] { (byte)displayNum, (byte)value };
            SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.SetHAlignValue, send)), out result); 
            // Debug.Print is compiled only into DEBUG builds.
            Debug.Print(displayNum.ToString() + " X =" + value.ToString());
            
        }

        public static void SetYAlignValue(sbyte displayNum, sbyte value, ICommunication communication, IReceive receive)
        {
            byte[] send = new byte[] { (byte)displayNum, (byte)value };
            SendReceive.SendAndReceive(communication, receive, CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.SetVAlignValue, send)), out result); 
            Debug.Print(displayNum.ToString() + " Y=" + value.ToString());
            
        }
    }
}
