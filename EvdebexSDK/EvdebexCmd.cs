/// <summary>
/// Holds device command frames as static byte arrays and shell command lines as static strings; the
/// class sends, checks and copies none of them itself. Most frames start with 0xE6, but some are
/// complete requests while others are three-byte prefixes or single bytes that pair with them. Many
/// SSH_ strings spell one of these frames as hex text after a script path, so changing a frame's
/// bytes leaves the matching string as it was. The constructor does nothing and every field is
/// static, so all users share one set of values.
/// </summary>
public class EvdebexCmd
{
    public EvdebexCmd()
    {
    }
    /// <summary>
    /// Every array here is public, static and not readonly, so writing to an element or reassigning
    /// the field changes it for all later users; copy an array before appending bytes to it. Its
    /// first three bytes match disconnect, which goes on with 0x01 0x00.
    /// </summary>
    public static byte[] statusRequest = new byte[] { 0xE6, 0x05, 0x02, 0x00 };
    public static byte[] setReticleOn = new byte[] { 0xE6, 0x05, 0x03, 0x00 };
    public static byte[] setReticleOff = new byte[] { 0xE6, 0x05, 0x04, 0x00 };
    /// <summary>
    /// Only three bytes, one fewer than the four-byte requests around it.
    /// </summary>
    public static byte[] setReticleCenter = new byte[] { 0xE6, 0x05, 0x05 };
    public static byte[] setAutoNUCOn = new byte[] { 0xE6, 0x05, 0x06, 0x00 };
    public static byte[] setAutoNUCOff = new byte[] { 0xE6, 0x05, 0x07, 0x00 };
    public static byte[] setZoom1 = new byte[] { 0xE6, 0x05, 0x08, 0x00 };
    public static byte[] setZoom2 = new byte[] { 0xE6, 0x05, 0x09, 0x00 };
    public static byte[] setZoom3 = new byte[] { 0xE6, 0x05, 0x0a, 0x00 };
    public static byte[] setWhiteHot = new byte[] { 0xE6, 0x05, 0x0c, 0x00 };
    public static byte[] setBlackHot = new byte[] { 0xE6, 0x05, 0x0d, 0x00 };
    public static byte[] doNuc = new byte[] { 0xE6, 0x05, 0x0e, 0x00 };
    public static byte[] getFirmwareVersion = new byte[] { 0xE6, 0x05, 0x12, 0x00 };
    public static byte[] getVoltage = new byte[] { 0xE6, 0x05, 0x13, 0x00 };
    public static byte[] GetDeviceIDCmd = new byte[] { 0xE6, 0x05, 0x14, 0x00 };
    /// <summary>
    /// Three bytes, with 0x0f as its second byte where most frames here use 0x05.
    /// </summary>
    public static byte[] setReticleBoresight = new byte[] { 0xE6, 0x0f, 0x15 };
    public static byte[] getReticleName = new byte[] { 0xE6, 0x05, 0x16 };
    public static byte[] getActiveBoresight = new byte[] { 0xE6, 0x05, 0x17, 0x00 };
    public static byte[] enterMaint = new byte[] { 0xE6, 0x05, 0x19, 0x00 };
    public static byte[] setEngineNumber = new byte[] { 0xE6, 0x10, 0x1a, 0x00 };
    public static byte[] getEngineNumber = new byte[] { 0xE6, 0x05, 0x1b, 0x00 };
    public static byte[] closeComCmd = new byte[] { 0xE6, 0x05, 0x1c, 0x00 };
    public static byte[] ReticleType = new byte[] { 0xE6, 0x05, 0x1d };
    public static byte[] checkDeviceType = new byte[] { 0xE6, 0x05, 0x1e, 0x00 };
    public static byte[] getShutterType = new byte[] { 0xE6, 0x05, 0x1f, 0x00 };
    /// <summary>
    /// The acc*Pos and accGet frames already hold a fifth byte, and that byte is different in each
    /// of them.
    /// </summary>
    public static byte[] accUpPos = new byte[] { 0xE6, 0x05, 0x21, 0x00, 0xC2 };
    public static byte[] accDownPos = new byte[] { 0xE6, 0x05, 0x22, 0x00, 0xC1 };
    public static byte[] accLeftPos = new byte[] { 0xE6, 0x05, 0x23, 0x00, 0xC0 };
    public static byte[] accRightPos = new byte[] { 0xE6, 0x05, 0x24, 0x00, 0xC7 };
    public static byte[] accGet = new byte[] { 0xE6, 0x05, 0x25, 0x00, 0xC6 };
    public static byte[] MoveImageLeftCmd = new byte[] { 0xE6, 0x05, 0x27, 0x00 };
    public static byte[] MoveImageRightCmd = new byte[] { 0xE6, 0x05, 0x28, 0x00 };
    public static byte[] MoveImageUpCmd = new byte[] { 0xE6, 0x05, 0x29, 0x00 };
    public static byte[] MoveImageDownCmd = new byte[] { 0xE6, 0x05, 0x2a, 0x00 };
    public static byte[] GetImgXPosFineCmd = new byte[] { 0xE6, 0x05, 0x2b, 0x00 };
    public static byte[] GetImgYPosFineCmd = new byte[] { 0xE6, 0x05, 0x2c, 0x00 };
    public static byte[] ResFineImgCoordsCmd = new byte[] { 0xE6, 0x05, 0x2d, 0x00 };
    public static byte[] GetNucInterval = new byte[] { 0xE6, 0x05, 0x30, 0x00 };
    /// <summary>
    /// SetNucInterval is GetNucInterval without its final 0x00.
    /// </summary>
    public static byte[] SetNucInterval = new byte[] { 0xE6, 0x05, 0x30 };
    /// <summary>
    /// Prefix for the NUC type bytes below: SSH_NUC_EXT spells NucType, then SetExternalNuc, then
    /// 00, and SSH_NUC_MANUAL, SSH_NUC_AUTO and SSH_GET_NUC do the same with SetManualNuc,
    /// SetAutoNuc and GetNucType.
    /// </summary>
    public static byte[] NucType = new byte[] { 0xE6, 0x05, 0x31 };
    /// <summary>
    /// SSH_GET_PALETTE spells this prefix, then GetCurrentPalette, then 00.
    /// </summary>
    public static byte[] Palette = new byte[] { 0xE6, 0x05, 0x32 };
    public static byte[] SetResetDevice = new byte[] { 0xE6, 0x05, 0x34, 0x00 };
    public static byte[] GetReticleState = new byte[] { 0xE6, 0x05, 0x35, 0x00 };
    public static byte[] GetZoomStatus = new byte[] { 0xE6, 0x05, 0x36, 0x00 };
    public static byte[] GetPositionName = new byte[] { 0xE6, 0x06, 0x37, 0x00 };
    public static byte[] GetPositionStatus = new byte[] { 0xE6, 0x05, 0x3e };
    public static byte[] GetTypeofPosition = new byte[] { 0xE6, 0x05, 0x3f };
    public static byte[] SetReticleOfPosition = new byte[] { 0xE6, 0x06, 0x40 };
    /// <summary>
    /// The one-byte arrays from here to GetReticle carry no 0xE6 lead byte, and values repeat
    /// across groups: GetCurrentPalette, GetNucType, GetSnapshotNumber and GetReticle all hold
    /// 0x00, so a byte alone does not tell which group it came from.
    /// </summary>
    public static byte[] GetCurrentPalette = new byte[] { 0x00 };
    public static byte[] SetWhiteHotP = new byte[] { 0x01 };
    public static byte[] SetBlackHotP = new byte[] { 0x02 };
    public static byte[] SetRainbowP = new byte[] { 0x03 };
    public static byte[] SetRainP = new byte[] { 0x04 };
    public static byte[] Isotherm = new byte[] { 0x05 };
    public static byte[] GetNucType = new byte[] { 0x00 };
    public static byte[] SetManualNuc = new byte[] { 0x01 };
    public static byte[] SetExternalNuc = new byte[] { 0x03 };
    public static byte[] SetAutoNuc = new byte[] { 0x02 };
    public static byte[] GetSnapshotNumber = new byte[] { 0x00 };
    public static byte[] LiveView = new byte[] { 0x01 };
    public static byte[] SetSnapshotForView = new byte[] { 0x02 };
    public static byte[] DeleteSnapshot = new byte[] { 0x03 };
    public static byte[] TakeSnapshot = new byte[] { 0x04 };
    public static byte[] GetReticle = new byte[] { 0x00 };
    /// <summary>
    /// The three image download frames differ only in their fourth byte: 0x00 for on, 0x01 for
    /// handshake, 0x02 for off.
    /// </summary>
    public static byte[] ImageDownloadModeOn = new byte[] { 0xE6, 0x05, 0x33, 0x00, 0x00 };
    public static byte[] ImageHandshake = new byte[] { 0xE6, 0x05, 0x33, 0x01, 0x00 };
    public static byte[] ImageDownloadModeOff = new byte[] { 0xE6, 0x05, 0x33, 0x02, 0x00 };
    public static byte[] EvdebexPassword = new byte[] { 0xE6, 0x09, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // password bytes: placeholder
    /// <summary>
    /// Both unlock frames start E6 05 00 and differ only in their last byte, 0x02 or 0x06.
    /// </summary>
    public static byte[] UnlockDeviceDirect = new byte[] { 0xE6, 0x05, 0x00, 0x02 };
    public static byte[] UnlockDeviceBuffer = new byte[] { 0xE6, 0x05, 0x00, 0x06 };
    /// <summary>
    /// This is getFirmwareVersion with one more 0x00 byte; GetCameraAndSensorSN, GetPartSN and
    /// GetFirmwareV instead share E6 05 47 and use 0x01, 0x02 and 0x00.
    /// </summary>
    public static byte[] FirmwareVer = new byte[] { 0xE6, 0x05, 0x12, 0x00, 0x00 };
    public static byte[] GetCameraAndSensorSN = new byte[] { 0xE6, 0x05, 0x47, 0x01 };
    public static byte[] GetPartSN = new byte[] { 0xE6, 0x05, 0x47, 0x02 };
    public static byte[] SetPositionStatus = new byte[] { 0xE6, 0x05, 0x3E };
    public static byte[] EraseAllSnapshot = new byte[] { 0xE6, 0x05, 0x48, 0x00, 0x00 };
    public static byte[] disconnect = new byte[] { 0xE6, 0x05, 0x02, 0x01, 0x00 };
    /// <summary>
    /// The frames from here to setYoffset reuse bytes already taken above: getXoffset equals
    /// setZoom3, getGain is setReticleCenter plus 0x00, getOffset and getLuminance equal
    /// setAutoNUCOn and setAutoNUCOff, and setOffset, setLuminance, setXoffset and setYoffset are
    /// the first three bytes of statusRequest, setReticleOn, setZoom1 and setZoom2. Equal arrays
    /// are still separate objects, so only a content comparison finds them equal.
    /// </summary>
    public static byte[] getXoffset = new byte[] { 0xE6, 0x05, 0x0A, 0x00 };
    public static byte[] getYoffset = new byte[] { 0xE6, 0x05, 0x0B, 0x00 };
    public static byte[] setGain = new byte[] { 0xE6, 0x05, 0x01 };
    public static byte[] setOffset = new byte[] { 0xE6, 0x05, 0x02 };
    public static byte[] setLuminance = new byte[] { 0xE6, 0x05, 0x03 };
    public static byte[] getGain = new byte[] { 0xE6, 0x05, 0x05, 0x00 };
    public static byte[] getOffset = new byte[] { 0xE6, 0x05, 0x06, 0x00 };
    public static byte[] getLuminance = new byte[] { 0xE6, 0x05, 0x07, 0x00 };
    public static byte[] setXoffset = new byte[] { 0xE6, 0x05, 0x08 };
    public static byte[] setYoffset = new byte[] { 0xE6, 0x05, 0x09 };
    public static byte[] setReticleNumber = new byte[] { 0xE6, 0x05, 0x18 };
    /// <summary>
    /// Its third byte is written in decimal: 42 is 0x2A, the same value MoveImageDownCmd carries,
    /// and 0x0A is its second byte.
    /// </summary>
    public static byte[] setRecordData = new byte[] { 0xE6, 0x0A, 42 };
    public static byte[] getMaint = new byte[] { 0xE6, 0x05, 0xA0, 0x00 };
    public static byte[] enterOperat = new byte[] { 0xE6, 0x05, 0xA4, 0x00 };
    /// <summary>
    /// NUC through Start_UpNUC_Disable are seven-byte frames with the same first five bytes; only
    /// the last two change from one to the next.
    /// </summary>
    public static byte[] NUC = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xB0, 0x04 };

    public static byte[] DRC = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xE0, 0x54 };

    public static byte[] Zoom = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xC0, 0x74 };//Zoom Auto Mode

    public static byte[] Zoom_x1 = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0x40, 0xF4 };//Digital Zoom x1

    public static byte[] Zoom_x2 = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0x41, 0xF5 };//Digital Zoom x2

    public static byte[] Zoom_x4 = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0x42, 0xF6 };//Digital Zoom x4

    public static byte[] Polarity_W = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0x51, 0xE5 };//WhiteHot

    public static byte[] Polarity_B = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0x50, 0xE4 };//BlackHot

    public static byte[] Polarity = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xD0, 0x64 };

    public static byte[] GainLimVal30 = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xD1, 0x65 };

    public static byte[] GainLimVal100 = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xD2, 0x66 };

    public static byte[] Start_UpNUC_Disable = new byte[] { 0xE6, 0x00, 0x07, 0xFF, 0xAA, 0xD9, 0x6D };

    /// <summary>
    /// Holds the same bytes as DispAlignmentLeft, and DispAlignmentUp matches DispAlignmentDown;
    /// the H+ or H- direction appears only in the trailing comments.
    /// </summary>
    public static byte[] DispAlignmentRight = new byte[] { 0xE6, 0x05, 0x38 };//Right:H+
    public static byte[] DispAlignmentLeft = new byte[] { 0xE6, 0x05, 0x38 };//Left:H-
    public static byte[] DispAlignmentUp = new byte[] { 0xE6, 0x05, 0x39 };//Up:V+
    public static byte[] DispAlignmentDown = new byte[] { 0xE6, 0x05, 0x39 };//Down:V-
    public static byte[] DisplayCenter = new byte[] { 0xE6, 0x05, 0x43, 0x00 };
    /// <summary>
    /// The two alignment prefixes above with 0x00 appended.
    /// </summary>
    public static byte[] GetHorizontalAlign = new byte[] { 0xE6, 0x05, 0x38, 0x00 };
    public static byte[] GetVerticalAlign = new byte[] { 0xE6, 0x05, 0x39, 0x00 };
    /// <summary>
    /// Shares E6 05 44 with the four SetAcc frames, which use 0x01 to 0x04 as the fourth byte.
    /// </summary>
    public static byte[] GetAccDegrees = new byte[] { 0xE6, 0x05, 0x44, 0x00 };
    public static byte[] SetAccUp = new byte[] { 0xE6, 0x05, 0x44, 0x01 };
    public static byte[] SetAccDown = new byte[] { 0xE6, 0x05, 0x44, 0x02 };
    public static byte[] SetAccLeft = new byte[] { 0xE6, 0x05, 0x44, 0x03 };
    public static byte[] SetAccRight = new byte[] { 0xE6, 0x05, 0x44, 0x04 };
    public static byte[] SetHAlignValue = new byte[] { 0xE6, 0x06, 0x41 };
    public static byte[] SetVAlignValue = new byte[] { 0xE6, 0x06, 0x42 };
    public static byte[] GetContrastLvl = new byte[] { 0xE6, 0x05, 0x45, 0x00 };
    public static byte[] SetContrastUp = new byte[] { 0xE6, 0x05, 0x45, 0x01 };
    public static byte[] SetContrastDown = new byte[] { 0xE6, 0x05, 0x45, 0x02 };
    /// <summary>
    /// Holds exactly the same four bytes as SetContrastValue.
    /// </summary>
    public static byte[] GetContrastLevel = new byte[] { 0xE6, 0x05, 0x46, 0x00 };
    public static byte[] SetContrastValue = new byte[] { 0xE6, 0x05, 0x46, 0x00 };
    public static byte[] GetFirmwareV = new byte[] { 0xE6, 0x05, 0x47, 0x00 };
    public static byte[] SaveAlign = new byte[] { 0xE6, 0x05, 0x49, 0x00 };
    /// <summary>
    /// The three GPS state frames differ only in the fifth byte, 0x00, 0x01 or 0x02, and
    /// SSH_GPS_GET, SSH_GPS_ON and SSH_GPS_OFF spell them byte for byte.
    /// </summary>
    public static byte[] GetGpsState = new byte[] { 0xE6, 0x06, 0x61, 0x01, 0x00, 0x00 };
    public static byte[] Gps_On_RS = new byte[] { 0xE6, 0x06, 0x61, 0x01, 0x01, 0x00 };
    public static byte[] Gps_Off_RS = new byte[] { 0xE6, 0x06, 0x61, 0x01, 0x02, 0x00 };
    /// <summary>
    /// Six bytes long like the frames above, but with 0x05 as its second byte.
    /// </summary>
    public static byte[] GetGpsStatus = new byte[] { 0xE6, 0x05, 0x61, 0x02, 0x01, 0x00 };
    public static byte[] DeviceTurnOn = new byte[] { 0xE6, 0x05, 0x53, 0x01, 0x00 };
    public static byte[] DeviceTurnOff = new byte[] { 0xE6, 0x05, 0x53, 0x02, 0x00 };
    /// <summary>
    /// Standby uses fourth byte 0x01 for on, 0x03 for off and 0x00 to read, where the device frames
    /// use 0x01 and 0x02; SSH_STANDBY_ON, SSH_STANDBY_OFF and SSH_GET_STANDBY spell these three
    /// frames.
    /// </summary>
    public static byte[] DeviceStandByOn = new byte[] { 0xE6, 0x05, 0x52, 0x01, 0x00 };
    public static byte[] DeviceStandByOff = new byte[] { 0xE6, 0x05, 0x52, 0x03, 0x00 };
    public static byte[] GetStandByStatus = new byte[] { 0xE6, 0x05, 0x52, 0x00, 0x00 };
    /// <summary>
    /// Here 0x01 turns the display off and 0x02 turns it on, the reverse of DeviceTurnOn and
    /// DeviceTurnOff just above.
    /// </summary>
    public static byte[] DISPLAY_TURN_OFF = new byte[] { 0xE6, 0x05, 0x50, 0x01, 0x00 };
    public static byte[] DISPLAY_TURN_ON = new byte[] { 0xE6, 0x05, 0x50, 0x02, 0x00 };
    public static byte[] GET_LAT = new byte[] { 0xE6, 0x06, 0x61, 0x03, 0x01, 0x00 }; //Get Latitude
    public static byte[] GET_LNG = new byte[] { 0xE6, 0x06, 0x61, 0x03, 0x02, 0x00 }; //Get Longtitude
    public static byte[] Get_LRF_DMC_TRG = new byte[] { 0xE6, 0x05, 0x69, 0x00, 0x00 };
    /// <summary>
    /// Six bytes with 0x65 0x04, unlike DMC.dmcOn and DMC.dmcOff, which start 0xD6 and carry 0x02
    /// where these carry 0x04.
    /// </summary>
    public static byte[] DMC_OFF = new byte[] { 0xE6, 0x06, 0x65, 0x04, 0x00, 0x00 };
    public static byte[] DMC_ON = new byte[] { 0xE6, 0x06, 0x65, 0x04, 0x01, 0x00 };
    public static byte[] LRF_WAKEUP = new byte[] { 0xE6, 0x05, 0x67, 0x01, 0x00 };
    public static byte[] LRF_FIRE = new byte[] { 0xE6, 0x05, 0x67, 0x02, 0x00 };
    public static byte[] TRG_LOCK_OFF = new byte[] { 0xE6, 0x06, 0x68, 0x01, 0x00, 0x00 };
    public static byte[] TRG_LOCK_ON = new byte[] { 0xE6, 0x06, 0x68, 0x01, 0x01, 0x00 };
    public static byte[] TRG_LOCK_CONFRM = new byte[] { 0xE6, 0x05, 0x68, 0x03, 0x00 };
    public static byte[] TRG_LOCK_REFUSE = new byte[] { 0xE6, 0x05, 0x68, 0x02, 0x00 };

    /// <summary>
    /// Each SSH_ string is a script path, a space and a frame spelled as hex text, two characters
    /// per byte; E605690000 here is Get_LRF_DMC_TRG's five bytes E6 05 69 00 00, and both upper and
    /// lower case hex appear below.
    /// </summary>
    public static string SSH_Get_LRF_DMC_TRG = "/home/user/bidentifier/websimulator.py E605690000";
    public static string SSH_LRF_WAKEUP = "/home/user/bidentifier/websimulator.py E605670100";
    public static string SSH_LRF_FIRE = "/home/user/bidentifier/websimulator.py E605670200";
    public static string SSH_TRG_LOCK_OFF = "/home/user/bidentifier/websimulator.py E60668010000";
    public static string SSH_TRG_LOCK_ON = "/home/user/bidentifier/websimulator.py E60668010100";
    public static string SSH_TRG_LOCK_CONFRM = "/home/user/bidentifier/websimulator.py E605680300";
    public static string SSH_TRG_LOCK_REFUSE = "/home/user/bidentifier/websimulator.py E605680200";
    public static string SSH_DMC_ON = "/home/user/bidentifier/websimulator.py E60665040100";
    public static string SSH_DMC_OFF = "/home/user/bidentifier/websimulator.py E60665040000";
    /// <summary>
    /// Spells e6 05 02 00 00, one byte more than statusRequest, while SSH_Disconnect spells
    /// disconnect exactly.
    /// </summary>
    public static string SSH_Status = "/home/user/bidentifier/websimulator.py e605020000";
    public static string SSH_Disconnect = "/home/user/bidentifier/websimulator.py e605020100";

    /// <summary>
    /// These spell doNuc, setBlackHot, setWhiteHot, setZoom1 to setZoom3, setAutoNUCOn and
    /// setAutoNUCOff, each with one extra 00; for example, doNuc E6 05 0E 00 becomes e6050e0000.
    /// </summary>
    public static string SSH_NUC = "/home/user/bidentifier/websimulator.py e6050e0000";
    public static string SSH_BH = "/home/user/bidentifier/websimulator.py e6050d0000";
    public static string SSH_WH = "/home/user/bidentifier/websimulator.py e6050c0000";
    public static string SSH_ZOOM_OFF = "/home/user/bidentifier/websimulator.py e605080000";
    public static string SSH_ZOOMx2 = "/home/user/bidentifier/websimulator.py e605090000";
    public static string SSH_ZOOMx4 = "/home/user/bidentifier/websimulator.py e6050a0000";
    public static string SSH_AUTONUC_ON = "/home/user/bidentifier/websimulator.py e605060000";
    public static string SSH_AUTONUC_OFF = "/home/user/bidentifier/websimulator.py e605070000";
    public static string SSH_NUC_EXT = "/home/user/bidentifier/websimulator.py e605310300";


    public static string SSH_NUC_MANUAL = "/home/user/bidentifier/websimulator.py e605310100";
    public static string SSH_NUC_AUTO = "/home/user/bidentifier/websimulator.py e605310200";
    public static string SSH_GPS_GET = "/home/user/bidentifier/websimulator.py e60661010000";
    public static string SSH_GPS_ON = "/home/user/bidentifier/websimulator.py e60661010100";
    public static string SSH_GPS_OFF = "/home/user/bidentifier/websimulator.py e60661010200";
    /// <summary>
    /// The record, snapshot and stream strings spell frames with third byte 0x63, which none of the
    /// byte arrays in this class holds.
    /// </summary>
    public static string SSH_RECORD_ON = "/home/user/bidentifier/websimulator.py e60663010100";
    public static string SSH_RECORD_OFF = "/home/user/bidentifier/websimulator.py e60663010200";
    public static string SSH_SNAPSHOT = "/home/user/bidentifier/websimulator.py e60663050100";
    public static string SSH_STARTSTREAM_ON = "/home/user/bidentifier/websimulator.py e60663060100";
    public static string SSH_STARTSTREAM_OFF = "/home/user/bidentifier/websimulator.py e60663060200";
    public static string SSH_GET_PALETTE = "/home/user/bidentifier/websimulator.py e605320000";
    public static string SSH_GET_NUC = "/home/user/bidentifier/websimulator.py e605310000";
    public static string SSH_GET_NUC_INTERVAL = "/home/user/bidentifier/websimulator.py e605300000";

    public static string SSH_STANDBY_ON = "/home/user/bidentifier/websimulator.py e605520100";
    public static string SSH_STANDBY_OFF = "/home/user/bidentifier/websimulator.py e605520300";
    public static string SSH_GET_STANDBY = "/home/user/bidentifier/websimulator.py e605520000";
    public static string SSH_DEVICE_ON = "/home/user/bidentifier/websimulator.py e605530100";
    public static string SSH_DEVICE_OFF = "/home/user/bidentifier/websimulator.py e605530200";

    /// <summary>
    /// SSH_DISPLAY_ON spells DISPLAY_TURN_ON with 02 and SSH_DISPLAY_OFF spells DISPLAY_TURN_OFF
    /// with 01, keeping the reversed numbering.
    /// </summary>
    public static string SSH_DISPLAY_ON = "/home/user/bidentifier/websimulator.py e605500200";
    public static string SSH_DISPLAY_OFF = "/home/user/bidentifier/websimulator.py e605500100";
    /// <summary>
    /// From here on the strings are plain shell commands that carry no hex frame, apart from
    /// WIFI_CLIENT and WIFI_HOTSPOT.
    /// </summary>
    public static string GETGPSLOCATION_WIFI = "cat /home/user/bidentifier/gpslocation";

    public static string READ_SSH = "/home/user/bidentifier/websimulator.py get";
    public static string FileList = "/bdr/simple-dlna-browser.sh -s 192.168.10.1 -v";
    public static string SSID_Cat = "cat /home/user/bidentifier/rtr_ssid";
    public static string StreamReset = "bdrctl -i";

    /// <summary>
    /// WIFI_CLIENT and WIFI_HOTSPOT differ in the fifth spelled byte, 02 or 01, and WIFI_HOTSPOT
    /// ends in a trailing space, so the two strings also differ in length.
    /// </summary>
    public static string WIFI_CLIENT = "/home/user/bidentifier/websimulator.py E60662010200";
    public static string WIFI_HOTSPOT = "/home/user/bidentifier/websimulator.py E60662010100 ";
    public static string FLASH = "bdrctl -f";
    /// <summary>
    /// systemctl restart restarts one service, while REBOOT restarts the whole host.
    /// </summary>
    public static string REBOOT_BDRCOMMD = "systemctl restart bdrcomm.d";
    public static string REBOOT = "reboot";
    public static string UPDATEServer = "";
    public static string UPDATELocal = "open http://192.168.10.1:8080";
}
