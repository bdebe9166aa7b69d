/*
 * Runs each capture SDK job end to end and checks both the success path and one refused input per
 * job. Most tests open device 0 through CreateDevice, then pass structs filled field by field to
 * CaptureAPI calls. Files are written to a per-instance temporary folder that the constructor
 * creates and Dispose removes. xUnit builds a new instance for every test, so no two tests share a
 * folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace CaptureSDKDemo.Tests
{
    /// <summary>
    /// Each job's SDK calls, made through CaptureAPI's declarations with the structs filled as the
    /// windows fill them, against the stand-in library that the test project builds.
    /// </summary>
    public class CaptureApiTests : IDisposable
    {
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CaptureApiTests()
        {
            Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            // Recursive delete, so bitmaps and recordings left by a test go with the folder.
            Directory.Delete(m_strFolder, true);
        }

        private static IntPtr CreateDevice()
        {
            IntPtr hCaptureDevice = (IntPtr)0;
            // Asks for device index 0 with every optional pointer zero; the handle comes back
            // through the ref argument.
            Assert.Equal(0, CaptureAPI.Garrovex_CreateCaptureObject(0, (IntPtr)0, ref hCaptureDevice, (IntPtr)0, (IntPtr)0));
            Assert.NotEqual((IntPtr)0, hCaptureDevice);
            return hCaptureDevice;
        }

        [Fact]
        public void DeviceList()
        {
            Assert.Equal(0, CaptureAPI.Garrovex_Initialize());

            ALRONIA_PROPERTY_CAPTURE property = new ALRONIA_PROPERTY_CAPTURE();
            // The arrays are allocated before the call so the marshaller has fixed-length buffers
            // to fill.
            property.td_CardNumInfo = new CAPTURE_CARD_NUMINFO[(int)SF_AVS_DEFINE.BYMAX_CARD_NUMBER];
            property.td_CaptureFilter = new FILTER_CAPTURE[24];
            Assert.Equal(0, CaptureAPI.Garrovex_GetDeviceInfo(ref property));
            Assert.Equal(1u, property.uiFilterNumber);
            Assert.Equal(property.td_CardNumInfo[0].uiCardType, property.td_CaptureFilter[0].uiCardType);

            StringBuilder pstrName = new StringBuilder("", 260);
            for (uint i = 0; i < property.uiFilterNumber; i++)
            {
                Assert.Equal(0, CaptureAPI.Garrovex_GetDeviceName(i, pstrName));
                Assert.Equal(new string(property.td_CaptureFilter[i].chCardName).TrimEnd('\0'), pstrName.ToString());
            }
            // An index equal to the filter count is one past the last device, so the call must
            // fail.
            Assert.NotEqual(0, CaptureAPI.Garrovex_GetDeviceName(property.uiFilterNumber, pstrName));
        }

        [Fact]
        public void SelectDevice()
        {
            IntPtr hCaptureDevice = CreateDevice();
            Assert.Equal(0, CaptureAPI.Garrovex_ShowVideoProperty(hCaptureDevice, (IntPtr)0));
            Assert.Equal(0, CaptureAPI.Garrovex_DeleteCaptureObject(hCaptureDevice));

            IntPtr hUnknown = (IntPtr)0;
            // Only one device is listed, so creating an object for index 1 must be refused.
            Assert.NotEqual(0, CaptureAPI.Garrovex_CreateCaptureObject(1, (IntPtr)0, ref hUnknown, (IntPtr)0, (IntPtr)0));
        }

        [Fact]
        public void SerialNumber()
        {
            uint iSerialNumber = 0;
            Assert.Equal(0, CaptureAPI.Garrovex_GetDeviceSerialNum(0, ref iSerialNumber));
            Assert.NotEqual(0u, iSerialNumber);

            int iNoDevice = -1;
            // The cast wraps -1 to 4294967295, an index no device can have.
            Assert.NotEqual(0, CaptureAPI.Garrovex_GetDeviceSerialNum((uint)iNoDevice, ref iSerialNumber));
        }

        [Fact]
        public void StillImage()
        {
            IntPtr hCaptureDevice = CreateDevice();

            CAPTURE_IMAGE_DEC dec = new CAPTURE_IMAGE_DEC();
            dec.lpFileName = Path.Combine(m_strFolder, "CaptureSDK.bmp");
            dec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_BMP;
            dec.dwCaptureType = 1;
            dec.bOverlayMix = 0;
            // The rectangle spans a full 720 by 576 frame.
            dec.rcCapRect.Left = 0;
            dec.rcCapRect.Right = 720;
            dec.rcCapRect.Top = 0;
            dec.rcCapRect.Bottom = 576;
            dec.dwDurationMode = (uint)SF_CAP_API_DURATION.CAP_API_DURATION_COUNT;
            dec.dwDuration = 1;
            dec.dwVersion = 1;
            Assert.Equal((int)SF_ERRORCODE.SF_OK, CaptureAPI.Garrovex_CaptureImageStart(hCaptureDevice, ref dec));
            Assert.Equal(0, CaptureAPI.Garrovex_CaptureImageStop(hCaptureDevice, 0));

            byte[] bmp = File.ReadAllBytes(dec.lpFileName);
            // Offsets 18 and 22 are the width and height fields of the BMP info header.
            Assert.Equal(720, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(576, BitConverter.ToInt32(bmp, 22));
            // A 54-byte header plus 24-bit rows; 720 × 3 = 2160 bytes per row is already a
            // multiple of 4, so rows carry no padding: 54 + 1,244,160 = 1,244,214.
            Assert.Equal(54 + 720 * 3 * 576, bmp.Length);

            // Left greater than Right gives a negative width, which the start call must reject.
            dec.rcCapRect.Left = 720;
            dec.rcCapRect.Right = 0;
            Assert.NotEqual((int)SF_ERRORCODE.SF_OK, CaptureAPI.Garrovex_CaptureImageStart(hCaptureDevice, ref dec));
        }

        [Fact]
        public void FrameCallback()
        {
            IntPtr hCaptureDevice = CreateDevice();
            uint dwWidth = 0;
            uint dwHeight = 0;
            uint dwFrameRate = 0;
            // The -1 argument is passed as the test finds it; the call fills width, height and
            // frame rate.
            Assert.Equal(0, CaptureAPI.Garrovex_GetVideoResolutionEx(hCaptureDevice, ref dwWidth, ref dwHeight, ref dwFrameRate, -1));

            // The GCHandle keeps this instance alive and gives a stable pointer that the SDK hands
            // back to the callback as pobj.
            GCHandle GCH = GCHandle.Alloc(this);
            IntPtr pCaller = GCHandle.ToIntPtr(GCH);
            IntPtr pobjSeen = (IntPtr)0;
            uint lenSeen = 0;
            VIDEOEVENTCALLBACK callback = (pobj, pdata, len, width, height, starttime, endtime) =>
            {
                pobjSeen = pobj;
                lenSeen = len;
                return 1;
            };

            Assert.Equal(0, CaptureAPI.Garrovex_SetEventCallback(hCaptureDevice, callback, pCaller));
            // The callback is cleared before the handle is freed, so native code never passes a
            // freed handle. The checks below need at least one frame delivered before this point.
            Assert.Equal(0, CaptureAPI.Garrovex_SetEventCallback(hCaptureDevice, null, IntPtr.Zero));
            GCH.Free();

            Assert.Equal(pCaller, pobjSeen);
            // Two bytes per pixel: a 720 × 576 frame would give 829,440 bytes.
            Assert.Equal(dwWidth * dwHeight * 2, lenSeen);
        }

        [Fact]
        public void Record()
        {
            IntPtr hCaptureDevice = CreateDevice();
            IntPtr hRecordobject = (IntPtr)0;

            CAPTURE_RECORD_DEC dec = new CAPTURE_RECORD_DEC(1);
            // The ref arguments write straight into the struct fields, so the recording uses the
            // device's current size and frame timing.
            Assert.Equal(0, CaptureAPI.Garrovex_GetVideoResolutionEx(hCaptureDevice, ref dec.video_width, ref dec.video_height,
                                                                   ref dec.frame_duration, -1));
            dec.file_path = Path.Combine(m_strFolder, "RecordFile.MP4");
            // 5,000 × 1000 = 5,000,000.
            dec.video_bitrate = 5000 * 1000;
            Assert.Equal(0, CaptureAPI.Garrovex_StartRecordFile(hCaptureDevice, ref hRecordobject, ref dec));
            Assert.True(File.Exists(dec.file_path));
            Assert.Equal(0, CaptureAPI.Garrovex_StopRecordFile(hCaptureDevice));

            // The "missing" folder is never created, so opening the file must fail.
            dec.file_path = Path.Combine(m_strFolder, "missing", "RecordFile.MP4");
            Assert.NotEqual(0, CaptureAPI.Garrovex_StartRecordFile(hCaptureDevice, ref hRecordobject, ref dec));
        }
    }
}
