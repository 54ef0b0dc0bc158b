using System;


public static class EYRC2
{

	//NUC
	public static byte[] NUC = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(23), Convert.ToByte(1) };

	//Get NUC time interval
	public static byte[] getNucTimeIntervalERC = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(23), Convert.ToByte(3), Convert.ToByte(185) };

	//Turn OFF Flip Picture Position (5 msb byte);
	public static byte[] SetFlipPicturePosOff = new byte[] { Convert.ToByte(168), Convert.ToByte(7), Convert.ToByte(31), Convert.ToByte(11), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(187) };

	//Turn ON Flip Picture Position (5 msb byte);
	public static byte[] SetFlipPicturePosOn = new byte[] { Convert.ToByte(168), Convert.ToByte(7), Convert.ToByte(31), Convert.ToByte(11), Convert.ToByte(0), Convert.ToByte(1), Convert.ToByte(186) };

	//turn ON DisplayCursor;
	public static byte[] DisplayCursorOn = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(22), Convert.ToByte(2), Convert.ToByte(1), Convert.ToByte(187) };

	//turn OFF DisplayCursor;
	public static byte[] DisplayCursorOff = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(22), Convert.ToByte(2), Convert.ToByte(0), Convert.ToByte(186) };

	//turn ON Activation BadPixelRemove;
	public static byte[] SetBPRActivationON = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(16), Convert.ToByte(8), Convert.ToByte(1), Convert.ToByte(183) };

	//turn OFF Activation BadPixelRemove;
	public static byte[] SetBPRActivationOFF = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(16), Convert.ToByte(8), Convert.ToByte(0), Convert.ToByte(182) };

	//turn ON Reset Manual Bad Pixel Removal;
	public static byte[] ResetManualBPR = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(16), Convert.ToByte(7), Convert.ToByte(186) };

	//SetCursorPos   ROI X Y  hsbLsb   hsbLsb CheckSum      0 - 639       0 - 511         //Set cursor position;
	public static byte[] SetCursorPos = new byte[] { Convert.ToByte(168), Convert.ToByte(9), Convert.ToByte(22), Convert.ToByte(1) };

	//Save BPR Table To NonVolatile Memory (Save Base Parameter)
	public static byte[] SaveBPR = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(11), Convert.ToByte(4) };

	//InsertBPInFlash         //N lsb bytes       hsbLsb  CheckSum  Add Bad pixel to Flash;
	public static byte[] InsertBPInFlash = new byte[] { Convert.ToByte(168), Convert.ToByte(9), Convert.ToByte(16), Convert.ToByte(2) };

	//DeleteBPFromFlash       //N lsb bytes       hsbLsb  CheckSum      Delete Bad pixel from flash;
	public static byte[] DeleteBPFromFlash = new byte[] { Convert.ToByte(168), Convert.ToByte(9), Convert.ToByte(16), Convert.ToByte(6) };

	//Set cursor color
	public static byte[] SetCursorColor = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(22), Convert.ToByte(3) };

	//Save Reticle
	public static byte[] SaveReticle = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(20), Convert.ToByte(6) };


	//============
	//SNAPSHOT;
	//============

	//UploadDownload


	//StartUploadData   NBytes            NByte         CheckSum      Enter Upload Mode, Save Data
	public static byte[] StartUploadData = new byte[] { Convert.ToByte(168), Convert.ToByte(5), Convert.ToByte(11), Convert.ToByte(7) };

	//SendNextDataChunk   0x87  CSL CSH      Data          CSLA Ccheck SumA
	public static byte[] SendNextDataChunk = new byte[] { Convert.ToByte(168), Convert.ToByte(135), Convert.ToByte(11), Convert.ToByte(8) };

	//DeleteAll Reticles   A8 06 0B 12 00 CheckSum DELETE ALL RETICLES
	public static byte[] DeleteAllReticles = new byte[] { Convert.ToByte(168), Convert.ToByte(6), Convert.ToByte(11), Convert.ToByte(18), Convert.ToByte(0) };


}
