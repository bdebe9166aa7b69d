/*
 * Holds recording settings in a sequential, Unicode-marshalled layout for the native capture
 * library, and gives a constructor that fills every field with defaults. Only the enable value
 * comes from the caller.
 */
using System.Runtime.InteropServices;

namespace CaptureSDKDemo
{
      /// <summary>
      /// Field order and types set the layout the native side reads, so reordering or resizing a
      /// field shifts every field after it.
      /// </summary>
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      public struct CAPTURE_RECORD_DEC
      {
        public int enable;
        public uint video_width; 
        public uint video_height; 
        public uint frame_duration;
        public int video_bitrate;
        public int codec_context_qmax;
        public int channels;
        public int samples_per_sec;
        public int bits_persample;
        public CAPTURE_API_RECORD_MUX_TYPE mux_type;
        /// <summary>
        /// Marshalled as a pointer to a UTF-16 string. The constructor leaves it as an empty path.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)] public string file_path;
        public int bisrecord;
        public int recordtime;
        public int EncoderType;

        /// <summary>
        /// Defaults are 1920 by 1080 video, 2 channels at 48000 samples per second and 16 bits, MP4
        /// muxing and a recordtime of 30.
        /// </summary>
        public CAPTURE_RECORD_DEC(int statu)
        {
            enable = statu;
            video_width = 1920;
            video_height = 1080;
            frame_duration = 400000;
            video_bitrate = 10000000;
            codec_context_qmax = 35;
            channels = 2;
            samples_per_sec = 48000;
            bits_persample = 16;
            mux_type = CAPTURE_API_RECORD_MUX_TYPE.CAP_API_RECORD_MUX_MP4;
            file_path = "";
            bisrecord = 1;
            recordtime = 30;
            EncoderType = 0;
        }
      }   
}
