using System;
using System.Collections.Generic;
using System.Linq;

namespace BidentifieR100.Protocols
{
    /// <summary>
    /// This class implements the interface about the flir device 
    /// specification according to fir patern by compare it with evdebex comms.
    /// </summary>
    public class FlirComm : Commands
    {
        /// <summary>
        /// Constructor of Flir comminication object to feed the executable
        /// commands.
        /// </summary>
        public FlirComm()
        {
        }
       
        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in tihs protocol.
        /// </summary>
        /// <returns></returns>
        public override byte[] AutoBright()
        {
            //Not implemented.
            byte[] noData = new byte[] { 0x01 };
            // Placeholder for a command with no counterpart here. It returns one 0x01 byte rather
            // than throwing, unlike the OpgalComm placeholders.
            return noData;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public override byte[] Brightness(double slide)
        {
            //Not implemented.
            byte[] noData = new byte[] { 0x01 };
            return noData;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to leave a sub-window, back to operational.
        /// </summary>
        /// <returns></returns>
        public override byte[] CloseSubWindow()
        {
            // The EvdebexCmd frame is completed by CheckSumOptix.CheckSum, and its result is
            // returned unchanged with no further framing.
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.enterOperat);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public override byte[] Contrast(double slide)
        {
            //Not implemented.
            byte[] noData = new byte[] { 0x01 };
            return noData;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to disconnect the camera.
        /// </summary>
        /// <returns></returns>
        public override byte[] Disconnect()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.disconnect);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to do NUC.
        /// </summary>
        /// <returns></returns>
        public override byte[] DoNuc()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.doNuc);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command Set to dowload snapshot data.
        /// </summary>
        /// <param name="addressImg">Address of Image data.</param>
        /// <param name="buffSizeImg"></param>
        /// <returns></returns>
        public override byte[] DownloadImage(byte[] addressImg, byte[] buffSizeImg)
        {
            // Calculate Check Sums
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.READ_MEMORY, FlirCmd.byteCount6), ConcatTool.Concat(FlirCmd.READ_MEMORY, FlirCmd.byteCount6).Length);
            // This frame carries two checksums. The one above covers only READ_MEMORY plus
            // byteCount6, and this one covers only addressImg followed by buffSizeImg. Each must
            // be computed over exactly the bytes, in the order they are placed in the frame below.
            // byteCount6 is sent whatever the actual lengths of the two arguments are.
            byte[] checkSum2 = CheckSumFlir.CheckSum(ConcatTool.Concat(addressImg, buffSizeImg), ConcatTool.Concat(addressImg, buffSizeImg).Length);

            // Build command block
            byte[] returnCmd = ConcatTool.Concat(FlirCmd.READ_MEMORY, FlirCmd.byteCount6, checkSum1,
                addressImg, buffSizeImg,
                checkSum2);
            return returnCmd;
        }

        public override byte[] EraseAllSnapshot()
        {
            // Returned without passing through CheckSumOptix.CheckSum, unlike most EvdebexCmd
            // commands in this class.
            byte[] returnCmd = EvdebexCmd.EraseAllSnapshot;
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set camera external NUC.
        /// </summary>
        /// <returns></returns>
        public override byte[] extNuc()
        {
            // Builds the same frame as SetExternalNuc, but returns it as a single array rather
            // than a list.
            byte[] returnCmd = CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.NucType, EvdebexCmd.SetExternalNuc));
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to get the addres and size of desired snapshot.
        /// </summary>
        /// <param name="numberOfSnapshot"></param>
        /// <returns></returns>
        public override byte[] GetAddressSizeSelectedSnapshot(byte numberOfSnapshot)
        {
            // The header checksum covers GET_NUC_ADDRESS plus byteCount4 only.
            // GetSnapshotNumberByteArea and ReadSnapshotAddressSize use the same header and
            // checksum.
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4), ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4).Length);
            // Four data bytes, matching byteCount4. The snapshot number sits at index 1 and the
            // other three bytes are fixed. Because the parameter is a byte, every value 0-255 fits
            // without a range check.
            byte[] data = new byte[] { 0x00, numberOfSnapshot, 0x00, 0x13 };
            byte[] checkSum2 = CheckSumFlir.CheckSum(data, data.Length);

            // Frame order is command code, byte count, header checksum, data, then data checksum.
            // The same layout is used by every FlirCmd-based command here.
            byte[] returnCmd = ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4, checkSum1, data, checkSum2);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override List<byte[]> GetAutoNucTime()
        {
            // Wrapped in a one-element list because the base signature returns a list. OpgalComm
            // returns several frames for this call.
            List<byte[]> returnCmd = new List<byte[]>() { CheckSumOptix.CheckSum(EvdebexCmd.GetNucInterval) };
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get current color Palette
        /// </summary>
        /// <returns></returns>
        public override byte[] GetCurrentPalette()
        {
            // The Palette prefix is followed by the query code, and the checksum covers both.
            byte[] queryPaletteType = ConcatTool.Concat(EvdebexCmd.Palette, EvdebexCmd.GetCurrentPalette);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryPaletteType);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override byte[] GetFFCType()
        {
            byte[] queryNucType = ConcatTool.Concat(EvdebexCmd.NucType, EvdebexCmd.GetNucType);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryNucType);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override byte[] GetFirmwareVer()
        {
            // Returned as stored, without a CheckSumOptix.CheckSum pass.
            byte[] returnCmd = EvdebexCmd.FirmwareVer;
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get position name
        /// </summary>
        /// <param name="position">position which comand will be applyed on.</param>
        /// <returns></returns>
        public override byte[] GetPositionName(int position)
        {
            // Convert.ToByte throws OverflowException for a position outside 0-255.
            byte[] data = new byte[] { Convert.ToByte(position) };
            byte[] queryResult = ConcatTool.Concat(EvdebexCmd.GetPositionName, data);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryResult);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get position status
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPositionStatus()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.GetPositionStatus);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get reticle status(on/off)
        /// </summary>
        /// <returns></returns>
        public override byte[] GetReticle()
        {
            byte[] queryCommand = ConcatTool.Concat(EvdebexCmd.ReticleType, EvdebexCmd.GetReticle);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryCommand);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get reticle state
        /// </summary>
        /// <returns></returns>
        public override byte[] GetReticleState()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.GetReticleState);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get the shutter type.
        /// </summary>
        /// <returns></returns>
        public override byte[] GetShutterType()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.getShutterType);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to get the data byte area of selected snapshot.
        /// </summary>
        /// <returns></returns>
        public override byte[] GetSnapshotNumberByteArea()
        {
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4), ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4).Length);
            byte[] checkSum2 = CheckSumFlir.CheckSum(FlirCmd.GetSnapshotNumberByteArea, FlirCmd.GetSnapshotNumberByteArea.Length);

            byte[] returnCmd = ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4, checkSum1,
                FlirCmd.GetSnapshotNumberByteArea, checkSum2);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override byte[] GetTotalSnapshotNumbers()
        {
            //Not implemented.
            byte[] noData = new byte[] { 0x01 };
            // Same single 0x01 byte placeholder as AutoBright.
            return noData;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command get position type by number.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override byte[] GetTypeofPosition(int input)
        {
            // Convert.ToByte throws OverflowException for an input outside 0-255.
            byte[] data = new byte[] { Convert.ToByte(input) };
            byte[] queryResult = ConcatTool.Concat(EvdebexCmd.GetTypeofPosition, data);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryResult);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to get "NTSC/PAL"
        /// </summary>
        /// <returns></returns>
        public override byte[] GetVideoStandard()
        {
            byte[] header = ConcatTool.Concat(FlirCmd.VIDEO_STANDARD, FlirCmd.byteCount0);
            byte[] checkSum = CheckSumFlir.CheckSum(header, header.Length);
            // With byteCount0 there are no data bytes, so the frame ends at the header checksum
            // and has no data checksum.
            byte[] returnCmd = ConcatTool.Concat(header, checkSum);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Not equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override byte[] ManualBright()
        {
            //Not implemented.
            byte[] noData = new byte[] { 0x01 };
            return noData;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set camera color pallete type.
        /// </summary>
        /// <param name="comboItem"></param>
        /// <returns></returns>
        public override byte[] Palette(int comboItem)
        {
            byte[] returnCmdBytes = new byte[0];
            // Indices 0-4 select a palette. Any other value leaves the empty array, so the caller
            // receives a zero-length command. The checks are separate ifs, but at most one can
            // match.
            if (comboItem == 0)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetWhiteHotP);
            }
            if (comboItem == 1)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetBlackHotP);
            }
            if (comboItem == 2)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetRainP);
            }
            if (comboItem == 3)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetRainbowP);
            }
            if (comboItem == 4)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.Isotherm);
            }
            return returnCmdBytes;
        }

        /// <summary>
        /// Shared by Palette and SetCurrentPalette. It prefixes the selector with
        /// EvdebexCmd.Palette and runs the joined bytes through CheckSumOptix.CheckSum.
        /// </summary>
        private byte[] PaletteCommands(byte[] argument)
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.Palette, argument));
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to apply snapshot number to the camera.
        /// </summary>
        /// <returns></returns>
        public override byte[] PlaybackSnapshot(byte snapshotNumber)
        {
            // The snapshot number goes in the second data byte. Together with arry45 the data is
            // four bytes, which matches byteCount4.
            byte[] arry23andSnapShotNumber = new byte[] { 0x17, snapshotNumber };
            byte[] arry45 = new byte[] { 0x00, 0x01 };

            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4), ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4).Length);
            // The data checksum covers all four data bytes in the order they appear in the frame.
            byte[] checkSum2 = CheckSumFlir.CheckSum(ConcatTool.Concat(arry23andSnapShotNumber, arry45), ConcatTool.Concat(arry23andSnapShotNumber, arry45).Length);

            byte[] returnCmd = ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4, checkSum1,
                arry23andSnapShotNumber, arry45, checkSum2);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to read the addres of stored snapshot.
        /// </summary>
        /// <returns></returns>
        public override byte[] ReadSnapshotAddressSize()
        {
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4), ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4).Length);
            byte[] checkSum = CheckSumFlir.CheckSum(FlirCmd.ReadSnapshotLocationMemory, FlirCmd.ReadSnapshotLocationMemory.Length);

            byte[] returnCmd = ConcatTool.Concat(FlirCmd.GET_NUC_ADDRESS, FlirCmd.byteCount4, checkSum1,
                FlirCmd.ReadSnapshotLocationMemory, checkSum);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Parser method to extract the data byte of a reply.
        /// </summary>
        /// <returns></returns>
        public override byte ReturnedData(byte[] inputData)
        {
            // The byte at index 3 of the reply is taken as the data byte. A reply shorter than
            // four bytes throws IndexOutOfRangeException.
            byte returnedData = inputData[3];
            return returnedData;
        }

        public override bool ReturnedReticleState(byte[] reticleState)
        {
            bool readResult = false;
            // Only 0x01 yields true. A 0x00 byte and any other value both leave the default false.
            switch (reticleState[3])
            {
                case 0x00:
                    readResult = false;
                    break;
                case 0x01:
                    readResult = true;
                    break;
            }
            return readResult;
        }

        /// <inheritdoc />
        /// <summary>
        /// Parser method to extract information from gotten reticle type command.
        /// </summary>
        /// <param name="reticle"></param>
        /// <returns></returns>
        public override int ReturnedReticleType(byte[] reticle)
        {
            // The reply value is shifted down by one, so a 1 byte gives type 0 and a 0 byte gives
            // -1.
            int reticleType = reticle[3] - 1;
            return reticleType;
        }

        /// <inheritdoc />
        /// <summary>
        /// Parser method to extract information from gotten shutter type command.
        /// </summary>
        /// <returns></returns>
        public override int ReturnedShutterType(byte[] shutterType)
        {
            // Reads index 3 like ReturnedData, so the reply must be at least four bytes long.
            int ffcMode = shutterType[3];
            return ffcMode;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to "Take a Snapshot" and read it right back.
        /// </summary>
        /// <returns></returns>
        public override byte[] ReturnLiveVideo()
        {
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4), ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4).Length);
            // Same TRANSFER_FRAME layout as PlaybackSnapshot, with the snapshot number and
            // trailing bytes set to zero.
            byte[] data = new byte[] { 0x17, 0x00, 0x00, 0x00 };
            byte[] checkSumData = CheckSumFlir.CheckSum(data, data.Length);

            byte[] returnCmd = ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount4, checkSum1,
                data, checkSumData);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Parser method to extract information from pallete.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public override byte ReturnPaletteValue(byte[] result)
        {
            // Inforamtıon source bıte
            // one byte before last of the full answer Q :N+2
            byte returnCmd = result[result.Length - 2];
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set camera auto NUC.
        /// </summary>
        /// <returns></returns>
        public override List<byte[]> SetAutoNuc()
        {
            // One-element list to satisfy the list-returning signature.
            List<byte[]> returnCmd = new List<byte[]>() { CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.NucType, EvdebexCmd.SetAutoNuc)) };
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// command to set pallet info.
        /// </summary>
        /// <param name="comboItem">Selected pallette from service form.</param>
        /// <returns></returns>
        public override byte[] SetCurrentPalette(int comboItem)
        {
            // Same index-to-palette mapping as Palette. Indices outside 0-4 return an empty array.
            byte[] returnCmdBytes = new byte[0];
            if (comboItem == 0)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetWhiteHotP);
            }
            if (comboItem == 1)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetBlackHotP);
            }
            if (comboItem == 2)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetRainP);
            }
            if (comboItem == 3)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.SetRainbowP);
            }
            if (comboItem == 4)
            {
                returnCmdBytes = PaletteCommands(EvdebexCmd.Isotherm);
            }
            return returnCmdBytes;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to load snapshot data.
        /// </summary>
        /// <returns></returns>
        public override byte[] SetDataChanges()
        {
            // Returned as stored, with no header or checksum added here.
            byte[] returnCmd = FlirCmd.SET_DEFAULTS;
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// No equivalent of this cmd found in flir.
        /// </summary>
        /// <returns></returns>
        public override List<byte[]> SetExternalNuc()
        {
            List<byte[]> returnCmd = new List<byte[]>() { CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.NucType, EvdebexCmd.SetExternalNuc)) };
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set camera manual NUC.
        /// </summary>
        /// <returns></returns>
        public override List<byte[]> SetManualNuc()
        {
            List<byte[]> returnCmd = new List<byte[]>() { CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.NucType, EvdebexCmd.SetManualNuc)) };
            return returnCmd;
        }

        public override List<byte[]> SetNucTimeInterval(int value)
        {
            List<byte[]> returnCmd = new List<byte[]>();
            // The interval is sent as a single byte. Convert.ToByte throws OverflowException for a
            // value outside 0-255.
            byte[] data = new byte[] { Convert.ToByte(value) };
            returnCmd.Add(CheckSumOptix.CheckSum(ConcatTool.Concat(EvdebexCmd.SetNucInterval, data)));
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command that pairs selected position record in camera memory with a name.
        /// </summary>
        /// <param name="position">position number to be changed</param>
        /// <param name="name">name to be writen a position in asci etc.</param>
        /// <returns></returns>
        public override byte[] SetPositionName(int position, string name)
        {
            // name must not be null; ToCharArray on a null reference throws
            // NullReferenceException.
            char[] chCharacter = name.ToCharArray();
            List<byte> newName = new List<byte>();

            foreach (char ch in chCharacter)
            {
                // Each char is cast to its low 8 bits, so ASCII passes unchanged ('A' becomes
                // 0x41) but characters above U+00FF lose their high byte.
                newName.Add((byte)ch);
            }

            byte[] nameBytes = newName.ToArray();
            byte header = 0xE6;
            // The length field is five plus the name length, so "CAM1" gives 9. Convert.ToByte
            // below throws OverflowException for names longer than 250 characters; an empty name
            // gives 5 with no name bytes.
            int lenOfMessage = 0x05 + nameBytes.Length;
            byte command = 0x37;
            byte positionByte = Convert.ToByte(position);
            byte[] headerBytes = new byte[] { header, Convert.ToByte(lenOfMessage), command, positionByte };

            // The checksum covers the four header bytes followed by the name bytes, in that order.
            byte[] returnCmd = CheckSumOptix.CheckSum(ConcatTool.Concat(headerBytes, nameBytes));
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set reticle position.
        /// Reticle center set to a value.
        /// </summary>
        /// <param name="position">center will be set to this value</param>
        /// <returns></returns>
        public override byte[] SetReticleCenter(int position)
        {
            // Convert.ToByte throws OverflowException for a position outside 0-255.
            byte[] data = new byte[] { Convert.ToByte(position) };
            byte[] positionCommand = ConcatTool.Concat(
                EvdebexCmd.setReticleCenter, data);
            byte[] returnCmd = CheckSumOptix.CheckSum(positionCommand);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set position status(on/off)
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override byte[] SetReticlePosition(int position)
        {
            // The position is appended as one byte. Convert.ToByte throws OverflowException
            // outside 0-255.
            byte[] getOnOffCommand = ConcatTool.Concat(EvdebexCmd.SetPositionStatus, Convert.ToByte(position));
            byte[] returnCmd = CheckSumOptix.CheckSum(getOnOffCommand);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set reticle type by index number
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override byte[] SetReticleType(int index)
        {
            // Convert.ToByte throws OverflowException for an index outside 0-255.
            byte[] data = new byte[] { Convert.ToByte(index) };
            byte[] queryCommand = ConcatTool.Concat(EvdebexCmd.ReticleType, data);
            byte[] returnCmd = CheckSumOptix.CheckSum(queryCommand);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set the video standard parameter on camera..
        /// </summary>
        /// <param name="standard"></param>
        /// <returns></returns>
        public override byte[] SetVideoStandard(byte standard)
        {
            // The standard value travels in the low byte of a two-byte field whose high byte is
            // zero, matching byteCount2.
            byte[] data = new byte[] { 0x00, standard };// standard
            byte[] header = ConcatTool.Concat(FlirCmd.VIDEO_STANDARD, FlirCmd.byteCount2);
            byte[] checkSum1 = CheckSumFlir.CheckSum(header, header.Length);
            byte[] checkSum2 = CheckSumFlir.CheckSum(data, data.Length);
            byte[] returnCmd = ConcatTool.Concat(header, checkSum1,
                data, checkSum2);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Status request to device, and data parse.
        /// </summary>
        /// <returns></returns>
        public override byte[] StatusRequest()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.statusRequest);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Stretch mode for color palette improving.
        /// </summary>
        /// <returns></returns>
        ///
        public override byte[] StretchMode(bool index)
        {
            byte[] returnCmdBytes = new byte[0];

            // Both branches send the same STRETCH_MODE header with byteCount2. Only the data bytes
            // and their checksum differ.
            if (index)
            {
                byte[] header = ConcatTool.Concat(FlirCmd.STRETCH_MODE, FlirCmd.byteCount2);
                byte[] checkSum1 = CheckSumFlir.CheckSum(header, header.Length);
                byte[] checkSum2 = CheckSumFlir.CheckSum(FlirCmd.STRETCH_ON, FlirCmd.STRETCH_ON.Length);

                returnCmdBytes = ConcatTool.Concat(header, checkSum1,
                    FlirCmd.STRETCH_ON, checkSum2);
            }
            else
            {
                byte[] header = ConcatTool.Concat(FlirCmd.STRETCH_MODE, FlirCmd.byteCount2);
                byte[] checkSum1 = CheckSumFlir.CheckSum(header, header.Length);
               
                byte[] checkSum2 = CheckSumFlir.CheckSum(FlirCmd.STRETCH_OFF, FlirCmd.STRETCH_ON.Length);

                returnCmdBytes = ConcatTool.Concat(header, checkSum1,
                    FlirCmd.STRETCH_OFF, checkSum2);
            }
            return returnCmdBytes;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command to "Take a Snapshot".
        /// </summary>
        /// <returns></returns>
        public override byte[] TakeSnapshot()
        {
            // This command sends byteCount2, while the other TRANSFER_FRAME commands send
            // byteCount4, so its header checksum differs from theirs.
            byte[] checkSum1 = CheckSumFlir.CheckSum(ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount2), ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount2).Length);
            byte[] checkSum2 = CheckSumFlir.CheckSum(FlirCmd.TAKE_SNAPSHOT, FlirCmd.TAKE_SNAPSHOT.Length);

            byte[] returnCmd = ConcatTool.Concat(FlirCmd.TRANSFER_FRAME, FlirCmd.byteCount2, checkSum1,
                FlirCmd.TAKE_SNAPSHOT, checkSum2);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// Command to set(1x,2x,4x) camera zoom parameter..
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public override byte[] Zoom(double slide)
        {
            byte[] returnCmd = new byte[] { };
            // The cast truncates toward zero, so a slider value of 1.7 selects case 1. Values
            // outside 0-2 return the empty array.
            int index = (int)slide;
            switch (index)
            {
                case 0:
                    returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.setZoom1);
                    break;

                case 1:
                    returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.setZoom2);
                    break;

                case 2:
                    returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.setZoom3);
                    break;
            }
            return returnCmd;
        }

        private byte[] ZoomStatus(string bits)
        {
            byte[] returnCmd = new byte[] { 0x01 };
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command is buffer lock exit command.
        /// </summary>
        /// <returns></returns>
        public override byte[] UnlockBuffering()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.UnlockDeviceBuffer);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        /// This command unlocks the device for direct user comminication.
        /// </summary>
        /// <returns></returns>
        public override byte[] UnlockDirect()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.UnlockDeviceDirect);
            return returnCmd;
        }

        /// <inheritdoc />
        /// <summary>
        ///  This command is the device verfication guard, it unlocks the device,
        ///  other wise device wont talk to the system.
        /// </summary>
        /// <returns></returns>
        public override byte[] OptixPass()
        {
            byte[] returnCmd = CheckSumOptix.CheckSum(EvdebexCmd.EvdebexPassword);
            return returnCmd;
        }
    }
}
