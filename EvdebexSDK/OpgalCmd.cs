/// <summary>
/// Holds Opgal command frames as public static byte arrays, each starting with 0xA9. In the
/// five-byte entries and in the eight-byte sendPosition and setReticleMiddle, the second byte
/// equals the frame length, and the last byte is the one CheckSumOpgal.CheckSum appends to the
/// bytes before it. For example, A9 05 53 00 sums to 257, 256 - 257 is -1, and the mask leaves
/// 0x7F, as in statusRequestOpg. The shorter entries, such as setreticleNumber, setCursorBPR and
/// readSnapShot, hold only a prefix without parameter or checksum bytes, so ConcatTool and
/// CheckSumOpgal can extend them.
/// </summary>
public class OpgalCmd
{
	//[byte array]
	public OpgalCmd() { }

	//===============
	//Operational Tasks;
	//===============
	public static byte[] operational = { 0xA9, 0x05, 0x4F, 0x00, 0x03 };

	//maintenance;
	public static byte[] maintenance = { 0xA9, 0x05, 0x4A, 0x00, 0x08 };

	//burnToFlash;
	public static byte[] burnToFlash = { 0xA9, 0x05, 0xA0, 0x00, 0x32 };

	//programStatus;
	public static byte[] programStatus = { 0xA9, 0x05, 0x9F, 0x00, 0x33 };

	//==================
	//Reticles Handling;
	//==================

	//deleteAllreticle;
	public static byte[] deleteAllreticles = { 0xA9, 0x05, 0x5F, 0x00, 0x73 };

	//setReticleNumber;
	public static byte[] setreticleNumber = { 0xA9, 0x05, 0xA5 };

	//==================
	//Positional Handling;
	//==================

	//sendPosition;
	public static byte[] sendPosition = { 0xA9, 0x08, 0x1E, 0x00, 0x00, 0x60, 0x09, 0x48 };

	//savePosition;
	public static byte[] savePosition = { 0xA9, 0x05, 0x14, 0x00, 0x3E };

	//getNucTimeInterval;
	public static byte[] getNucTimeInterval = { 0xA9, 0x05, 0x07, 0x00, 0x4B };

	//setNucTimeInterval;
	public static byte[] setNucTimeInterval = { 0xA9, 0x05, 0x15 };

	//NUC
	public static byte[] NUC = { 0xA9, 0x05, 0x6A, 0x00, 0x68 };

	//===============
	//Zoom Auto Tracker ZAT;
	//===============

	//horizontalChecked;
	public static byte[] horizontalChecked = { 0xA9, 0x05, 0x75, 0x03, 0x5A };

	//horizontalUnChecked;
	public static byte[] horizontalUnChecked = { 0xA9, 0x05, 0x75, 0x02, 0x5B };

	//verticalChecked;
	public static byte[] verticalChecked = { 0xA9, 0x05, 0x75, 0x01, 0x5C };

	//verticalUnChecked;
	public static byte[] verticalUnChecked = { 0xA9, 0x05, 0x75, 0x00, 0x5D };

	//SetInternalNUC
	public static byte[] SetInternalNUC = { 0xA9, 0x05, 0x37, 0x01, 0x1A };

	//SetExternalNUC
	public static byte[] SetExternalNUC = { 0xA9, 0x05, 0x37, 0x00, 0x1B };

	//===============
	//Settings;
	//===============

	//setReticleON;
	public static byte[] setReticleON = { 0xA9, 0x05, 0x22, 0x01, 0x2F };

	//setReticleMiddle;
	public static byte[] setReticleMiddle = { 0xA9, 0x08, 0x1E, 0x00, 0x80, 0x61, 0x03, 0x4D };

	//===============
	//setReticleNumber
	public static byte[] setReticleNumberOp = { 0xA9, 0x05, 0xA5, 0xFF };

	public static byte[] setCursorBPR = { 0xA9, 0x08, 0x90 };
	/// <summary>
	/// setBPR640 and setBPR320 share command byte 0x21 and differ only in the second byte, 0x08 and
	/// 0x07.
	/// </summary>
	public static byte[] setBPR640 = { 0xA9, 0x08, 0x21 };
	public static byte[] setBPR320 = { 0xA9, 0x07, 0x21 };

	/// <summary>
	/// The delete prefixes pair the same way, using command byte 0x39.
	/// </summary>
	public static byte[] deleteBPR640 = { 0xA9, 0x08, 0x39 };
	public static byte[] deleteBPR320 = { 0xA9, 0x07, 0x39 };

	//cursorOn
	public static byte[] cursorOn = { 0xA9, 0x05, 0x13, 0x01, 0x3E };

	//cursorOff
	public static byte[] cursorOff = { 0xA9, 0x05, 0x13, 0x00, 0x3F };

	//Save BPR Tbale to Flash;
	public static byte[] saveBPR = { 0xA9, 0x05, 0x5E, 0x00, 0x74 };

	//setCursorColorBPR1;
	public static byte[] setCursorColorBPR1 = { 0xA9, 0x05, 0x19, 0x01, 0x38 };

	//setCursorColorBPR2;
	public static byte[] setCursorColorBPR2 = { 0xA9, 0x05, 0x19, 0x03, 0x36 };

	//==================
	//SNAPSHOT;
	//==================
	public static byte[] readSnapShot = { 0xA9, 0x06, 0x55 };
	/// <summary>
	/// Shares command byte 0x6D with deleteAllSnaps, which completes it with 0xFF and its checksum
	/// 0x66.
	/// </summary>
	public static byte[] deleteSnapShot = { 0xA9, 0x05, 0x6D };
	/// <summary>
	/// Four bytes ending in 0x00, without a checksum byte.
	/// </summary>
	public static byte[] getNumberOfSnaps = { 0xA9, 0x05, 0x8E, 0x00 };
	public static byte[] deleteAllSnaps = { 0xA9, 0x05, 0x6D, 0xFF, 0x66 };
	public static byte[] displaySnap = { 0xA9, 0x05, 0x86 };
	public static byte[] enterReadSnap = { 0xA9, 0x05, 0x54 };
	//==================
	//Program File;
	//==================
	public static byte[] startProgramFile = { 0xA9, 0x07, 0xA1 };
	/// <summary>
	/// Second byte 0x86 rather than a small length, with command byte 0xA8.
	/// </summary>
	public static byte[] programFileUploadData = { 0xA9, 0x86, 0xA8 };
	//==================
	//Save_Parameters;
	//==================
	public static byte[] saveParameters = { 0xA9, 0x05, 0x18, 0x00, 0x3A };
	//==================
	//Status_Request;
	//==================
	public static byte[] statusRequestOpg = { 0xA9, 0x05, 0x53, 0x00, 0x7F };
	public static byte[] savingOff = { 0xA9, 0x08, 0x1E, 0x00, 0x09, 0x61, 0x80 };
}
