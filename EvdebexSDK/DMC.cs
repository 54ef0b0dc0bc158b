/*
 * Holds two fixed five-byte frames that differ only in their last byte.
 */
namespace SDK.CMD
{
    public static class DMC
    {
        public static byte[] dmcOn = new byte[] { 0xD6, 0x06, 0x65, 0x02, 0x01 };
        public static byte[] dmcOff = new byte[] { 0xD6, 0x06, 0x65, 0x02, 0x00 };
    }
}
