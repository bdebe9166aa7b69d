/*
 * Declares the managed side of a native video capture library: enums that name the numeric codes
 * the native calls exchange, two structs laid out to match native memory, and a static class of
 * P/Invoke entry points into CaptureApi64.dll. The signatures show the call flow. A device index
 * selects a card, and a create call fills an IntPtr capture handle that the per-card calls then
 * take. A delete call releases that handle. Merge calls bundle an array of capture handles into a
 * separate merge handle, which the combined record, image and stop calls use. Every extern returns
 * an int, results come back through ref parameters, and enum values cross as uint, so callers cast
 * them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CaptureSDKDemo
{
    // CAPTURE OPERATION MODE
    #region operation mode

    /// <summary>
    /// MODE_HW:hardware capture.MODE_SW:sowftware capture
    /// </summary>
    public enum SF_CAP_API_MODE
    {
        /// <summary>
        /// Neither member has an explicit value, so HW is 0 and SW is 1; reordering these members
        /// changes the numbers sent.
        /// </summary>
        CAP_API_MODE_HW,
        CAP_API_MODE_SW,
    }
    /// <summary>
    /// DURATION_TIME:according to record time.DURATION_COUNT:according tothe frame number
    /// </summary>
    public enum SF_CAP_API_DURATION
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialized field of this type matches neither member.
        /// </summary>
        CAP_API_DURATION_TIME = 1,
        CAP_API_DURATION_COUNT = 2
    }
    #endregion

    /// <summary>
    /// define
    /// </summary>
    #region define
    ///not augumented, when augumentation , the old value for two fields
    ///augumented , the two fields of the old interleave augumented, a new frame of the old and together.
    public enum SF_AVS_DEFINE
    {
        /// <summary>
        /// This enum holds two unrelated kinds of constant: a data arrangement (0 or 1) and size
        /// limits (6, 8 and 40). Because the limits are enum members, using them as counts or array
        /// lengths needs an int cast.
        /// </summary>
        BY_DATA_UNMIXED = 0,
        BY_DATA_MIXED = 1,//MIXED : (double the height of the fields, constituted a frame full)

        BYMAX_CARD_NUMBER = 6,
        BYMAX_CHANNEL_NUMBER = 8,
        /// <summary>
        /// varity software 
        /// </summary>
        BYMAX_CHANNEL_NUMBER_V2 = 40,
    }
    public enum SF_VIDEO_DEINTERLACE
    {
        /// <summary>
        /// These mode values are what Garrovex_SetDeinterlaceMode takes in dwMode.
        /// </summary>
        VIDEO_DEINTERLACE_NONE = 0x00000000,
        VIDEO_DEINTERLACE_BLEND = 0x00000001
    }
    public enum SF_VIDEO_CONVERT
    {
        /// <summary>
        /// NONE is 0, and the two other values use separate bits, 1 and 2.
        /// </summary>
        VIDEO_CONVERT_NONE = 0x00000000,
        VIDEO_CONVERT_VERTICAL = 0x00000001,
        VIDEO_CONVERT_HORIZONTAL = 0x00000002,
    }
    public enum SF_CARD_MANAGE_SETVIDEO_CUT
    {
        /// <summary>
        /// The six codes run without a gap from 0x466 to 0x46b.
        /// </summary>
        CARD_MANAGE_SETVIDEO_DEINTERLACE = 0x466,
        CARD_MANAGE_SETVIDEO_CONVERT = 0x467,

        CARD_MANAGE_SETVIDEO_CUT_TOPX = 0x468,
        CARD_MANAGE_SETVIDEO_CUT_TOPY = 0x469,
        CARD_MANAGE_SETVIDEO_CUT_BOTTOMX = 0x46a,
        CARD_MANAGE_SETVIDEO_CUT_BOTTOMY = 0x46b,
    }
    public enum SF_CT_SEQUENCE
    {
        CAP_API_CT_SEQUENCE_FIELD = 0x00000000,
        CAP_API_CT_SEQUENCE_FRAME = 0x00000001,
    }
    public enum SF_AVS_CARD_TYPE
    {
        // BY XX
        AVS_CARD_TYPE_BYMINIRECORDER = 0x6300,
        /// <summary>
        /// The listing order is not the numeric order. For example, the two QUAD members, 0x7050
        /// and 0x7040, come after 0x70A0, and the SLIMM2 values reach 0x7230. Compare card types by
        /// exact value, not by position or range.
        /// </summary>
        AVS_CARD_TYPE_BYSDI = 0x6400,
        AVS_CARD_TYPE_BYDUO = 0x6500,
        //AIO,MINI
        AVS_CARD_TYPE_CAPTUREAIO = 0x7000,

        AVS_CARD_TYPE_CAPTUREMINI = 0x7060,
        AVS_CARD_TYPE_CAPTURESDI = 0x7070,
        AVS_CARD_TYPE_CAPTUREHDMI = 0x7080,
        AVS_CARD_TYPE_CAPTUREHDMIVGA = 0x7090,
        AVS_CARD_TYPE_CAPTUREHDMIANALOG = 0x70A0,

        AVS_CARD_TYPE_CAPTUREHDMIQUAD = 0x7050,
        AVS_CARD_TYPE_CAPTURESDIQUAD = 0x7040,

        AVS_CARD_TYPE_SLIMM2HDMIDUO = 0x7030,
        AVS_CARD_TYPE_SLIMM2SDIDUO = 0x7220,

        AVS_CARD_TYPE_SLIMM2HDMISDI = 0x7230,
        AVS_CARD_TYPE_SLIMM2HDMI = 0x7200,
        AVS_CARD_TYPE_SLIMM2SDI = 0x7210,

        AVS_CARD_TYPE_CAPTUREMINIII = 0x70B0,
        AVS_CARD_TYPE_CAPTUREMINIPRO = 0x70C0,

        AVS_CARD_TYPE_CAPTURESDIDUO = 0x70D0,
        AVS_CARD_TYPE_CAPTUREHDMIDUO = 0x70E0,
    }

    /// <summary>
    /// format
    /// </summary>
    #region format
    public enum SF_AVS_VIDEO_SOURCE
    {
        /// <summary>
        /// The codes are sparse, with no 3, 6 or 0x0A through 0x0F, so they cannot index an array
        /// directly. The unpadded 0x0000021 is simply 0x21, one above HDMI.
        /// </summary>
        AVS_VIDEO_SOURCE_CVBS = 0x00000000,
        AVS_VIDEO_SOURCE_YC = 0x00000001,
        AVS_VIDEO_SOURCE_YUV = 0x00000002,
        AVS_VIDEO_SOURCE_SDI = 0x00000004,
        AVS_VIDEO_SOURCE_ASI = 0x00000005,
        AVS_VIDEO_SOURCE_Y_CVBS = 0x00000007,
        AVS_VIDEO_SOURCE_U_CVBS = 0x00000008,
        AVS_VIDEO_SOURCE_V_CVBS = 0x00000009,
        AVS_VIDEO_SOURCE_CVBS2 = 0x00000010,
        AVS_VIDEO_SOURCE_SDI_2 = 0x00000011,
        AVS_VIDEO_SOURCE_ASI_2 = 0x00000012,
        AVS_VIDEO_SOURCE_HDMI = 0x00000020,
        AVS_VIDEO_SOURCE_VGA = 0x0000021,
    }
    public enum SF_AVS_AUDIO_SOURCE
    {
        /// <summary>
        /// RCA is 0, so a uint that was never set reads as the RCA source.
        /// </summary>
        AVS_AUDIO_SOURCE_RCA = 0x00000000,
        AVS_AUDIO_SOURCE_SDI = 0x00000001,
        AVS_AUDIO_SOURCE_XLR = 0x00000002,
        AVS_AUDIO_SOURCE_SDI_2 = 0x00000012,
        AVS_AUDIO_SOURCE_HDMI = 0x00000020,
    }
    public enum SF_AVS_VIDEO_OUTPUT
    {
        /// <summary>
        /// Each second-connector member is its first-connector member plus 0x10: CVBS 0 becomes
        /// CVBS_2 0x10, SDI 1 becomes 0x11, and ASI 2 becomes 0x12.
        /// </summary>
        AVS_VIDEO_OUTPUT_CVBS = 0x00000000,
        AVS_VIDEO_OUTPUT_SDI = 0x00000001,
        AVS_VIDEO_OUTPUT_ASI = 0x00000002,
        AVS_VIDEO_OUTPUT_YC = 0x00000003,
        AVS_VIDEO_OUTPUT_YUV = 0x00000004,
        AVS_VIDEO_OUTPUT_CVBS_2 = 0x00000010,
        AVS_VIDEO_OUTPUT_SDI_2 = 0x00000011,
        AVS_VIDEO_OUTPUT_ASI_2 = 0x00000012,
        AVS_VIDEO_OUTPUT_HDMI = 0x00000020,
    }
    public enum SF_AVS_AUDIO_OUTPUT
    {
        /// <summary>
        /// The same +0x10 pattern as the video outputs holds here: RCA 0 becomes RCA_2 0x10, and
        /// SDI 2 becomes SDI_2 0x12.
        /// </summary>
        AVS_AUDIO_OUTPUT_RCA = 0x00000000,
        AVS_AUDIO_OUTPUT_SDI = 0x00000002,
        AVS_AUDIO_OUTPUT_RCA_2 = 0x00000010,
        AVS_AUDIO_OUTPUT_SDI_2 = 0x00000012,
        AVS_AUDIO_OUTPUT_HDMI = 0x00000020,
    }
    public enum SF_AVS_SYNC_SOURCE
    {
        /// <summary>
        /// Zero means the CVBS source, not the internal clock, so a zeroed value selects CVBS.
        /// Internal is the largest code, 0x80.
        /// </summary>
        AVS_SYNC_SOURCE_INTERNAL = 0x00000080,   // Internal clock
        AVS_SYNC_SOURCE_GENLOCK = 0x00000020,   // Baseband Analog external synchronization signal
        AVS_SYNC_SOURCE_CVBS = 0x00000000,   // CVBS label source
        AVS_SYNC_SOURCE_SDI = 0x00000004,   // SDI label source
        AVS_SYNC_SOURCE_SDI_2 = 0x00000005,   // SDI 2 label source
    }
    /// <summary>
    /// The codes have gaps: nothing from 0x04 to 0x08, from 0x2F to 0x58, or from 0x5C to 0x63. A
    /// loop from 0 up to AVS_VIDEO_MODE_MAX therefore visits numbers that name no mode.
    /// </summary>
    public enum SF_AVS_VIDEO_MODE
    {
        /// <summary>
        /// 标清
        /// </summary>
        #region 标清
        AVS_VIDEO_MODE_NTSC = 0x00000000,// SD
        AVS_VIDEO_MODE_PAL = 0x00000001,// SD

        AVS_VIDEO_MODE_720_576P_50 = 0x00000002,   // 720 by 576
        AVS_VIDEO_MODE_720_480P_60 = 0x00000003,   // 720 by 480
        #endregion

        /// <summary>
        /// 高清
        /// </summary>
        #region 高清
        AVS_VIDEO_MODE_720P_2398_296M = 0x00000009,   // 720P24  59.40 Mhz
        AVS_VIDEO_MODE_720P_24_296M = 0x0000000A,   // 720P24  59.40 Mhz
        AVS_VIDEO_MODE_720P_25_296M = 0x0000000B,   // 720P25  74.25 Mhz
        AVS_VIDEO_MODE_720P_30_296M = 0x0000000C,   // 720P30  74.25 Mhz
        AVS_VIDEO_MODE_720P_2997_296M = 0x0000000D,   // 720P30  74.25 Mhz
        AVS_VIDEO_MODE_720P_50_296M = 0x0000000E,   // 720P30  148.50 Mhz
        AVS_VIDEO_MODE_720P_60_296M = 0x0000000F,   // 720P30  148.50 Mhz
        AVS_VIDEO_MODE_720P_5994_296M = 0x00000010,   // 720P30  148.50 Mhz

        AVS_VIDEO_MODE_QCIF_160 = 0x00000011,
        AVS_VIDEO_MODE_QCIF_NTSC = 0x00000012,
        AVS_VIDEO_MODE_QCIF_PAL = 0x00000013,
        AVS_VIDEO_MODE_CIF_NTSC_320 = 0x00000014,
        AVS_VIDEO_MODE_CIF_NTSC = 0x00000015,
        AVS_VIDEO_MODE_CIF_PAL = 0x00000016,
        AVS_VIDEO_MODE_CIF_PAL_384 = 0x00000017,
        AVS_VIDEO_MODE_DCIF = 0x00000018,
        AVS_VIDEO_MODE_2CIF = 0x00000019,
        AVS_VIDEO_MODE_D1_PAL = 0x0000001A,
        AVS_VIDEO_MODE_D1_NTSC = 0x0000001B,
        AVS_VIDEO_MODE_D1_768 = 0x0000001C,
        AVS_VIDEO_MODE_D1_856 = 0x0000001D,

        AVS_VIDEO_MODE_1080P_25 = 0x0000001E,   // 1080P25 74.25 Mhz +
        AVS_VIDEO_MODE_1080I_50_274M = 0x0000001F,   // 1080I  +
        AVS_VIDEO_MODE_1080I_60 = 0x00000020,   // 1080I  +
        AVS_VIDEO_MODE_1080I_5994 = 0x00000021,   // 1080I  +
        AVS_VIDEO_MODE_1080P_30 = 0x00000022,   // 1080P30 +
        AVS_VIDEO_MODE_1080P_2997 = 0x00000023,   // 1080P30 +
        AVS_VIDEO_MODE_1080P_24 = 0x00000024,   // 1080P24 +
        AVS_VIDEO_MODE_1080P_2398 = 0x00000025,   // 1080P2398 +
        AVS_VIDEO_MODE_1080PSF_30 = 0x00000026,   // 1080PSF30  +
        AVS_VIDEO_MODE_1080PSF_25 = 0x00000027,   // 1080PSF25  +
        AVS_VIDEO_MODE_1080PSF_24 = 0x00000028,   // 1080PSF24  +
        AVS_VIDEO_MODE_1080PSF_2398 = 0x00000029,   // 1080PSF2398  +
        AVS_VIDEO_MODE_1080P_50 = 0x0000002A,   // 1080P50  
        AVS_VIDEO_MODE_1080P_5994 = 0x0000002B,   // 1080P59.94  
        AVS_VIDEO_MODE_1080P_60 = 0x0000002C,   // 1080P60  
        
        AVS_VIDEO_MODE_2048_1080_24 = 0x0000002D,   // 2048 by 1080 24p	   + 
        AVS_VIDEO_MODE_2048_1080_2398 = 0x0000002E,   // 2048 by 1080 23.98p  + 
        #endregion

        /// <summary>
        /// 电脑
        /// </summary>
        #region 电脑
        AVS_VIDEO_MODE_XGA_1024_768_75 = 0x00000059,  //    1024by768 
        AVS_VIDEO_MODE_VGA_640_480_60 = 0x0000005A,  //       640by480   	60hz				
        AVS_VIDEO_MODE_VGA_960_540_60 = 0x0000005B,  // 　    960by540     60hz           		

        AVS_VIDEO_MODE_SVGA_800_600_60 = 0x00000064,  //　　　　　800 by 600
        AVS_VIDEO_MODE_XGA_1024_768_60 = 0x00000065,   // 　    XGA 1024 by 768			60Hz
        AVS_VIDEO_MODE_WXGA_1280_768_60 = 0x00000066,   // 　   WXGA 1280 by 768 			60Hz
        AVS_VIDEO_MODE_SXGA_1280_1024_60 = 0x00000067,
        AVS_VIDEO_MODE_1280_960_60 = 0x00000068,

        AVS_VIDEO_MODE_WXGA_1360_768_60 = 0x00000069,  //　WXGA 1360 by 768
        AVS_VIDEO_MODE_WXGA_1366_768_60 = 0x0000006A,  // WXGA 1366 by 768
        AVS_VIDEO_MODE_UXGA_1600_1200_60 = 0x0000006B,  // 　　　　UXGA 1600 by 1200
        AVS_VIDEO_MODE_SXGA_1400_1050_60 = 0x0000006C,  // 　　SXGA 1400 by 1050
        /// <summary>
        /// These two are written as short hex literals but belong to the same run: 0x6D and 0x6E
        /// sit between 0x6C and 0x6F.
        /// </summary>
        AVS_VIDEO_MODE_1280_800_60 =0x6D,    // 　　Wuxga1280 by 800
        AVS_VIDEO_MODE_1440_900_60 =0x6E,    // 　　Wxga1440 by 900

        AVS_VIDEO_MODE_1920_1035_60 = 0x0000006F,  //　WXGAPlus1920by1035
        AVS_VIDEO_MODE_1680_1050_60 = 0x00000070,  //　WXGAPlus1680by1050
        AVS_VIDEO_MODE_VGA_1440_1050_60 = 0x00000071,    //　VGA1400by1050
        AVS_VIDEO_MODE_VGA_1440_1080_60 = 0x00000072,    //　VGA1440by1080
        AVS_VIDEO_MODE_VGA_1920_1200_60 = 0x00000073,    //　VGA1920by1200
        AVS_VIDEO_MODE_1600_900_60 = 0x00000074,    //　VGA1600X900
        #endregion        

        AVS_VIDEO_MODE_USER_DEFINE = 0x00000075,    // user
        /// <summary>
        /// With no explicit value, MAX takes one more than USER_DEFINE: 0x75 + 1 = 0x76 (118).
        /// Because of the gaps, it is an upper bound and not a count of modes.
        /// </summary>
        AVS_VIDEO_MODE_MAX,
    }

    public enum SF_AVS_AUDIO_CHANNEL
    {
        /// <summary>
        /// Only the first member is explicit; the rest count up to 1, 2 and 3, so the declaration
        /// order defines the codes.
        /// </summary>
        AVS_AUDIO_CHANNEL_2CH_16BIT_48K = 0,
		AVS_AUDIO_CHANNEL_4CH_16BIT_48K,
		AVS_AUDIO_CHANNEL_2CH_24BIT_48K,
		AVS_AUDIO_CHANNEL_4CH_24BIT_48K,		
	}
	
	public enum SF_AVS_AUDIO_WINDOW
    {
        NO_SHOW_MODE = 0x00000000,
        WINDOW_VERTICAL_UP_MODE = 0x00000001,
        WINDOW_VERTICAL_DOWN_MODE = 0x00000002,
        WINDOW_HORIZONTAL_RIGHT_MODE = 0x00000003,
        WINDOW_HORIZONTAL_LEFT_MODE = 0x00000004,
        /// <summary>
        /// At 5, this is one above the last direction value, HORIZONTAL_LEFT (4).
        /// </summary>
        WINDOW_MAX_MODE = 0x00000005
    }
    
    public enum SF_AVS_RELAY
    {
        /// <summary>
        /// Each group starts at its own decade: audio relays are 0 and 1, video relays start at
        /// 0x0A, and ASI relays start at 0x14.
        /// </summary>
        AVS_RELAY_AUDIO_RCA = 0x00000000,
        AVS_RELAY_AUDIO_XLR = 0x00000001,
        AVS_RELAY_VIDEO_CVBS = 0x0000000A,
        AVS_RELAY_VIDEO_SDI = 0x0000000B,
        AVS_RELAY_VIDEO_SDI2 = 0x0000000C,
        AVS_RELAY_VIDEO_ASI = 0x00000014,
        AVS_RELAY_VIDEO_ASI2 = 0x00000015
    }
    
    public enum SF_AVS_RELAY_MODE
    {
        /// <summary>
        /// LOOPBACK is 0, so a zeroed relay mode means loopback rather than normal.
        /// </summary>
        AVS_RELAY_MODE_LOOPBACK = 0x00000000,
        AVS_RELAY_MODE_NORMAL = 0x00000001
    }	
	#endregion
    #endregion
	
	/// <summary>
	/// SF_STRUCT table
	/// </summary>
	#region SF_STRUCT   
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FILTER_CAPTURE
    {
        /// <summary>
        /// The fields are in native layout order: five 4-byte integers (20 bytes), then three
        /// inline 256-char buffers. With CharSet.Unicode each char takes 2 bytes, so each buffer is
        /// 512 bytes and the struct is 20 + 3 × 512 = 1556 bytes.
        /// </summary>
        public uint uiCardType;
        public uint uicardindex;
        public int lSerialNumber;
        public int lChannelIndex;
        public int lDIPNumber;
        /// <summary>
        /// ByValArray embeds the characters in the struct instead of a pointer. When this struct is
        /// marshaled to native code, the array must hold exactly 256 elements, because the
        /// marshaler rejects an embedded array whose length differs from SizeConst.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public char[] chCardName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public char[] chVideoFilterName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public char[] chAudioFilterName;
    }

    #region SF_RECT
    [StructLayout(LayoutKind.Sequential)]
    public struct SF_RECT
    {
        /// <summary>
        /// The struct holds four 4-byte ints in this order, 16 bytes in all; changing the field
        /// order changes which edge the native side reads.
        /// </summary>
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
    #endregion

    #region SF_CARD_MANAGE_SETVIDEO
    public enum SF_VIDEO_COLOR   // enum  ID;
    {
        /// <summary>
        /// The IDs are 0 to 3 with no gaps.
        /// </summary>
        CAP_API_VIDEO_COLOR_ADJUSTMENT_BRIGHTNESS = 0x00000000,
        CAP_API_VIDEO_COLOR_ADJUSTMENT_CONTRAST = 0x00000001,
        CAP_API_VIDEO_COLOR_ADJUSTMENT_HUE = 0x00000002,
        CAP_API_VIDEO_COLOR_ADJUSTMENT_SATURATION = 0x00000003,
    }
    #endregion
    
    #region SF_ERRORCODE
    public enum SF_ERRORCODE
    {
        /// <summary>
        /// Zero is success. The standard failures run from 1 to 9, and the other codes start at
        /// 100, so a nonzero result outside 1 to 9 is not one of the standard codes.
        /// </summary>
        SF_OK = 0x00000000,
        
        #region Standard Error code
        // Underlying function does not support the requested information
        EF_ERROR_PARAMETER = 0x00000001,
        // Unspecified type
        EF_UNSPECIFIED_TYPE = 0x00000002,
        // The operation can not be performed because the device is in use or the resource are not available for use
        EF_ACCESSDENIED = 0x00000003,
        //Failed without specifying the type
        EF_FAIL = 0x00000004,
        //Invalid handle
        EF_HANDLE = 0x00000005,
        //Not supported interface
        EF_NOINTERFACE = 0x00000006,
        //Out of memory
        EF_OUTOFMEMORY = 0x00000007,
        // Invalid pointer
        EF_POINTER = 0x00000008,
        // Software error
        EF_UNEXPECTED = 0x00000009,
        #endregion

        #region Other Error code
        EF_EXEC_EMPTY = 100,
        #endregion
    }
    #endregion
	
	#region SF_DEMOSTATE
    public enum SF_DEMOSTATE
    {
        /// <summary>
        /// Every nonzero state is its own bit (1, 2, 4 … 128), so states can be combined with | and
        /// tested with &amp;. STOP is 0, so it cannot be detected with &amp;; compare the whole
        /// value with 0 instead.
        /// </summary>
        SF_DEMO_STATE_STOP = 0,
        SF_DEMO_STATE_PREVIEW = 1,
        SF_DEMO_STATE_CAP_IMAGE = 2,
        SF_DEMO_STATE_RECORD = 4,
        SF_DEMO_STATE_CALLBACK_VIDEO = 8,
        SF_DEMO_STATE_CALLBACK_AUDIO = 16,
        SF_DEMO_STATE_CALLBACK_ESTS = 32,
        SF_DEMO_STATE_NOINIT = 64,
        SF_DEMO_STATE_NOINPUT = 128,
    }
	#endregion
	
	#region SF_IMAGETYPE
    public enum SF_IMAGETYPE
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is not an image type.
        /// </summary>
        IMAGE_TYPE_BMP = 0x00000001,
        IMAGE_TYPE_JPG = 0x00000002,
        IMAGE_TYPE_PNG = 0x00000003,
        IMAGE_TYPE_TIFF = 0x00000004,
        IMAGE_TYPE_YUY2 = 0x00000005,
    }
    #endregion
	
	#region SF_VIDEO_PIN_FIRST
    public enum SF_VIDEO_PIN_FIRST
    {
        /// <summary>
        /// The three codes are consecutive, 0x49c to 0x49e.
        /// </summary>
        VIDEO_PIN_FIRST_COLOR = 0x49c,
        VIDEO_PIN_FIRST_CXCY = 0x49d,
        VIDEO_PIN_FIRST_FPS = 0x49e,
    }
	#endregion
    #endregion
	
	/// <summary>
	/// CSAPI method table
	/// </summary>
	#region CSAPI method table
    public delegate int VIDEOEVENTCALLBACK(
        IntPtr pobj,
        IntPtr pdata,
        UInt32 len,
        UInt32 width,
        UInt32 height,
        UInt32 starttime,
        UInt32 endtime);

    /// <summary>
    /// Each member is an extern entry point into CaptureApi64.dll. The runtime loads the DLL on the
    /// first call into it and not when the class loads. A missing DLL or export therefore fails at
    /// that call, with DllNotFoundException or EntryPointNotFoundException.
    /// </summary>
    internal static class CaptureAPI
    {
		#region Ungroup method
		
        /// <summary>
        /// Most imports here set no CharSet and use the default; only the ones that exchange text
        /// or descriptor structs set CharSet.Unicode.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_Initialize();

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_Uninitialize();

        /// <summary>
        /// The struct goes by ref, so whatever the native side writes into it is visible in the
        /// caller's variable after the call.
        /// </summary>
        [DllImport("CaptureApi64.dll", CharSet = CharSet.Unicode)]
        public static extern int Garrovex_GetDeviceInfo(ref ALRONIA_PROPERTY_CAPTURE Capture_Device);
		#endregion
		
		/// <summary>
		///      Group 1
		/// </summary>
		#region device info 
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetDeviceType(
            uint dwDeviceIndex,
            ref uint pdwDeviceType);

        /// <summary>
        /// No buffer length is passed, so the StringBuilder's capacity is the only room the native
        /// side has. Create it with enough capacity for the longest name before calling.
        /// CharSet.Unicode makes the buffer UTF-16.
        /// </summary>
        [DllImport("CaptureApi64.dll", CharSet = CharSet.Unicode)]
        public static extern int Garrovex_GetDeviceName(
            uint nDeviceIndex,
            System.Text.StringBuilder szDeviceName);

        /// <summary>
        /// The serial number comes back as one uint through the ref parameter, not as text.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetDeviceSerialNum(
            uint dwDeviceIndex,
            ref uint pbySerialNum);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetBoardVersion(
            uint dwDeviceIndex,
            ref uint BoardVersion);

        /// <summary>
        /// Like the board and FPGA queries next to it, this writes one uint version value through
        /// the ref parameter.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetDeviceVersion(
            uint dwDeviceIndex,
            ref uint dwVersion);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetFpgaVersion(
            uint dwDeviceIndex,
            ref uint dwVersion);
        #endregion

		#region INITIATE AND DELETE CAPTURE PROCESS OBJECT
		/// <summary>
		///   Group 3 
		///       INITIATE AND DELETE CAPTURE PROCESS OBJECT
		/// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_CreateCaptureObject(
            uint dwDeviceIndex,
            IntPtr hWnd,
            ref IntPtr phCaptureObject,
            IntPtr hwAudioLeft,
            IntPtr hwAudioRight);

        /// <summary>
        /// This is the same as Garrovex_CreateCaptureObject plus dwModel. Release the handle it
        /// returns the same way.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_CreateCaptureObjectEx(
            uint dwDeviceIndex,
            IntPtr hWnd,
            ref IntPtr phCaptureObject,
            IntPtr hwAudioLeft,
            IntPtr hwAudioRight,
            uint dwModel);

        /// <summary>
        /// The handle is passed by value, so the caller's IntPtr still holds the old value after
        /// this call. Clear the variable so later calls do not reuse a released handle.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_DeleteCaptureObject(
            IntPtr hCaptureObject);
        #endregion

		#region VIDEO InPut
		/// <summary>
		///        VIDEO InPut
		///            Group 4 
		///              SelectVideoSource
		///              VideoColorInfomation
		///              VideoColorSpace
		///              SetVideoFormat
		///        Audio InPut
		///           Group 5
		///           SelectAudioSource
		///           AudioInfomation
		///           
		///         Synchronization
		///           Group 2
		///           SynchronizationSource
		///                 
		/// </summary>
		#region Group 4 
		#region  SelectVideoSource
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoSourceSupported(
            IntPtr hCaptureObject,
            uint dwCardType,
            ref AVSTD_VIDEO_SOURCE_SUPPORT source_supported);

        /// <summary>
        /// The source is a plain uint, so an SF_AVS_VIDEO_SOURCE value must be cast before it is
        /// passed.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoSource(
            IntPtr hCaptureObject,
            uint dwVideoSource);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoSource(
            IntPtr hCaptureObject,
            ref uint pdwVideoSource);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_ShowVideoProperty(
            IntPtr hCaptureObject,
            IntPtr hWnd);

        /// <summary>
        /// lType selects what to query, and the result is written into lStatus through the ref.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetLockStatus( 
            IntPtr hCaptureObject,
            uint lType,
            ref uint lStatus);
        #endregion

		#region  VideoColorInfomation
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoColorSpaceSupported(
            IntPtr hCaptureObject,
            uint dwCardtype,
            ref AVSTD_COLOR_SPACE_SUPPORT colorspace_supported);
        #endregion

		#region  VideoColorSpace       
        /// <summary>
        /// The colour space is set and read back as plain uint codes through this pair.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoColorSpace(
            IntPtr hCaptureObject,
            uint dwColorSpace);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoColorSpace(
            IntPtr hCaptureObject,
            ref uint pdwColorSpace);
        #endregion
		
		#region SetVideoFormat
        /// <summary>
        /// The format is passed as a plain uint; any enum value must be cast first.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoFormat(
            IntPtr hCaptureObject,
            uint dwVideoFormat);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoFormat(
            IntPtr hCaptureObject,
            ref uint pdwVideoFormat);
        #endregion
        #endregion
		
		#region  Group 5
		#region SelectAudioSource
        /// <summary>
        /// The audio format is set and read back as plain uint codes through this pair.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetAudioFormat(
            IntPtr hCaptureObject,
            uint dwAudioFormat);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetAudioFormat(
            IntPtr hCaptureObject,
            ref uint pdwAudioFormat);

		#endregion 

		#region AudioInfomation
        /// <summary>
        /// Set and Get share the same uint parameter shape as the other format pairs here.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetSyncFormat(
            IntPtr hCaptureObject,
            uint dwSyncFormat);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetSyncFormat(
            IntPtr hCaptureObject,
            ref uint pdwSyncFormat);

        #endregion
        #endregion
		
		#region Group 2
		#region SynchronizationSource
        /// <summary>
        /// This takes only a card type and no capture handle, so its signature does not need a
        /// created capture object.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoResolutionSupported(
            uint dwCardType,
            ref AVSTD_VIDEO_MODE_SUPPORT videomode_supported);

        /// <summary>
        /// Width, height and frame duration all come back through ref parameters. lModel is an int
        /// passed by value here, while the merge version takes a uint.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoResolutionEx(
            IntPtr hCaptureObject,
            ref uint lVideoWidth,
            ref uint lVideoHeight,
            ref uint lFrameDuration,
            int lModel);
        #endregion
        #endregion 

        #region Group 5
        #region SelectAudioSource
        /// <summary>
        /// Besides the capture handle, this takes the card type, which can come from
        /// Garrovex_GetDeviceType.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetAudioSourceSupported(
            IntPtr hCaptureObject,
            uint dwCardType,
            ref AVSTD_AUDIO_SOURCE_SUPPORT source_supported);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetAudioSource(
            IntPtr hCaptureObject,
            uint dwAudioSource);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetAudioSource(
            IntPtr hCaptureObject,
            ref uint pdwAudioSource);

		#endregion
		#endregion
		#endregion 
		#endregion

		#region CAPTURE_MANAGE
		#region Group 10
		#region CAPTURE_MANAGE_VIDEO 
		#region SF_CARD_MANAGE_SETVIDEO  		 
		/// <summary>
		///      Group 10
		///          CAPTURE_MANAGE_VIDEO
		///                 SF_CARD_MANAGE_SETVIDEO
		///                 SF_CARD_MANAGE_SETVIDEO_CUT
		/// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoColorAdjustment(
            IntPtr hCaptureObject,
            ref CAPTURE_VIDEO_COLOR_ADJUSTMENT pVideoColorAdjustment);

        /// <summary>
        /// The struct goes by ref, so the native side fills the caller's variable with the current
        /// adjustment values.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoColorAdjustment(
            IntPtr hCaptureObject,
            ref CAPTURE_VIDEO_COLOR_ADJUSTMENT pVideoColorAdjustment);
		#endregion 

		#region SF_CARD_MANAGE_SETVIDEO_CUT
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetDeinterlaceMode(
            IntPtr hCaptureObject,
            uint dwMode);

        /// <summary>
        /// The mode is written back through the ref, as a uint.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetDeinterlaceMode(
            IntPtr hCaptureObject,
            ref uint dwMode);

        /// <summary>
        /// The rotate mode is set and read back as plain uint codes through this pair.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoRotateMode(
            IntPtr hCaptureObject,
            uint dwMode);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoRotateMode(
            IntPtr hCaptureObject,
            ref uint dwMode);


        /// <summary>
        /// The setter passes the whole 16-byte SF_RECT by value, while the getter below passes it
        /// by ref so the native side can fill it.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetVideoClippingRect(
            IntPtr hCaptureObject,
            SF_RECT rcClippingRect);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoClippingRect(
            IntPtr hCaptureObject,
            ref SF_RECT rcClippingRect);
		#endregion 
		#endregion
		#endregion
		
		#region Group 8
		#region CAPTURE_GRAB_SINGLE_IMAGE
        /// <summary>
        /// lpBmpData goes as a pointer to its first element and carries no length, so plBufferSize
        /// is the only size the native side receives. Keep it no larger than lpBmpData.Length. It
        /// is passed by ref, so the native side can also write a value back into it. bOverlayMix is
        /// a uint, not a bool.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_CaptureSingleImageToBuffer(
            IntPtr hCaptureObject,
            byte[] lpBmpData,
            ref uint plBufferSize,
            uint bOverlayMix,
            uint dwTimeout);
        #endregion
		#endregion
		
		#region Group 11
		#region SF_CAP_API_CAPTURE_
		#region CAPTURE_  Image
		
		/// <summary>
		///      
        ///       11  SF_CAP_API_CAPTURE_IMAGE
        ///              CAP_API_CAPTURE_IMAGE_JPG
       /// </summary>
        [DllImport("CaptureApi64.dll", CharSet = CharSet.Unicode)]
        public static extern int Garrovex_CaptureImageStart(
            IntPtr hCaptureObject,
            ref CAPTURE_IMAGE_DEC pCaptureImageInfo);

        /// <summary>
        /// The image type is a uint, so an SF_IMAGETYPE value must be cast.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_CaptureImageStop(
            IntPtr hCaptureObject,
            uint dwImageType);
		#endregion

        #region CAPTURE_RECORD__NetStream 
        /// <summary>
        /// phRecordObject receives a separate handle, but Garrovex_StopRecordFile stops recording
        /// through the capture handle alone.
        /// </summary>
        [DllImport("CaptureApi64.dll", CharSet = CharSet.Unicode)]
        public static extern int Garrovex_StartRecordFile(
            IntPtr hCaptureObject,
            ref IntPtr phRecordObject,
            ref CAPTURE_RECORD_DEC pCaptureRecordInfo);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_StopRecordFile(
            IntPtr hCaptureObject);

        /// <summary>
        /// This takes the same descriptor type as recording. The streaming handle comes back in
        /// phNetStreamingObject, and Garrovex_StopNetStreaming stops it through the capture handle.
        /// </summary>
        [DllImport("CaptureApi64.dll", CharSet = CharSet.Unicode)]
        public static extern int Garrovex_StartNetStreaming(
            IntPtr hCaptureObject,
            ref IntPtr phNetStreamingObject,
            ref CAPTURE_RECORD_DEC pCaptureNetStream);

        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_StopNetStreaming(
            IntPtr hCaptureObject);

        /// <summary>
        /// The elapsed time comes back through the ref uint; the merge object has its own query,
        /// Garrovex_GetMergeRecordDuration.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetRecordDuration(
            IntPtr hCaptureObject,
            ref uint ulTime);

        #endregion

        #region CAPTURE_ Preview       
        /// <summary>
        /// bPreviewState here is a uint, unlike the bool in Garrovex_SetPreviewDialog.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetPreviewState(
            IntPtr hCaptureObject,
            uint lType,
            uint bPreviewState);


        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_Interface_Testing();

        /// <summary>
        /// A bool parameter marshals by default as a 4-byte Win32 BOOL, so true arrives as nonzero.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetPreviewDialog(
            IntPtr hCaptureObject,
            IntPtr hwndPreview,
            bool bPreviewState);
        #endregion 
		#endregion

        #region Callback Interface
        /// <summary>
        /// The marshaler makes a native function pointer from the delegate, but that pointer does
        /// not keep the delegate alive. Keep a reference, for example in a field, for as long as
        /// the native side may call back. Otherwise the garbage collector can reclaim the delegate
        /// while callbacks are still coming.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_SetEventCallback(
            IntPtr hCaptureObject,
            VIDEOEVENTCALLBACK lpCallback,
            IntPtr lpUserData);
        #endregion

		#endregion

        #region Merge
        /// <summary>
        /// The array is passed as a pointer to its first element. lMergeCount must not exceed
        /// hArrCaptureObject.Length, or the native side reads past the array. The returned merge
        /// handle is used by the Start/Stop and Merge* calls below, not by the single-object calls.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_CreateMergeCaptureObject(
            ref IntPtr phMergeCaptureObject,
            IntPtr[] hArrCaptureObject,
            bool bOtherAudio,
            uint lMergeCount,
            uint lFirstIndex);

        /// <summary>
        /// This ends the merge object created by Garrovex_CreateMergeCaptureObject. It takes the
        /// merge handle, not the per-card handles.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_StopMergeCaptureObject(
            IntPtr hMergeCaptureObject);

        /// <summary>
        /// This uses the same descriptor type as Garrovex_StartRecordFile, but it takes the merge
        /// handle and returns no separate record handle.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_StartCombinedRecord(
            IntPtr hMergeCaptureObject,
            ref CAPTURE_RECORD_DEC pCaptureRecordInfo);
        
        /// <summary>
        /// This takes the merge handle that was passed to Garrovex_StartCombinedRecord.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_StopCombinedRecord(
            IntPtr hMergeCaptureObject);

        /// <summary>
        /// lMergeCount and lFirstIndex are passed by ref here, so this call can fill them in. The
        /// returned values can then be passed to Garrovex_CreateMergeCaptureObject.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetVideoMergeResolution(
            IntPtr[] hArrCaptureObject,
            ref uint lVideoWidth,
            ref uint lVideoHeight,
            ref uint lFrameDuration,
            ref uint lMergeCount,
            ref uint lFirstIndex,
            uint lModel);
        /// <summary>
        /// This works like Garrovex_GetRecordDuration, but it reads the merge object's time into
        /// ulTime.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_GetMergeRecordDuration(
            IntPtr hMergeCaptureObject,
            ref uint ulTime);
        /// <summary>
        /// This mirrors Garrovex_CaptureImageStart with the same descriptor type, but it acts on
        /// the merge handle.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_MergeImageStart(
            IntPtr hMergeCaptureObject,
            ref CAPTURE_IMAGE_DEC pCaptureImageInfo);

        /// <summary>
        /// The image type is a uint, as in Garrovex_CaptureImageStop, and the call takes the merge
        /// handle.
        /// </summary>
        [DllImport("CaptureApi64.dll")]
        public static extern int Garrovex_MergeImageStop(
            IntPtr hMergeCaptureObject,
            uint dwImageType);

        #endregion

	}
	#endregion
}
