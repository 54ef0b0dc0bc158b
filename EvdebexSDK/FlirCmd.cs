/*
 * Holds command and parameter bytes for a FLIR camera link as public static byte arrays. Most
 * command entries are four bytes, 110, 0, 0 and a command byte, so only the fourth byte tells them
 * apart. DO_FFC, FFC_PERIOD, GET_FFC_TYPE, SET_DEFAULTS and GET_SNAP_ADDRESS carry more bytes
 * after that prefix, and TAKE_SNAPSHOT has only two bytes. The setting arrays are two bytes; most
 * put a small number in the second byte with a zero first byte, while the XP, LVDS and CMOS
 * entries and STRETCH_ON/OFF put a selector in the first byte. Nothing here joins the parts;
 * ConcatTool can join them, and CheckSumFlir computes a two-byte CRC over a given length.
 */
using System;


// All commands related to Flir
public static class FlirCmd
{
	/// <summary>
	/// Literals such as 08 are decimal, since C# has no octal prefix. Each array is a separate
	/// mutable instance, so writing into one changes it for every later reader, and two arrays with
	/// equal bytes still compare unequal with ==, so contents must be compared element by element,
	/// for example with SequenceEqual.
	/// </summary>
	public static byte[] byteCount0 = new byte[] { 00, 00 };
	public static byte[] byteCount2 = new byte[] { 00, 02 };
	public static byte[] byteCount4 = new byte[] { 00, 04 };
	public static byte[] byteCount6 = new byte[] { 00, 06 };
	public static byte[] byteCount8 = new byte[] { 00, 08 };

	/// <summary>
	/// Convert.ToByte(int) throws OverflowException for any value outside 0 to 255; in a static
	/// field initializer that would surface as TypeInitializationException on the first use of
	/// FlirCmd. The entries through LENS_RESPONSE_PARMS run in ascending order of their fourth
	/// byte, except SPOT_DISPLAY (43), which comes after SYMBOL_CONTROL (47).
	/// </summary>
	public static byte[] CAMERA_RESET = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(2) };
	public static byte[] RESTORE_FACTORY_DEFAULTS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(3) };
	/// <summary>
	/// SERIAL_NUMBER (4) and SERIAL_NUMBER_SN (101) carry different command bytes.
	/// </summary>
	public static byte[] SERIAL_NUMBER = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(4) };
	public static byte[] GET_REVISION = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(5) };
	public static byte[] BAUD_RATE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(7) };
	public static byte[] GAIN_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(10) };
	/// <summary>
	/// Command byte 11 is also the fourth byte of the ten-byte GET_FFC_TYPE.
	/// </summary>
	public static byte[] FFC_MODE_SELECT = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(11) };
	/// <summary>
	/// Shares command byte 13 with the twelve-byte FFC_PERIOD; this entry is only the four-byte
	/// prefix.
	/// </summary>
	public static byte[] FFC_PERIOD_H = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(13) };
	public static byte[] FFC_TEMP_DELTA = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(14) };
	public static byte[] VIDEO_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(15) };
	public static byte[] VIDEO_PALETTE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(16) };
	public static byte[] VIDEO_ORIENTATION = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(17) };
	/// <summary>
	/// STRETCH_MODE holds the same four bytes, including command byte 18, but is a separate array,
	/// so changing one does not change the other.
	/// </summary>
	public static byte[] DIGITAL_OUTPUT_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(18) };
	public static byte[] AGC_TYPE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(19) };
	public static byte[] CONTRAST = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(20) };
	public static byte[] BRIGHTNESS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(21) };
	public static byte[] BRIGHTNESS_BIAS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(24) };
	public static byte[] LENS_NUMBER = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(30) };
	public static byte[] SPOT_METER_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(31) };
	public static byte[] READ_SENSOR = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(32) };
	public static byte[] EXTERNAL_SYNC = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(33) };
	public static byte[] ISOTHERM = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(34) };
	public static byte[] ISOTHERM_THRESHOLDS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(35) };
	public static byte[] TEST_PATTERN = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(37) };
	public static byte[] VIDEO_COLOR_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(38) };
	public static byte[] GET_SPOT_METER = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(42) };
	public static byte[] DDE_GAIN = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(44) };
	public static byte[] SYMBOL_CONTROL = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(47) };
	public static byte[] SPOT_DISPLAY = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(43) };
	public static byte[] SPLASH_CONTROL = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(49) };
	public static byte[] CONTINUOUS_ZOOM_CONTROL = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(50) };
	public static byte[] FFC_WARN_TIME = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(60) };
	public static byte[] AGC_FILTER = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(62) };
	public static byte[] PLATEAU_LEVEL = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(63) };
	public static byte[] GET_SPOT_METER_DATA = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(67) };
	public static byte[] AGC_ROI = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(76) };
	public static byte[] AGC_MIDPOINT = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(85) };
	/// <summary>
	/// Shares the 110, 0, 0 prefix with SERIAL_NUMBER but uses command byte 101.
	/// </summary>
	public static byte[] SERIAL_NUMBER_SN = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(101) };
	public static byte[] CAMERA_PART = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(102) };
	public static byte[] READ_ARRAY_AVERAGE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(104) };
	public static byte[] MAX_AGC_GAIN = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(106) };
	public static byte[] PAN_AND_TILT = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(112) };
	public static byte[] VIDEO_STANDARD = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(114) };
	public static byte[] SHUTTER_POSITION = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(121) };
	public static byte[] TRANSFER_FRAME = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(130) };
	public static byte[] TILIN_COMMANDS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(142) };
	public static byte[] CORRECTION_MASK = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(177) };
	public static byte[] MEMORY_STATUS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(196) };
	public static byte[] WRITE_NVFFC_TABLE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(198) };
	public static byte[] READ_MEMORY = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(210) };
	public static byte[] ERASE_MEMORY_BLOCK = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(212) };
	public static byte[] GET_NV_MEMORY_SIZE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(213) };
	/// <summary>
	/// GET_SNAP_ADDRESS begins with these same four bytes, command byte 214.
	/// </summary>
	public static byte[] GET_NUC_ADDRESS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(214) };
	public static byte[] GAIN_SWITCH_PARAMS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(219) };
	public static byte[] DDE_THRESHOLD = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(226) };
	public static byte[] SPATIAL_THRESHOLD_AUTO_DDE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(227) };
	public static byte[] LENS_RESPONSE_PARMS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(229) };
	/// <summary>
	/// Twelve bytes: the 110, 0, 0 prefix, command byte 12 (no four-byte entry above uses 12), then
	/// 0, 0, 170, 218 and four zeros. It is stored whole rather than assembled from the other
	/// arrays, so it does not follow changes to them.
	/// </summary>
	public static byte[] DO_FFC = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(12), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(170), Convert.ToByte(218), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0) };
	/// <summary>
	/// Same twelve-byte shape as DO_FFC, with command byte 13 and its own pair of fixed bytes 157,
	/// 234 before the four trailing zeros.
	/// </summary>
	public static byte[] FFC_PERIOD = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(13), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(157), Convert.ToByte(234), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(0) };
	/// <summary>
	/// GET_FFC_TYPE and SET_DEFAULTS are ten bytes: the prefix, command bytes 11 and 1, two zeros,
	/// two fixed bytes and two more zeros.
	/// </summary>
	public static byte[] GET_FFC_TYPE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(11), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(47), Convert.ToByte(74), Convert.ToByte(0), Convert.ToByte(0) };
	public static byte[] SET_DEFAULTS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(1), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(232), Convert.ToByte(139), Convert.ToByte(0), Convert.ToByte(0) };
	/// <summary>
	/// Only two bytes and without the 110 prefix, unlike every other command entry in this class.
	/// </summary>
	public static byte[] TAKE_SNAPSHOT = new byte[] { Convert.ToByte(22), Convert.ToByte(0) };
	/// <summary>
	/// Eight bytes: GET_NUC_ADDRESS's four bytes, then 0, 4, which match byteCount4, and the fixed
	/// bytes 72, 11.
	/// </summary>
	public static byte[] GET_SNAP_ADDRESS = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(214), Convert.ToByte(0), Convert.ToByte(4), Convert.ToByte(72), Convert.ToByte(11) };

	//Flir Settings
	//###################################################################################################

	public static byte[] baud_rate = new byte[] { 00, 00 };
	/// <summary>
	/// Rate entries hold 1 to 7 in the second byte, rising with the rate; baud_rate above holds 0.
	/// </summary>
	public static byte[] baud_rate_9600 = new byte[] { 0, 1 };
	public static byte[] baud_rate_19200 = new byte[] { 0, 2 };
	public static byte[] baud_rate_28800 = new byte[] { 0, 3 };
	public static byte[] baud_rate_57600 = new byte[] { 0, 4 };
	public static byte[] baud_rate_115200 = new byte[] { 0, 5 };
	public static byte[] baud_rate_460800 = new byte[] { 0, 6 };
	public static byte[] baud_rate_921600 = new byte[] { 0, 7 };

	/// <summary>
	/// Gain modes use second-byte values 0 to 3.
	/// </summary>
	public static byte[] GAIN_MODE_AUTO = new byte[] { 0, 0 };
	public static byte[] GAIN_MODE_LOW_GAIN = new byte[] { 0, 1 };
	public static byte[] GAIN_MODE_HIGH_GAIN = new byte[] { 0, 2 };
	public static byte[] GAIN_MODE_Manual = new byte[] { 0, 3 };


	/// <summary>
	/// FFC modes use 0 to 2; FFC_MODE_Manual is 0.
	/// </summary>
	public static byte[] FFC_MODE_Manual = new byte[] { 00, 00 };
	public static byte[] FFC_MODE_Auto = new byte[] { 0, 1 };
	public static byte[] FFC_MODE_External = new byte[] { 0, 2 };


	/// <summary>
	/// The short and long variants differ only in the second byte, 0 and 1.
	/// </summary>
	public static byte[] DO_FFC_SHORT = new byte[] { 00, 00 };
	public static byte[] DO_FFC_LONG = new byte[] { 0, 1 };

	///
	///VIDEO_ORIENTATION
	///VIDEO_ORIENTATION
	///VIDEO_ORIENTATION

	public static byte[] VIDEO_ORIENTATION_NORMAL = new byte[] { 0, 0 };
	/// <summary>
	/// The value 3 of VIDEO_ORIENT_INVERT_REVERT equals the bitwise OR of INVERT (1) and REVERT
	/// (2).
	/// </summary>
	public static byte[] VIDEO_ORIENTATION_INVERT = new byte[] { 0, 1 };
	public static byte[] VIDEO_ORIENTATION_REVERT = new byte[] { 0, 2 };
	public static byte[] VIDEO_ORIENT_INVERT_REVERT = new byte[] { 0, 3 };

	///
	///DIGITAL_OUTPUT_MODE
	///DIGITAL_OUTPUT_MODE
	///DIGITAL_OUTPUT_MODE


	public static byte[] DIGITAL_OUTPUT_MODE_ENABLE = new byte[] { 0, 0 };
	/// <summary>
	/// ENABLE is 0 and DISABLE is 2; no entry here uses 1.
	/// </summary>
	public static byte[] DIGITAL_OUTPUT_MODE_DISABLE = new byte[] { 0, 2 };

	//XPMode
	public static byte[] DIGITAL_OUTPUT_Get_XP_Mode = new byte[] { 2, 0 };
	/// <summary>
	/// First byte 2 reads the XP mode, first byte 3 sets it, with the second byte choosing 0, 1 or
	/// 2.
	/// </summary>
	public static byte[] DIGITAL_OUTPUT_XP_Mode_SET_Disable = new byte[] { 3, 0 };
	public static byte[] DIGITAL_OUTPUT_XP_Mode_SET_BT656 = new byte[] { 3, 1 };
	public static byte[] DIGITAL_OUTPUT_XP_Mode_SET_CMOS = new byte[] { 3, 2 };

	//LVDS
	public static byte[] DIGITAL_OUTPUT_LVDS_Mode_Get = new byte[] { 4, 0 };
	/// <summary>
	/// First bytes 4 to 9 select LVDS get and set, CMOS and LVDS bit depth, and the two depth
	/// reads; the second byte is 0 or 1.
	/// </summary>
	public static byte[] DIGITAL_OUTPUT_LVDS_Mode_Set_Disabled = new byte[] { 5, 0 };
	public static byte[] DIGITAL_OUTPUT_LVDS_Mode_Set_Enabled = new byte[] { 5, 1 };
	public static byte[] DIGITAL_OUTPUT_CMOS_Mode_14Bit = new byte[] { 6, 0 };
	public static byte[] DIGITAL_OUTPUT_CMOS_Mode_8bit = new byte[] { 6, 1 };
	public static byte[] DIGITAL_OUTPUT_SET_LVDS_Mode_14Bit = new byte[] { 7, 0 };
	public static byte[] DIGITAL_OUTPUT_SET_LVDS_Mode_8bit = new byte[] { 7, 1 };
	public static byte[] DIGITAL_OUTPUT_CMOS_Get_Depth = new byte[] { 8, 0 };
	public static byte[] DIGITAL_OUTPUT_LVDS_Get_Depth = new byte[] { 9, 0 };

	///
	///STRETCH_MODE
	///STRETCH_MODE
	///STRETCH_MODE


	//Stretch Mode
	public static byte[] STRETCH_MODE = new byte[] { Convert.ToByte(110), Convert.ToByte(0), Convert.ToByte(0), Convert.ToByte(18) };


	///
	///AGC_TYPE
	///AGC_TYPE
	///AGC_TYPE
	public static byte[] AGC_TYPE_Histogram = new byte[] { 0, 0 };
	/// <summary>
	/// AGC types run from 0 to 5; entry 4 is AGC_TYPE_not_defined.
	/// </summary>
	public static byte[] AGC_TYPE_Ones_Bright = new byte[] { 0, 1 };
	public static byte[] AGC_TYPE_Auto_Bright = new byte[] { 0, 2 };
	public static byte[] AGC_TYPE_Manual = new byte[] { 0, 3 };
	public static byte[] AGC_TYPE_not_defined = new byte[] { 0, 4 };
	public static byte[] AGC_TYPE_linear_ = new byte[] { 0, 5 };

	public static byte[] LENS_NUMBER_0 = new byte[] { 0, 0 };
	public static byte[] LENS_NUMBER_1 = new byte[] { 0, 1 };

	/// <summary>
	/// Spot meter values are 0 to 2, with 0 for Spot_Disable.
	/// </summary>
	public static byte[] Spot_Disable = new byte[] { 0, 0 };
	public static byte[] Spot_Fahrenheit_scale = new byte[] { 0, 1 };
	public static byte[] Spot_Centigrade_scale = new byte[] { 0, 2 };

	/// <summary>
	/// Sync values are 0 to 2, with 0 for disabled.
	/// </summary>
	public static byte[] EXTERNAL_SYNC_disabled = new byte[] { 0, 0 };
	public static byte[] EXTERNAL_SYNC_save = new byte[] { 0, 1 };
	public static byte[] EXTERNAL_SYNC_master = new byte[] { 0, 2 };

	public static byte[] ISOTHERM_disabled = new byte[] { 0, 0 };
	public static byte[] ISOTHERM_enabled = new byte[] { 0, 1 };


	/// <summary>
	/// Test patterns skip values 2 and 7; no entry here uses them.
	/// </summary>
	public static byte[] TEST_PATTERN_off = new byte[] { 00, 00 };
	public static byte[] TEST_PATTERN_14_bit_ascending = new byte[] { 0, 1 };
	public static byte[] TEST_PATTERN_big_vertical = new byte[] { 0, 3 };
	public static byte[] TEST_PATTERN_horizontal_shade = new byte[] { 0, 4 };
	public static byte[] TEST_PATTERN_factory_use = new byte[] { 0, 5 };
	public static byte[] TEST_PATTERN_color_bars = new byte[] { 0, 6 };
	public static byte[] TEST_PATTERN_ramp_with_steps = new byte[] { 0, 8 };

	public static byte[] COLOR_MODE_Monochrome = new byte[] { 0, 0 };
	public static byte[] COLOR_MODE_Enabled = new byte[] { 0, 1 };

	public static byte[] SPOT_DISPLAY_Display_OFF = new byte[] { 00, 00 };
	public static byte[] SPOT_DISPLAY_Numeric_Only = new byte[] { 0, 1 };
	public static byte[] SPOT_DISPLAY_thermometer_only = new byte[] { 0, 2 };
	public static byte[] SPOT_DISPLAY_numeric_thermometer = new byte[] { 0, 3 };

	public static byte[] SYMBOL_CONTROL_Symbol_freeze = new byte[] { 00, 00 };
	public static byte[] SYMBOL_CONTROL_Symbol_unfreeze = new byte[] { 0, 1 };
	public static byte[] SYMBOL_CONTROL_Symbol_paint = new byte[] { 0, 2 };
	public static byte[] SYMBOL_CONTROL_Symbol_write = new byte[] { 0, 3 };

	/// <summary>
	/// Values 2 and 3 are both reserved entries, under two different names.
	/// </summary>
	public static byte[] VIDEO_STANDARD_NTSC_30Hz = new byte[] { 00, 00 };
	public static byte[] VIDEO_STANDARD_PAL_25Hz = new byte[] { 0, 1 };
	public static byte[] VIDEO_STANDARD_Reserved = new byte[] { 0, 2 };
	public static byte[] VIDEO_STANDARDD_Reserved = new byte[] { 0, 3 };
	public static byte[] VIDEO_STANDARD_NTSC_60Hz = new byte[] { 0, 4 };
	public static byte[] VIDEO_STANDARD_PAL_60Hz = new byte[] { 0, 5 };

	public static byte[] SHUTTER_POSITION_Open = new byte[] { 00, 00 };
	public static byte[] SHUTTER_POSITION_Close = new byte[] { 0, 1 };
	/// <summary>
	/// 255, 255 is 0xFFFF, which read as a signed 16-bit value is -1.
	/// </summary>
	public static byte[] SHUTTER_POSITION_Unknown = new byte[] { 255, 255 };

	public static byte[] MEMORY_STATUS_Complete = new byte[] { 00, 00 };
	/// <summary>
	/// Erase_Error has the same bytes as SHUTTER_POSITION_Unknown; read as signed 16-bit values the
	/// two errors are -1 and -2.
	/// </summary>
	public static byte[] MEMORY_STATUS_Erase_Error = new byte[] { 255, 255 };
	public static byte[] MEMORY_STATUS_Write_Error = new byte[] { 255, 254 };

	/// <summary>
	/// Palette entries use second-byte values 0 to 4.
	/// </summary>
	public static byte[] WHITE_HOT = new byte[] { 0, 0 };
	public static byte[] BLACK_HOT = new byte[] { 0, 1 };
	public static byte[] RAINBOW = new byte[] { 0, 2 };
	public static byte[] FUSION = new byte[] { 0, 3 };
	public static byte[] GLOBOW = new byte[] { 0, 4 };

	/// <summary>
	/// Selector 31 in the first byte; the second byte is 0 for STRETCH_ON and 1 for STRETCH_OFF.
	/// </summary>
	public static byte[] STRETCH_ON = new byte[] { 31, 0 };
	public static byte[] STRETCH_OFF = new byte[] { 31, 1 };

	/// <summary>
	/// Both four-byte entries end 0, 19 and differ only in their second byte, 255 or 254.
	/// </summary>
	public static byte[] ReadSnapshotLocationMemory = new byte[] { 255, 255, 0, 19 };
	public static byte[] GetSnapshotNumberByteArea = new byte[] { 255, 254, 0, 19 };

}
