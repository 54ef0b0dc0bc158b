/*
 * Defines the command set shared by the sensor protocol classes. Each member builds an outgoing
 * byte frame, builds a list of frames for a multi-step operation, or decodes a reply array into a
 * value. Three frames are built here once, so every subclass sends them the same way: the device
 * ID check and reticle on and off. Each of these runs a fixed EvdebexCmd array through
 * CheckSumOptix.CheckSum. All other members are abstract, and each device class decides its own
 * encoding.
 */
using System.Collections.Generic;

namespace BidentifieR100.Protocols
{
    /// <summary>
    /// ERC2Comm and OpgalComm derive from this class and supply the per-device encoding for every
    /// abstract member.
    /// </summary>
    public abstract class Commands
    {
        #region for All sensors
        public abstract byte[] OptixPass();

        /// <summary>
        /// Not virtual, so the device-type query frame is identical for every subclass.
        /// </summary>
        public byte[] CheckDeviceID()
        {
            byte[] checkDeviceID = CheckSumOptix.CheckSum(EvdebexCmd.checkDeviceType);
            return checkDeviceID;
        }

        public abstract byte[] GetReticleState();
        
        /// <summary>
        /// ReticleOff and ReticleOn differ only in which EvdebexCmd array they pass to the
        /// checksum.
        /// </summary>
        public byte[] ReticleOff()
        {
            byte[] reticle = CheckSumOptix.CheckSum(EvdebexCmd.setReticleOff);
            return reticle;
        }

        public byte[] ReticleOn()
        {
            byte[] reticle = CheckSumOptix.CheckSum(EvdebexCmd.setReticleOn);
            return reticle;
        }

        public abstract byte[] TakeSnapshot();

        public abstract byte[] UnlockBuffering();
        public abstract byte[] UnlockDirect();
        
        #endregion
        #region for MSCamera and OPGAL



        public abstract byte[] AutoBright();

        /// <summary>
        /// slide is a raw control value, and each implementation decides how to map it onto a
        /// command.
        /// </summary>
        public abstract byte[] Brightness(double slide);

        public abstract byte[] CloseSubWindow();

        public abstract byte[] Contrast(double slide);

        public abstract byte[] Disconnect();

        public abstract byte[] DoNuc();

        public abstract byte[] DownloadImage(byte[] addressImg, byte[] buffSizeImg);

        public abstract byte[] EraseAllSnapshot();

        public abstract byte[] extNuc();

        public abstract byte[] GetAddressSizeSelectedSnapshot(byte numberOfSnapshot);

        /// <summary>
        /// Members returning List&lt;byte[]&gt; give several frames for one operation, in the order
        /// the implementation lists them; in OpgalComm, a maintenance frame leads the list.
        /// </summary>
        public abstract List<byte[]> GetAutoNucTime();

        public abstract byte[] GetCurrentPalette();

        public abstract byte[] GetFFCType();

        public abstract byte[] GetFirmwareVer();

        public abstract byte[] GetPositionName(int position);

        public abstract byte[] GetPositionStatus();

        public abstract byte[] GetReticle();

        public abstract byte[] GetShutterType();

        public abstract byte[] GetSnapshotNumberByteArea();

        public abstract byte[] GetTotalSnapshotNumbers();

        public abstract byte[] GetTypeofPosition(int position);

        public abstract byte[] GetVideoStandard();

        public abstract byte[] ManualBright();

        public abstract byte[] Palette(int comboItem);

        public abstract byte[] PlaybackSnapshot(byte snapshotNumber);

        public abstract byte[] ReadSnapshotAddressSize();
        public abstract List<byte[]> SetManualNuc();

        /// <summary>
        /// The Returned* members and ReturnPaletteValue work in the other direction: they take a
        /// reply array and pull one value out of it. In the implementations shown, that value comes
        /// from the byte before the last.
        /// </summary>
        public abstract byte ReturnedData(byte[] inputData);

        public abstract int ReturnedReticleType(byte[] reticle);

        public abstract int ReturnedShutterType(byte[] shutterType);
        public abstract bool ReturnedReticleState(byte[] reticleState);
        public abstract byte[] ReturnLiveVideo();

        public abstract byte ReturnPaletteValue(byte[] returnedArray);

        public abstract List<byte[]> SetAutoNuc();

        public abstract byte[] SetCurrentPalette(int comboItem);

        public abstract byte[] SetDataChanges();

        public abstract List<byte[]> SetExternalNuc();
        

        public abstract List<byte[]> SetNucTimeInterval(int value);

        public abstract byte[] SetPositionName(int position, string name);

        public abstract byte[] SetReticleCenter(int position);

        public abstract byte[] SetReticlePosition(int position);

        public abstract byte[] SetReticleType(int index);

        public abstract byte[] SetVideoStandard(byte standard);

        public abstract byte[] StatusRequest();

        public abstract byte[] StretchMode(bool index);

       

        /// <summary>
        /// Implementations cast slide to int, so fractional values fall to the lower step.
        /// </summary>
        public abstract byte[] Zoom(double slide);


        #endregion
    }
}
