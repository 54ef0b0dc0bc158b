/*
 * Plain holder pairing a network name with its signal text.
 */
namespace BidentifieR100
{
    internal class WifiA
    {
        public string Name { get; set; }
        public string Signal { get; set; }
    }
}
