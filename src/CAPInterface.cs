/*
 * Declares the enums and the sequential, Unicode-marshalled structs that CaptureAPI hands to the
 * native capture library, which fills or reads them in place. Field order, field types and the
 * SizeConst of each ByValArray set the memory layout the native side expects, so reordering,
 * retyping or resizing any of them changes every offset after it. Each ByValArray field must be
 * given an array of exactly SizeConst elements before the struct is marshalled. MainWindow does
 * this for ALRONIA_PROPERTY_CAPTURE before passing it by ref.
 */
using System;
using System.Runtime.InteropServices;

namespace CaptureSDKDemo
{
    public enum AVS_CHANNEL_FORMAT : int
    {
        /// <summary>
        /// Only this member has an explicit value, so the rest count up from it: AUTO is 0, RGB32
        /// is 1, and so on, up to AVSSAMPLE_FMT_S32 at 9.
        /// </summary>
        AVSC_F_TYPE_UNKNOWN = -1,
        AVSC_F_TYPE_AUTO,
        AVSC_F_TYPE_RGB32,
        AVSC_F_TYPE_YUY2,
        AVSC_F_TYPE_YUV420P,
        AVSC_F_TYPE_RGB24,
        AVSC_F_TYPE_BGRA,
        AVSC_F_TYPE_ARGB,
        AVSC_F_TYPE_ASI,
        AVSSAMPLE_FMT_S16,
        AVSSAMPLE_FMT_S32
    }

    public enum CAPTURE_API_RECORD_MUX_TYPE : int
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 of this enum matches no named member.
        /// </summary>
        CAP_API_RECORD_MUX_MPG = 1,
        CAP_API_RECORD_MUX_MP4 = 2,
        CAP_API_RECORD_MUX_AVI = 3,
        CAP_API_RECORD_MUX_ASF = 4,
        CAP_API_RECORD_MUX_FLV = 5,
        CAP_API_RECORD_MUX_WMV = 6, 
        CAP_API_RECORD_MUX_TS = 7,
        CAP_API_RECORD_MUX_SCF = 8
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ALRONIA_PROPERTY_CAPTURE        //字节和卡的总数
    {
        public uint uiTotalCardNumber;        //卡的总数
        public uint uiCardTypeNumber;            //多少种类型的卡
        public uint uiFilterNumber;            //总共的DirectShow设备的数量
        /// <summary>
        /// Both arrays are inlined in the struct rather than passed as pointers, so the struct's
        /// size grows with BYMAX_CARD_NUMBER and with the fixed 24 filter entries.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)SF_AVS_DEFINE.BYMAX_CARD_NUMBER)]
        public CAPTURE_CARD_NUMINFO[] td_CardNumInfo;    //每一种卡的卡数和VID，卡的类型
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public FILTER_CAPTURE[] td_CaptureFilter;    //设备上的卡的信息，布局同上
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AVSTD_AUDIO_SOURCE_SUPPORT   //某一种类型的卡支持的音频输入
    {
        public int uiCardtype;         //卡的类型
        /// <summary>
        /// Declared as IntPtr, this field is 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// That moves the offset of the array after it, and being private it can't be read from
        /// outside the struct.
        /// </summary>
        private IntPtr uiAudioSourceNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] dwAudioSource;        //支持的音频输入 
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct AVSTD_COLOR_SPACE_SUPPORT  //某一种类型的卡支持的颜色空间
    {
        public int uiCardtype;         //卡的类型
        private IntPtr uiColorSpaceNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] dwColorSpace;        //支持的颜色空间 
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct AVSTD_VIDEO_MODE
    {
        public int lVideoModel;
        public int lVideoWidth;
        public int lVideoHeight;
        public int lFrameDuration;
        public int lColorSpace;
    }
    
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct AVSTD_VIDEO_MODE_SUPPORT   //卡支持的视频输入/模式
    {
        public int uiCardtype;         //卡的类型
        private IntPtr uiVideoModeNumber;  //多少个视频模式
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        private AVSTD_VIDEO_MODE[] td_VideoMode;  //视频模式结构
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct AVSTD_VIDEO_SOURCE_SUPPORT  //某一种类型的卡支持的视频输入
    {
        public int uiCardtype;         //卡的类型
        private IntPtr uiVideoSourceNumber; 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public uint[] dwVideoSource;   //支持的视频输入
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct CAPTURE_CARD_NUMINFO
    {
        public uint uiCardType;
        public uint uiCardNumber;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct CAPTURE_VIDEO_RESOLUTION
    {
        public uint dwVersion;                // 结构的版本。
        public uint dwVideoResolution;        // 视频的输入分辨率 
	    /// <summary>
	    /// Kept as int rather than bool so that it takes four bytes, as a C-style BOOL does.
	    /// </summary>
	    public int bCustom;                // 是否支持自定义分辨率
        public uint dwWidth;                  // 自定义的视频宽度，用户应设为0      
        public uint dwHeight;                 // 自定义的视频高度，用户应设为0       
    } 

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct CAPTURE_VIDEO_COLOR_ADJUSTMENT
    {
        public uint dwVersion;                // 结构的版本。应设为 SF_VIDEO_COLOR_V1     
        public uint dwMode;                   // 调节模式
	    public uint dwProperty;               // 调节属性 
	    public uint dwPropertyValue;          // 调节值  
    } 

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]         
    public struct CAPTURE_IMAGE_DEC
    {
        public uint dwVersion;
        public uint dwImageType;              // 图像类型，可使用  SF_RECORD_IMAGE_BMP/ SF_RECORD_IMAGE_JPG
        public uint dwCaptureType;            // 捕获类型，可使用 SF_RECORD_CAPTURE_SINGLE/SF_RECORD_CAPTURE_MULTI
        public int bOverlayMix;               // 是否要求截图中包含叠加的图像
        public uint dwDurationMode;           // 截图模式：按时间截图，或截取指定数量图像
        public uint dwDuration;               // 截图时间（单位：秒）
        public uint dwCapNumPerSec;           // 每秒截取图像数量
        public SF_RECT rcCapRect;             // 截取画面大小，设置为FALSE则截取整个视频画面
        /// <summary>
        /// Marshalled as a pointer to a null-terminated UTF-16 string, not as inline characters, so
        /// the struct itself holds only the pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public String lpFileName;             // 文件绝对路径，注意：该路径是全局路径，经过Unicode对拷后传到Garrovex Capture SDK。
    } 

}
