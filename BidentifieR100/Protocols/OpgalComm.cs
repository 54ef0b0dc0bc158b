/*
 * Encodes frames for the OPGAL sensor on top of the Commands base. Unlike ERC2Comm, it mixes three
 * kinds of frames: OpgalCmd arrays returned without a checksum, EvdebexCmd arrays checksummed by
 * CheckSumOptix, and one OpgalCmd array checksummed by CheckSumOpgal. NUC settings are returned as
 * frame lists that put the maintenance frame before the actual setting. Reading the NUC interval
 * puts the operational frame before maintenance. Replies are decoded from the byte before the
 * last: ReturnedData and ReturnedShutterType return it directly, and ReturnedReticleType maps it
 * to a small index.
 */
using System;
using System.Collections.Generic;

namespace BidentifieR100.Protocols
{
    /// <summary>
    /// Public, unlike ERC2Comm, so it can be created outside this assembly.
    /// </summary>
    public class OpgalComm : Commands
    {
        #region for all sensors

        public override byte[] OptixPass()
        {
            throw new NotImplementedException();
        }

        public override byte[] GetReticleState()
        {
            throw new NotImplementedException();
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
        #region for OPGAL App
        public override byte[] CloseSubWindow()
        {
            // Returns the operational array with no checksum applied here; GetAutoNucTime lists
            // the same frame first.
            byte[] closeSubWin = OpgalCmd.operational;
            return closeSubWin;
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
            // The OpgalCmd NUC array is returned without a checksum step, whereas ERC2Comm.DoNuc
            // checksums its own array.
            byte[] autoNuc = OpgalCmd.NUC;
            return autoNuc;
        }
        
        
        public override List<byte[]> SetExternalNuc()
        {
            // Maintenance comes first, then the auto NUC off frame built from EvdebexCmd with
            // CheckSumOptix. SetAutoNuc has the same shape but uses the On array.
            List<byte[]> setExternalNuc = new List<byte[]>()
            {
                OpgalCmd.maintenance,
                CheckSumOptix.CheckSum(EvdebexCmd.setAutoNUCOff)
            };
            return setExternalNuc;
        }

        public override List<byte[]> GetAutoNucTime()
        {
            // Three frames in this order: operational, maintenance, then the interval query. All
            // three are taken unchanged from OpgalCmd.
            List <byte[]> getAutoNuc = new List<byte[]>()
            {
                OpgalCmd.operational,
                OpgalCmd.maintenance,
                OpgalCmd.getNucTimeInterval
            };
            return getAutoNuc;
        }

        public override List<byte[]> SetAutoNuc()
        {
            // Same shape as SetExternalNuc, with setAutoNUCOn as the second, checksummed frame.
            List<byte[]> setAutoNuc = new List<byte[]>()
            {
                OpgalCmd.maintenance,
                CheckSumOptix.CheckSum(EvdebexCmd.setAutoNUCOn)
            };
            return setAutoNuc;
        }

        public override List<byte[]> SetNucTimeInterval(int value)
        {
            // Convert.ToByte turns value into one byte and throws OverflowException outside 0 to
            // 255. For 30, the byte 0x1E is joined to setNucTimeInterval, and the result is
            // checksummed with CheckSumOptix.
            List <byte[]> nucTime = new List<byte[]>()
            {
                OpgalCmd.maintenance,
                CheckSumOptix.CheckSum(ConcatTool.Concat(OpgalCmd.setNucTimeInterval, Convert.ToByte(value))),
                
            };
            return nucTime;
        }

        public override byte[] GetCurrentPalette()
        {
            throw new NotImplementedException();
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
            // Returns the EvdebexCmd array itself with no checksum; ReturnedShutterType decodes
            // the device's answer.
            byte[] shutterStatus = EvdebexCmd.getShutterType;
            return shutterStatus;
        }

        public override byte ReturnedData(byte[] inputData)
        {
            //если пришел пустой массив байтов, вернем 0 // 
            byte retInt = 0;
            if (inputData.Length != 0)
            {
               // A one-byte array makes this index -1, so the access throws; the empty check only
               // covers zero length.
               retInt = inputData[inputData.Length - 2];
            }
            return retInt;
        }

        /// <summary>
        /// Maps the byte before the last: 0x00 to 0x03 become 0 to 3, and 0xFF becomes 4. Any other
        /// byte, and an empty array, give -1. For example, a reply whose byte before the last is
        /// 0x02 yields 2.
        /// </summary>
        public override int ReturnedReticleType(byte[] reticle)
        {
            int retType = -1;
            if (reticle.Length != 0)
            {
                byte comm = reticle[reticle.Length - 2];
                switch (comm)
                {

                    case 0x00:
                        retType = 0;
                        break;
                    case 0x01:
                        retType = 1;
                        break;
                    case 0x02:
                        retType = 2;
                        break;
                    case 0x03:
                        retType = 3;
                        break;
                    default:
                        // Reached for bytes 0x04 to 0xFF; only 0xFF changes retType, and the rest
                        // keep -1.
                        if (comm == 0xFF)
                            retType = 4;
                        break;
                    
                }
            }
            return retType;

           
        }

        public override int ReturnedShutterType(byte[] shutterType)
        {
            // Returns the byte before the last as an int from 0 to 255. There is no empty check
            // here, so the reply needs at least two bytes.
            int ffcMode = shutterType[shutterType.Length - 2];
            return ffcMode;
        }

        public override bool ReturnedReticleState(byte[] reticleState)
        {
            throw new NotImplementedException();
        }

        public override byte[] Palette(int comboItem)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same mapping as ERC2Comm: 0 selects white hot, 1 black hot, and any other index returns
        /// the empty array with no checksum.
        /// </summary>
        public override byte[] SetCurrentPalette(int comboItem)
        {
            byte[] palette = new byte[0];
            switch (comboItem)
            {
                case 0:
                    palette = CheckSumOptix.CheckSum(EvdebexCmd.setWhiteHot);
                    break;
                case 1:
                    palette = CheckSumOptix.CheckSum(EvdebexCmd.setBlackHot);
                    break;
            }
            return palette;
        }
        public override byte ReturnPaletteValue(byte[] returnedArray)
        {
            throw new NotImplementedException();
        }

        public override byte[] SetDataChanges()
        {
            throw new NotImplementedException();
        }

      

        public override byte[] SetReticleCenter(int position)
        {
            // Convert.ToByte throws OverflowException for positions outside 0 to 255. Position 3
            // appends 0x03 after setReticleCenter, and then the whole frame is checksummed.
            byte[] reticlePosition = new byte[] { Convert.ToByte(position) };
            return CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.setReticleCenter, reticlePosition));

        }

        /// <summary>
        /// Unlike ERC2Comm, the checksum is applied once after the switch. A step other than 0, 1
        /// or 2 therefore passes the empty array to CheckSumOptix instead of returning it directly.
        /// For example, 2.7 truncates to 2 and selects setZoom3.
        /// </summary>
        public override byte[] Zoom(double slide)
        {
            byte[] zoom = new byte[0];
            switch ((int)slide)
            {

                case 0:
                    zoom = EvdebexCmd.setZoom1;
                    break;
                case 1:
                    zoom = EvdebexCmd.setZoom2;
                    break;
                case 2:
                    zoom = EvdebexCmd.setZoom3;
                    break;
            }
            return CheckSumOptix.CheckSum(zoom);
        }

        #region for MSCamera

        public override byte[] DownloadImage(byte[] addressImg, byte[] buffSizeImg)
        {
            throw new NotImplementedException();
        }

        public override byte[] extNuc()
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
            
            // The only member in this class that uses CheckSumOpgal rather than CheckSumOptix,
            // here applied to an OpgalCmd array.
            byte[] numberOfSnapshot = CheckSumOpgal.CheckSum(OpgalCmd.getNumberOfSnaps);
            return numberOfSnapshot;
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
        

        public override byte[] EraseAllSnapshot()
        {
            throw new NotImplementedException();
        }

        public override List<byte[]> SetManualNuc()
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
