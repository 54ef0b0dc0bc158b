/*
 * Encodes frames for the RC2 sensor on top of the Commands base, reusing the EvdebexCmd arrays and
 * CheckSumOptix.CheckSum; DoNuc is the exception and takes its array from EYRC2. Reticle state and
 * palette are both queried with the same statusRequest frame. ReturnedReticleState and
 * ReturnPaletteValue then read separate bits of one byte of the reply, the byte before the last.
 * The palette and zoom setters map a small index onto fixed command arrays and return an empty
 * array for any index they do not know.
 */
using System;
using System.Collections.Generic;

namespace BidentifieR100.Protocols
{
    /// <summary>
    /// Internal, so only code in the same assembly can create it.
    /// </summary>
    internal class ERC2Comm:Commands
    {
        #region for example lib EYEPUMP RC2
        public override byte[] OptixPass()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the general status request rather than a dedicated reticle query;
        /// ReturnedReticleState then reads the reticle flag from bit 2 of the reply.
        /// </summary>
        public override byte[] GetReticleState()
        {
            byte[] state = CheckSumOptix.CheckSum(EvdebexCmd.statusRequest);
            return state;
        }

        public override byte[] TakeSnapshot()
        {
            throw new NotImplementedException();
        }

        public override byte[] UnlockBuffering()
        {
            throw new NotImplementedException();
        } 

        public override byte[] UnlockDirect()
        {
            throw new NotImplementedException();
        }
        #endregion

        #region methods for example lib RC2

        public override byte[] CloseSubWindow()
        {
            throw new NotImplementedException();
        }

        public override byte[] Contrast(double slide)
        {
            throw new NotImplementedException();
        }

        public override byte[] Brightness(double slide)
        {
            throw new NotImplementedException();
        }

        public override byte[] AutoBright()
        {
            throw new NotImplementedException();
        }

        public override byte[] ManualBright()
        {
            throw new NotImplementedException();
        }

        public override byte[] Disconnect()
        {
            throw new NotImplementedException();
        }

        public override byte[] DoNuc()
        {
            // The array comes from EYRC2 rather than EvdebexCmd, but it is still checksummed with
            // CheckSumOptix like the other frames here.
            byte[] nuc = CheckSumOptix.CheckSum(EYRC2.NUC); //Optix and RC2 NUC command equals
            return nuc;
        }

        public override byte[] extNuc()
        {
            throw new NotImplementedException();
        }

        public override List<byte[]> GetAutoNucTime()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the same statusRequest frame as GetReticleState; ReturnPaletteValue reads the
        /// palette from bit 1 of the same reply byte.
        /// </summary>
        public override byte[] GetCurrentPalette()
        {
            byte[] state = CheckSumOptix.CheckSum(EvdebexCmd.statusRequest);
            return state;
        }

        public override byte[] GetFFCType()
        {
            throw new NotImplementedException();
        }

        public override byte[] GetFirmwareVer()
        {
            throw new NotImplementedException();
        }

        public override byte[] GetPositionName(int position)
        {
            throw new NotImplementedException();
        }

        public override byte[] GetPositionStatus()
        {
            throw new NotImplementedException();
        }

        public override byte[] GetReticle()
        {
            throw new NotImplementedException();
        }

        public override byte[] GetShutterType()
        {
            throw new NotImplementedException();
        }

        public override byte ReturnedData(byte[] inputData)
        {
            throw new NotImplementedException();
        }

        public override int ReturnedReticleType(byte[] reticle)
        {
            throw new NotImplementedException();
        }

        public override int ReturnedShutterType(byte[] shutterType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads bit 2 of the byte before the last: 0x04 or 0x06 gives true, 0x02 or 0x00 gives
        /// false. The reply needs at least two bytes, otherwise the index is negative and the array
        /// access throws.
        /// </summary>
        public override bool ReturnedReticleState(byte[] reticleState)
        {
            bool retType = false;
            // The mask leaves only 0 or 1, so the switch always reaches one of its two cases.
            switch ((reticleState[reticleState.Length - 2] >> 2) & 1)
            {
                case 0:
                    retType = false;
                    break;
                case 1:
                    retType = true;
                    break;
            }
            return retType;
        }

        public override byte[] Palette(int comboItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Index 0 selects white hot and 1 selects black hot. The two ifs cannot both match, and
        /// any other index leaves the empty array, which is returned as is with no checksum.
        /// </summary>
        public override byte[] SetCurrentPalette(int comboItem)
        {
            byte[] palette = new byte[0];
            if (comboItem == 0)
            {
                palette = PaletteCommands(EvdebexCmd.setWhiteHot);
            }
            if (comboItem == 1)
            {
                palette = PaletteCommands(EvdebexCmd.setBlackHot);
            }
            return palette;
        }


        public override byte[] SetDataChanges()
        {
            throw new NotImplementedException();
        }

        

        public override byte[] SetReticleCenter(int position)
        {
            throw new NotImplementedException();
        }

        
        /// <summary>
        /// Reads bit 1 of the byte before the last: 0x02 or 0x06 gives 1, 0x04 gives 0. This lets
        /// it share one status reply with ReturnedReticleState, which looks at bit 2 of the same
        /// byte. It needs at least two bytes.
        /// </summary>
        public override byte ReturnPaletteValue(byte[] returnedArray)
        {
            byte paletteValue = 0x00;
            switch ((returnedArray[returnedArray.Length - 2] >> 1) & 1)
            {
                case 0:
                    paletteValue = 0;
                    break;
                case 1:
                    paletteValue = 1;
                    break;
            }
            return paletteValue;
        }



       

        /// <summary>
        /// The cast truncates toward zero: 1.9 gives 1 and builds setZoom2, and -0.5 gives 0 and
        /// builds setZoom1. Any other step skips all cases and returns the empty array
        /// unchecksummed.
        /// </summary>
        public override byte[] Zoom(double slide)
        {
            byte[] zoom = new byte[0];
            switch ((int)slide)
            {

                case 0:
                    zoom = CheckSumOptix.CheckSum(EvdebexCmd.setZoom1);
                    break;
                case 1:
                    zoom = CheckSumOptix.CheckSum(EvdebexCmd.setZoom2);
                    break;
                case 2:
                    zoom = CheckSumOptix.CheckSum(EvdebexCmd.setZoom3);
                    break;
            }
            return zoom;
        }

        #endregion

        #region not methods for example lib EYEPUMP RC2
        public override byte[] DownloadImage(byte[] addressImg, byte[] buffSizeImg)
        {
            throw new NotImplementedException();
        }

        public override byte[] EraseAllSnapshot()
        {
            throw new NotImplementedException();
        }

        

        public override byte[] GetAddressSizeSelectedSnapshot(byte numberOfSnapshot)
        {
            throw new NotImplementedException();
        }

       
        public override byte[] GetSnapshotNumberByteArea()
        {
            throw new NotImplementedException();
        }

     

        public override byte[] GetTotalSnapshotNumbers()
        {
            throw new NotImplementedException();
        }

 

        public override byte[] GetTypeofPosition(int position)
        {
            throw new NotImplementedException();
        }

       

        public override byte[] GetVideoStandard()
        {
            throw new NotImplementedException();
        }

        

        public override byte[] PlaybackSnapshot(byte snapshotNumber)
        {
            throw new NotImplementedException();
        }

       

        public override byte[] ReadSnapshotAddressSize()
        {
            throw new NotImplementedException();
        }

        
        public override byte[] ReturnLiveVideo()
        {
            throw new NotImplementedException();
        }

        public override List<byte[]> SetAutoNuc()
        {
            throw new NotImplementedException();
        }

        public override List<byte[]> SetExternalNuc()
        {
            throw new NotImplementedException();
        }
        public override List<byte[]> SetManualNuc()
        {
            throw new NotImplementedException();
        }

        public override List<byte[]> SetNucTimeInterval(int value)
        {
            throw new NotImplementedException();
        }

        public override byte[] SetPositionName(int position, string name)
        {
            throw new NotImplementedException();
        }

       

        public override byte[] SetReticlePosition(int position)
        {
            throw new NotImplementedException();
        }

       

        public override byte[] SetReticleType(int index)
        {
            throw new NotImplementedException();
        }

       

        public override byte[] SetVideoStandard(byte standard)
        {
            throw new NotImplementedException();
        }

        public override byte[] StatusRequest()
        {
            throw new NotImplementedException();
        }

        public override byte[] StretchMode(bool index)
        {
            throw new NotImplementedException();
        }

       

        #region private methods 
        /// <summary>
        /// используется для конструкции команд - наборов 
        /// </summary>
        /// <param name="argument"> агрумент - команда, байт-массив для полной конструкции команды </param>
        /// <returns></returns>
        private byte[] PaletteCommands(byte[] argument)
        {
            // Only wraps CheckSumOptix.CheckSum, so palette frames are built the same way as the
            // other checksummed commands in this class.
            byte[] palette = CheckSumOptix.CheckSum(argument);
            return palette;
        }
        #endregion

        #endregion
    }
}
