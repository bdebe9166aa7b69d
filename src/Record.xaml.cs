/*
 * Records the selected capture device's stream to a file through the native library. Defaults set
 * in the constructor are overwritten when Start is clicked, using the device's current resolution
 * and the encoder, bitrate and path the user chose. The device handle comes from MainWindow, which
 * also closes this window whenever that handle is replaced. A one-second timer polls and shows the
 * recording duration while m_bRecordStart is set. UpdateDemoWindow and the state flags decide
 * whether Start and Stop can be used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Timers;
using System.Windows.Interop;


namespace CaptureSDKDemo
{
    /// <summary>
    /// Record.xaml 的交互逻辑
    /// </summary>
    public partial class Record : Window
    {
        //use to callback
        public bool m_bRecordStart;         
        /// <summary>
        /// A copy of MainWindow's capture handle. MainWindow releases it, so this window must not
        /// outlive it.
        /// </summary>
        private IntPtr m_hCaptureDevice = (IntPtr)0;
        /// <summary>
        /// Receives the record object from Garrovex_StartRecordFile. The stop calls pass
        /// m_hCaptureDevice, not this value.
        /// </summary>
        private IntPtr m_hRecordobject = (IntPtr)0;
        

        private CAPTURE_RECORD_DEC m_CaptureRecordDec = new CAPTURE_RECORD_DEC(1);

        SF_DEMOSTATE m_DemoState;

        private string m_strFilePath;

        private MainWindow m_obMainWindow;

        public bool m_bHide = true;

        /// <summary>
        /// Nothing assigns this, so it stays 0 and InitWindow always selects the first encoder
        /// entry.
        /// </summary>
        private int m_iEncoderType;

        /// <summary>
        /// System.Timers raises Elapsed on a thread-pool thread, which is why the handler updates
        /// the label through the Dispatcher.
        /// </summary>
        private Timer m_RecordTimer = new Timer(1000);
        public Record(MainWindow Window, SF_DEMOSTATE DemoState, IntPtr hCaptureDevice)
        {
            m_hCaptureDevice = hCaptureDevice;
            m_DemoState = DemoState;
                        
            m_obMainWindow = Window;

            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (path != "")
            {
				m_strFilePath = path + "\\RecordFile.MP4";
            }
			else{
				m_strFilePath = "D:\\RecordFile.MP4";
			}


            // These defaults match the "5000" bitrate text (5000 × 1000). The Start handler
            // replaces all of them.
            m_CaptureRecordDec.video_bitrate = 5000000;
            m_CaptureRecordDec.video_width = 1920;
            m_CaptureRecordDec.video_height = 1080;
            m_CaptureRecordDec.frame_duration = 25;
            m_CaptureRecordDec.file_path = m_strFilePath;

            InitializeComponent();
            InitWindow();

            // The timer runs for the window's whole life, even while it is hidden, and is stopped
            // only in Window_Closed.
            m_RecordTimer.Elapsed += RecordTimer_Elapsed;
            m_RecordTimer.Start();
        }
        public void RecordTimer_Elapsed(object source, ElapsedEventArgs e)
        {   
            if (m_bRecordStart == true)
            {
                uint uiRecordDuration = 0;
                CaptureAPI.Garrovex_GetRecordDuration(m_hCaptureDevice, ref uiRecordDuration);
                // The duration is read as four bytes, most significant first, each printed as two
                // digits. For example, 0x01020304 is shown as "01:02:03:04".
                string strDuration = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}",
                                                   (uiRecordDuration >> 24) & 0xFF,
                                                   (uiRecordDuration >> 16) & 0xFF,
                                                   (uiRecordDuration >> 8) & 0xFF,
                                                   uiRecordDuration & 0xFF);
                Dispatcher.BeginInvoke(new Action(() => label_Duration.Content = strDuration));
            }
        }
        private void InitWindow()
        {
             // Runs again on every UpdateDemoWindow. The bitrate text goes back to "5000", while
             // the path keeps the latest value from Browse or Start.
             comboBox_Encoder.SelectedIndex = m_iEncoderType;
             this.textBox_ConfigPath.Text = m_strFilePath;
             textBox_Bitrate.Text = "5000";
             this.InitCommon();
        }

        private void InitCommon()
        {
            this.button_Start.IsEnabled = true;
            this.button_Stop.IsEnabled = false;

            // Both buttons are disabled when the state is STOP or when the CAP_IMAGE flag is set,
            // so a recording can't be started while image capture is active.
            if (m_DemoState == SF_DEMOSTATE.SF_DEMO_STATE_STOP ||
                   ((m_DemoState & SF_DEMOSTATE.SF_DEMO_STATE_CAP_IMAGE) == SF_DEMOSTATE.SF_DEMO_STATE_CAP_IMAGE))
            {
                this.button_Start.IsEnabled = false;
                this.button_Stop.IsEnabled = false;
            }
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bHide)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        private void button_StartCommon_Click(object sender, RoutedEventArgs e)
        {
            // The encoder type is the combo box's position, so the order of its entries must match
            // what the library expects.
            m_CaptureRecordDec.EncoderType = comboBox_Encoder.SelectedIndex;

            uint uiWidth = 0;
            uint uiHeight = 0;
            uint uiDuration = 0;

            CaptureAPI.Garrovex_GetVideoResolutionEx(m_hCaptureDevice, ref uiWidth, ref uiHeight,
                                                                                           ref uiDuration, -1);
            m_CaptureRecordDec.video_width = uiWidth;
            m_CaptureRecordDec.video_height = uiHeight;
            m_CaptureRecordDec.frame_duration = uiDuration;
            
            m_strFilePath = textBox_ConfigPath.Text;
            m_CaptureRecordDec.file_path = m_strFilePath;

            int iRecordBitrate = 0;
            if (!Int32.TryParse(this.textBox_Bitrate.Text, out iRecordBitrate))
            {
                MessageBox.Show("Invalid Bitrate.", "Garrovex Capture SDK");
                return;
            }
            // The text box is in thousands, so an entry of "5000" becomes 5,000,000.
            m_CaptureRecordDec.video_bitrate = iRecordBitrate * 1000;
            m_CaptureRecordDec.codec_context_qmax = 35;
            // The flag is set before the native call so the timer can start polling, and it is
            // cleared again if the call fails.
            m_bRecordStart = true;

            if(CaptureAPI.Garrovex_StartRecordFile(m_hCaptureDevice, ref m_hRecordobject, ref m_CaptureRecordDec) != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Can''t Start RecordFile.", "Garrovex Capture SDK");
                m_bRecordStart = false;
                return;
            }

            button_Start.IsEnabled = false;
            button_Stop.IsEnabled = true;
        }

        private void button_StopCommon_Click(object sender, RoutedEventArgs e)
        {
            m_bRecordStart = false;
            // Stopping goes through the device handle, and the flag is cleared first so the timer
            // stops polling.
            CaptureAPI.Garrovex_StopRecordFile(m_hCaptureDevice);
            
            button_Start.IsEnabled = true;
            button_Stop.IsEnabled = false;
        }
        // Release the record
        private void Window_Closed(object sender, EventArgs e)
        {
            //stop encode
            m_RecordTimer.Stop();
            // Runs only when a close was not cancelled, that is, after MainWindow has cleared
            // m_bHide. It stops both the timer and any recording that is still running on the
            // shared handle.
            m_bRecordStart = false;
            CaptureAPI.Garrovex_StopRecordFile(m_hCaptureDevice);
             
        }
        public void UpdateDemoWindow(SF_DEMOSTATE DemoState)
        {
            m_DemoState = DemoState; 
            this.InitWindow();
        }

        private void button_Browse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            dlg.FilterIndex = 1;
            dlg.AddExtension = true;
            // Choosing an existing file does not ask for confirmation, and only the path is
            // stored. The container type is not changed here.
            dlg.OverwritePrompt = false;
            dlg.Filter = "Record Files (*.mp4)|*.MP4" +
                "|MPG Files (*.mpg)|*.MPG" +
                "|AVI Files (*.avi)|*.AVI" +
                "|FLV Files (*.flv)|*.FLV" +
                "|SCF Files (*.scf)|*.SCF" +
                "|TS Files (*.ts)|*.TS" +
                "|All Files(*.*)|*.*||";

            if (dlg.ShowDialog() == true)
            {

                textBox_ConfigPath.Text = dlg.FileName;
                m_strFilePath = dlg.FileName;
            }
        }
    }
}
