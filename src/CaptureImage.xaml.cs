/*
 * Runs a WPF window that sets up still-image capture on an already open capture device through
 * CaptureAPI. The user's choices are checked and copied into one shared CAPTURE_IMAGE_DEC field:
 * format, save path, capture rectangle, duration mode and value, and captures per second. Both the
 * start/stop button and the single-image button pass that field to the image-start call. A
 * separate button registers a static callback that writes each delivered frame to a numbered .yuv
 * file in the current directory. The owning MainWindow calls UpdateDemoWindow when the device
 * state changes. Closing only hides the window while m_bHide is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;

namespace CaptureSDKDemo
{
    public partial class CaptureImage : Window
    {
        /// <summary>
        /// Last state given by the constructor or UpdateDemoWindow; only UpdateDemoWindow reads it,
        /// to decide whether to reset the controls.
        /// </summary>
        SF_DEMOSTATE m_DemoState = SF_DEMOSTATE.SF_DEMO_STATE_NOINIT;
        /// <summary>
        /// Device handle passed to every CaptureAPI call; this window receives it and never opens
        /// or closes it.
        /// </summary>
        IntPtr m_hCaptureDevice = new IntPtr(0);
        MainWindow m_obMainWindow;

        /// <summary>
        /// True while continuous capture is running. Each click flips it first, and every failed
        /// check flips it back, so a refused start leaves it false.
        /// </summary>
        bool m_bStart = false;
        /// <summary>
        /// True while the event callback is registered; flipped and restored the same way as
        /// m_bStart.
        /// </summary>
        bool m_bCallback = false;
        string m_strSavePath = "";
        /// <summary>
        /// Combo box index of the chosen format (0 bmp, 1 jpg, 2 png, 3 tif, 4 yuv), kept so
        /// InitWindow can restore the selection.
        /// </summary>
        int m_iImageType = 0;
        /// <summary>
        /// Shared by continuous and single-image capture. Each path overwrites only the fields it
        /// sets before passing it by ref, so other values, such as the rate per second, carry over
        /// from whichever path ran last.
        /// </summary>
        CAPTURE_IMAGE_DEC m_CaptureImageDec = new CAPTURE_IMAGE_DEC();

        /// <summary>
        /// While true, closing the window only hides it. When false, closing stops image capture
        /// and reports the state to MainWindow.
        /// </summary>
        public bool m_bHide = true;
        /// <summary>
        /// Static, so file numbering is shared by every instance of this window; reset to 0 when
        /// the callback is stopped.
        /// </summary>
        static int m_iCallbackIndex = 0;
        /// <summary>
        /// Holding the delegate in a field keeps it from being garbage-collected while the native
        /// library may still call it.
        /// </summary>
        VIDEOEVENTCALLBACK m_VideoEventCallback = new VIDEOEVENTCALLBACK(OnVideoEventCallback);
        /// <summary>
        /// Allocated when the callback is registered, and freed when it is unregistered or
        /// registration fails.
        /// </summary>
        GCHandle m_CallbackHandle;

        public CaptureImage(MainWindow Window,
                        SF_DEMOSTATE DemoState,
                        IntPtr hCaptureDevice)
        {
            InitializeComponent();

            m_obMainWindow = Window;
            m_DemoState = DemoState;
            m_hCaptureDevice = hCaptureDevice;

            // GetFolderPath returns an empty string when the Documents folder can't be resolved;
            // in that case the fixed D: path is used instead.
            String strTempPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            if (strTempPath != "")
                m_strSavePath = strTempPath + "\\CaptureSDK.bmp";
            else
                m_strSavePath = "D:\\CaptureSDK.bmp";

            // Starting values are count mode, a duration of 10, 5 captures per second and a 720 by
            // 576 rectangle at the origin. InitWindow copies the rectangle, rate and path into the
            // text boxes.
            m_CaptureImageDec.dwVersion = 1;
            m_CaptureImageDec.dwCaptureType = 1;
            m_CaptureImageDec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_BMP;
            m_CaptureImageDec.dwDurationMode = (uint)SF_CAP_API_DURATION.CAP_API_DURATION_COUNT;
            m_CaptureImageDec.dwCapNumPerSec = 5;
            m_CaptureImageDec.dwDuration = 10;
            m_CaptureImageDec.rcCapRect.Left = 0;
            m_CaptureImageDec.rcCapRect.Right = 720;
            m_CaptureImageDec.rcCapRect.Top = 0;
            m_CaptureImageDec.rcCapRect.Bottom = 576;
            InitWindow();
        }

        /// <summary>
        /// Returns every control to its idle state. All inputs are enabled except
        /// captures-per-second, which only time mode enables. Both flags are cleared, and the boxes
        /// are refilled from the descriptor and saved path. The duration box and radio buttons are
        /// not touched here.
        /// </summary>
        private void InitWindow()
        {
            comboBox_ImageFormat.IsEnabled = true;
            radioButton_Count.IsEnabled = true;
            radioButton_Time.IsEnabled = true;
            textBox_Bottom.IsEnabled = true;
            textBox_CapNumPerSec.IsEnabled = false;
            textBox_Duration.IsEnabled = true;
            textBox_Left.IsEnabled = true;
            textBox_Right.IsEnabled = true;
            textBox_SavePath.IsEnabled = true;
            textBox_Top.IsEnabled = true;

            button_Browse.IsEnabled = true;
            button_StartStopCap.IsEnabled = true;
            button_CaptureSingleImage.IsEnabled = true;

            m_bStart = false;
            m_bCallback = false;

            button_StartStopCap.Content = "Start Capture";

            textBox_Left.Text = m_CaptureImageDec.rcCapRect.Left.ToString();
            textBox_Right.Text = m_CaptureImageDec.rcCapRect.Right.ToString();
            textBox_Top.Text = m_CaptureImageDec.rcCapRect.Top.ToString();
            textBox_Bottom.Text = m_CaptureImageDec.rcCapRect.Bottom.ToString();

            textBox_CapNumPerSec.Text = m_CaptureImageDec.dwCapNumPerSec.ToString();
            textBox_SavePath.Text = m_strSavePath;
            // Setting the index can raise SelectionChanged, which rewrites the path's extension
            // and stores both values again.
            comboBox_ImageFormat.SelectedIndex = m_iImageType;
        }

        /// <summary>
        /// The dialog's filter and default name follow the selected format; an index outside 0 to 4
        /// leaves the dialog without a filter.
        /// </summary>
        private void button_Browse_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.FilterIndex = 1;
            fileDlg.AddExtension = true;
            fileDlg.OverwritePrompt = false;

            int index = comboBox_ImageFormat.SelectedIndex;

            switch (index)
            {
                case 0:
                    fileDlg.Filter = "Bitmap File (*.bmp)|*.bmp";
                    fileDlg.FileName = "CaptureSDK.bmp";
                    fileDlg.DefaultExt = "bmp";
                    break;
                case 1:
                    fileDlg.Filter = "JPG File (*.jpg)|*.jpg";
                    fileDlg.FileName = "CaptureSDK.jpg";
                    fileDlg.DefaultExt = "jpg";
                    break;
                case 2:
                    fileDlg.Filter = "PNG File (*.png)|*.png";
                    fileDlg.FileName = "CaptureSDK.png";
                    fileDlg.DefaultExt = "png";
                    break;
                case 3:
                    fileDlg.Filter = "TIFF File (*.tif)|*.tif";
                    fileDlg.FileName = "CaptureSDK.tif";
                    fileDlg.DefaultExt = "tif";
                    break;
                case 4:
                    fileDlg.Filter = "YUV File (*.yuv)|*.yuv";
                    fileDlg.FileName = "CaptureSDK.yuv";
                    fileDlg.DefaultExt = "yuy2";
                    break;
                default:
                    break;
            }
            // ShowDialog returns a nullable bool, so only an explicit OK updates the path;
            // cancelling changes nothing.
            if (fileDlg.ShowDialog() == true)
            {
                textBox_SavePath.Text = fileDlg.FileName;
                m_strSavePath = fileDlg.FileName;
            }
        }

        /// <summary>
        /// On start, every check shows a message and flips m_bStart back before returning, so
        /// nothing reaches the device until all inputs pass. On stop, it asks the library to stop
        /// and restores the button text.
        /// </summary>
        private void button_StartStopCap_Click(object sender, RoutedEventArgs e)
        {
            m_bStart = !m_bStart;
            if (m_bStart == true)
            {
                if (textBox_Duration.Text == "")
                {
                    MessageBox.Show("The duration must not be NULL.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }
                if (textBox_SavePath.Text == "")
                {
                    MessageBox.Show("The path must not be NULL.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }
                // Only paths containing a backslash get past this check, so a bare name such as
                // CaptureSDK.bmp is refused.
                if (!textBox_SavePath.Text.Contains("\\"))
                {
                    MessageBox.Show("Invalid Path.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }

                // Probes that the target folder is writable by creating and deleting the path with
                // a fixed suffix appended, e.g. C:\a\CaptureSDK.bmp plus the suffix. Any exception
                // counts as an invalid path.
                try
                {
                    FileStream fs = File.Create(textBox_SavePath.Text + "GarrovexTemp");
                    fs.Close();
                    File.Delete(textBox_SavePath.Text + "GarrovexTemp");
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Invalid Path.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }

                m_CaptureImageDec.lpFileName = textBox_SavePath.Text;

                // The format comes from the combo box, not from the file's extension; an unknown
                // index keeps the previous image type.
                int index = comboBox_ImageFormat.SelectedIndex;
                switch (index)
                {
                    case 0:
                        m_CaptureImageDec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_BMP;
                        break;
                    case 1:
                        m_CaptureImageDec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_JPG;
                        break;
                    case 2:
                        m_CaptureImageDec.dwImageType
                            = (uint)SF_IMAGETYPE.IMAGE_TYPE_PNG;
                        break;
                    case 3:
                        m_CaptureImageDec.dwImageType
                            = (uint)SF_IMAGETYPE.IMAGE_TYPE_TIFF;
                        break;
                    case 4:
                        m_CaptureImageDec.dwImageType
                            = (uint)SF_IMAGETYPE.IMAGE_TYPE_YUY2;
                        break;
                    default:
                        break;
                }

                // Set to 0 here, unlike the 1 set by the single-image path.
                m_CaptureImageDec.dwCaptureType = 0;

                m_CaptureImageDec.bOverlayMix = 0;

                // Any state other than Count being checked selects time mode.
                if (radioButton_Count.IsChecked == true)
                {
                    m_CaptureImageDec.dwDurationMode = (uint)SF_CAP_API_DURATION.CAP_API_DURATION_COUNT;
                }
                else
                {
                    m_CaptureImageDec.dwDurationMode = (uint)SF_CAP_API_DURATION.CAP_API_DURATION_TIME;
                }
                // The key filter looks at the key alone, so Shift can still type a digit key's
                // symbol. That, or a value above uint's range, is refused here.
                if (!UInt32.TryParse(textBox_Duration.Text, out m_CaptureImageDec.dwDuration))
                {
                    MessageBox.Show("Invalid duration.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }
                // A typed 0 is sent as UInt32.MaxValue (4294967295) in either mode.
                if (m_CaptureImageDec.dwDuration == 0)
                {
                    m_CaptureImageDec.dwDuration = UInt32.MaxValue;
                } 
                else if (m_CaptureImageDec.dwDuration == 1)
                {
                    // A count of exactly 1 is refused for continuous capture, while a time of 1
                    // passes.
                    if (radioButton_Count.IsChecked == true)
                    {
                        MessageBox.Show("The duration must not 1.");
                        m_bStart = !m_bStart;
                        return;
                    }
                }

                // Empty edges get their own message first; non-empty text still has to pass
                // TryParse below.
                if (textBox_Left.Text == ""
                   || textBox_Right.Text == ""
                   || textBox_Top.Text == ""
                   || textBox_Bottom.Text == "")
                {
                    MessageBox.Show("The four parameters of capture area must not be NULL.");
                    m_bStart = !m_bStart;
                    return;
                }
                // An edge that isn't a number (a shifted digit key's symbol, or too many digits)
                // is refused. No ordering of Left/Right or Top/Bottom is checked here.
                if (!Int32.TryParse(textBox_Left.Text, out m_CaptureImageDec.rcCapRect.Left)
                   || !Int32.TryParse(textBox_Right.Text, out m_CaptureImageDec.rcCapRect.Right)
                   || !Int32.TryParse(textBox_Top.Text, out m_CaptureImageDec.rcCapRect.Top)
                   || !Int32.TryParse(textBox_Bottom.Text, out m_CaptureImageDec.rcCapRect.Bottom))
                {
                    MessageBox.Show("Invalid capture area.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }

                if (textBox_CapNumPerSec.Text == "")
                {
                    MessageBox.Show("The capture numbers per sec. must not be NULL.");
                    m_bStart = !m_bStart;
                    return;
                }
                // The device's current frame rate bounds the rate check below. All three values
                // start at 0 and are filled by reference.
                uint dwWidth = 0;
                uint dwHeight = 0;
                uint dwFrameRate = 0;
                CaptureAPI.Garrovex_GetVideoResolutionEx(m_hCaptureDevice, ref dwWidth, ref dwHeight, ref dwFrameRate, -1);
                uint iCapNumPerSec = 0;
                // Accepts 1 up to the frame rate, e.g. at 30 a value of 5 passes while 0 or 31 is
                // refused. The check also runs in count mode, where the box is disabled but keeps
                // its last value.
                if (!UInt32.TryParse(textBox_CapNumPerSec.Text, out iCapNumPerSec)
                    || iCapNumPerSec == 0 || iCapNumPerSec > dwFrameRate)
                {
                    MessageBox.Show("The capture numbers per sec. must between 0 and frame rate.");
                    m_bStart = !m_bStart;
                    return;
                }
                m_CaptureImageDec.dwCapNumPerSec = iCapNumPerSec;

                m_CaptureImageDec.dwVersion = 1;

                // On a non-OK return the toggle is undone, so the button still reads Start
                // Capture.
                int iResultSta = CaptureAPI.Garrovex_CaptureImageStart(m_hCaptureDevice, ref m_CaptureImageDec);
                if (iResultSta != (int)SF_ERRORCODE.SF_OK)
                {
                    MessageBox.Show("Can't Capture Image.", "Garrovex Capture SDK");
                    m_bStart = !m_bStart;
                    return;
                }
                button_StartStopCap.Content = "End Capture";
                                
            }//if (m_bStart == true)
            else
            {
                // The stop result isn't checked, and the button text returns to Start Capture
                // either way.
                CaptureAPI.Garrovex_CaptureImageStop(m_hCaptureDevice, 0);
                button_StartStopCap.Content = "Start Capture";
            }
        }

        /// <summary>
        /// Stopping passes a null callback and zero context, frees the handle and restarts file
        /// numbering at 0.yuv.
        /// </summary>
        private void button_CallBackTest_Click(object sender, RoutedEventArgs e)
        {
            m_bCallback = !m_bCallback;
            if (m_bCallback == true)
            {
                // The handle keeps this window reachable while the callback is registered, and its
                // pointer is passed to the library as the caller context for the callback.
                m_CallbackHandle = GCHandle.Alloc(this);
                IntPtr pCaller = GCHandle.ToIntPtr(m_CallbackHandle);

                int iResultSta = CaptureAPI.Garrovex_SetEventCallback(m_hCaptureDevice, m_VideoEventCallback, pCaller);
                if (iResultSta != (int)SF_ERRORCODE.SF_OK)
                {
                    MessageBox.Show("Can't Start CallBack.", "Garrovex Capture SDK");
                    // Freed here because the registration was refused, so nothing will use the
                    // context pointer.
                    m_CallbackHandle.Free();
                    m_bCallback = !m_bCallback;
                    return;
                }
                button_CallBackTest.Content = "StopCallBack";
            }
            else
            {
                CaptureAPI.Garrovex_SetEventCallback(m_hCaptureDevice, null, IntPtr.Zero);
                m_CallbackHandle.Free();
                button_CallBackTest.Content = "StartCallBack";
                m_iCallbackIndex = 0;
            }
        }

        /// <summary>
        /// Copies len bytes from pdata into the current directory as &lt;index&gt;.yuv, so the
        /// first frame becomes 0.yuv, then advances the static counter. It touches no controls, and
        /// pobj, width, height and both times are unused.
        /// </summary>
        public static int OnVideoEventCallback(IntPtr pobj, IntPtr pdata, uint len, uint width, uint height,uint starttime,uint endtime)
        {
            String strCurrentPath = System.IO.Directory.GetCurrentDirectory();

            String strSaveName = strCurrentPath + "\\" + m_iCallbackIndex.ToString() + ".yuv";
            // A file left from an earlier run with the same index is replaced.
            if (File.Exists(strSaveName))
            {
                File.Delete(strSaveName);
            }

            FileStream fs = new FileStream(strSaveName, FileMode.Create);

            // len is cast to int, so the byte count has to fit in Int32.
            byte[] bArrayImage = new byte[(int)len];
            Marshal.Copy(pdata, bArrayImage, 0, (int)len);

            fs.Write(bArrayImage, 0, (int)len);
            fs.Flush();
            fs.Close();

            m_iCallbackIndex++;

            return 1;
        }

        /// <summary>
        /// Count mode: puts 10 in the duration box, labels it pcs and disables the rate box. Any
        /// exception here is swallowed.
        /// </summary>
        private void radioButton_Count_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                textBox_Duration.Text = "10";
                label_Unit.Content = "pcs";
                textBox_CapNumPerSec.IsEnabled = false;
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Time mode: enables the rate box and puts 1000 in the duration box, labelled ms.
        /// </summary>
        private void radioButton_Time_Checked(object sender, RoutedEventArgs e)
        {
            textBox_CapNumPerSec.IsEnabled = true;
            textBox_Duration.Text = "1000";
            label_Unit.Content = "ms";
        }

        /// <summary>
        /// Lets through top-row digits, keypad digits and Backspace; any other key is marked
        /// handled so it is not typed.
        /// </summary>
        private void textBox_KeyPress(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key < System.Windows.Input.Key.D0 || e.Key > System.Windows.Input.Key.D9)
                 && (e.Key < System.Windows.Input.Key.NumPad0 || e.Key > System.Windows.Input.Key.NumPad9)
                 && e.Key != System.Windows.Input.Key.Back
               )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The last three characters of the path are replaced with the new extension, e.g.
        /// C:\a\CaptureSDK.bmp becomes C:\a\CaptureSDK.png. This assumes a three-letter extension.
        /// A path shorter than three characters is left as it is.
        /// </summary>
        private void comboBox_ImageFormat_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            StringBuilder SaveTextBoxPath;

            switch (textBox_SavePath.Text.Length < 3 ? -1 : comboBox_ImageFormat.SelectedIndex)
            {
                case 0:
                    SaveTextBoxPath = new StringBuilder(textBox_SavePath.Text);
                    SaveTextBoxPath.Remove(SaveTextBoxPath.Length - 3, 3);
                    SaveTextBoxPath.Append("bmp");
                    textBox_SavePath.Text = SaveTextBoxPath.ToString();
                    break;
                case 1:
                    SaveTextBoxPath = new StringBuilder(textBox_SavePath.Text);
                    SaveTextBoxPath.Remove(SaveTextBoxPath.Length - 3, 3);
                    SaveTextBoxPath.Append("jpg");
                    textBox_SavePath.Text = SaveTextBoxPath.ToString();
                    break;
                case 2:
                    SaveTextBoxPath = new StringBuilder(textBox_SavePath.Text);
                    SaveTextBoxPath.Remove(SaveTextBoxPath.Length - 3, 3);
                    SaveTextBoxPath.Append("png");
                    textBox_SavePath.Text = SaveTextBoxPath.ToString();
                    break;
                case 3:
                    SaveTextBoxPath = new StringBuilder(textBox_SavePath.Text);
                    SaveTextBoxPath.Remove(SaveTextBoxPath.Length - 3, 3);
                    SaveTextBoxPath.Append("tif");
                    textBox_SavePath.Text = SaveTextBoxPath.ToString();
                    break;
                case 4:
                    SaveTextBoxPath = new StringBuilder(textBox_SavePath.Text);
                    SaveTextBoxPath.Remove(SaveTextBoxPath.Length - 3, 3);
                    SaveTextBoxPath.Append("yuv");
                    textBox_SavePath.Text = SaveTextBoxPath.ToString();
                    break;
                default:
                    break;
            }
            // Stored so InitWindow restores the same format and path after a reset.
            m_iImageType = comboBox_ImageFormat.SelectedIndex;
            m_strSavePath = textBox_SavePath.Text;
        }

        /// <summary>
        /// Takes one image with the same path, format and rectangle checks as continuous capture,
        /// but with no toggle and no duration or rate input. It always sends count mode with a
        /// count of 1 and capture type 1. The rate already in the descriptor goes out unchanged.
        /// </summary>
        private void button_CaptureSingleImage_Click(object sender, RoutedEventArgs e)
        {
            if (textBox_SavePath.Text == "")
            {
                MessageBox.Show("The path must not be NULL.", "Garrovex Capture SDK");
                return;
            }
            if (!textBox_SavePath.Text.Contains("\\"))
            {
                MessageBox.Show("Invalid Path.", "Garrovex Capture SDK");
                return;
            }

            try
            {
                FileStream fs = File.Create(textBox_SavePath.Text + "GarrovexTemp");
                fs.Close();
                File.Delete(textBox_SavePath.Text + "GarrovexTemp");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Invalid Path.", "Garrovex Capture SDK");
                return;
            }

            m_CaptureImageDec.lpFileName = textBox_SavePath.Text;

            int index = comboBox_ImageFormat.SelectedIndex;
            switch (index)
            {
                case 0:
                    m_CaptureImageDec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_BMP;
                    break;
                case 1:
                    m_CaptureImageDec.dwImageType = (uint)SF_IMAGETYPE.IMAGE_TYPE_JPG;
                    break;
                case 2:
                    m_CaptureImageDec.dwImageType
                        = (uint)SF_IMAGETYPE.IMAGE_TYPE_PNG;
                    break;
                case 3:
                    m_CaptureImageDec.dwImageType
                        = (uint)SF_IMAGETYPE.IMAGE_TYPE_TIFF;
                    break;
                case 4:
                    m_CaptureImageDec.dwImageType
                        = (uint)SF_IMAGETYPE.IMAGE_TYPE_YUY2;
                    break;
                default:
                    break;
            }

            m_CaptureImageDec.dwCaptureType = 1;

            m_CaptureImageDec.bOverlayMix = 0;

            if (textBox_Left.Text == ""
               || textBox_Right.Text == ""
               || textBox_Top.Text == ""
               || textBox_Bottom.Text == "")
            {
                MessageBox.Show("The four parameters of capture area must not be NULL.");
                return;
            }
            if (!Int32.TryParse(textBox_Left.Text, out m_CaptureImageDec.rcCapRect.Left)
               || !Int32.TryParse(textBox_Right.Text, out m_CaptureImageDec.rcCapRect.Right)
               || !Int32.TryParse(textBox_Top.Text, out m_CaptureImageDec.rcCapRect.Top)
               || !Int32.TryParse(textBox_Bottom.Text, out m_CaptureImageDec.rcCapRect.Bottom))
            {
                MessageBox.Show("Invalid capture area.", "Garrovex Capture SDK");
                return;
            }

            m_CaptureImageDec.dwDurationMode = (uint)SF_CAP_API_DURATION.CAP_API_DURATION_COUNT;
            m_CaptureImageDec.dwDuration = 1;

            m_CaptureImageDec.dwVersion = 1;

            int iResultSta = CaptureAPI.Garrovex_CaptureImageStart(m_hCaptureDevice, ref m_CaptureImageDec);
            if (iResultSta != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Can't Capture Image.", "Garrovex Capture SDK");
                return;
            }
        }

        /// <summary>
        /// While m_bHide is true, the close is cancelled and the window hidden, so it keeps its
        /// settings and can be shown again. Otherwise image capture is stopped, MainWindow clears
        /// the capture-image state, and the close goes ahead.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (m_bHide)
            {
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                CaptureAPI.Garrovex_CaptureImageStop(m_hCaptureDevice, 0);
                m_obMainWindow.UpdateDemoState(SF_DEMOSTATE.SF_DEMO_STATE_CAP_IMAGE, false);
                button_StartStopCap.Content = "Start Capture";
            }
            
        }

        /// <summary>
        /// Records the new state. Only the preview, not-initialised and no-input states reset the
        /// controls; any other state leaves them as they are.
        /// </summary>
        public void UpdateDemoWindow(SF_DEMOSTATE DemoState)
        {
            m_DemoState = DemoState;

            if (m_DemoState == SF_DEMOSTATE.SF_DEMO_STATE_PREVIEW
                || m_DemoState == SF_DEMOSTATE.SF_DEMO_STATE_NOINIT
                || m_DemoState == SF_DEMOSTATE.SF_DEMO_STATE_NOINPUT)
            {
                this.InitWindow();
            }
        }
    }
}
