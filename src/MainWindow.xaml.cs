/*
 * Main window that starts the native capture library and lists its capture devices as checkable
 * items in the Device menu. It keeps at most one capture object open, which draws into
 * pictureBoxShowMain's native window handle. The shared state is m_hCaptureDevice,
 * m_iCurrentDeviceIndex, m_bIsStartStreaming and the m_DemoState flags. UpdateDemoState pushes
 * each change of these flags to the CaptureImage and Record windows. Those windows keep their own
 * copy of the device handle, so whenever the device is replaced or released, DeleteFunctionWindows
 * closes them. They are then rebuilt with the new handle the next time they are opened.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace CaptureSDKDemo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        [DllImport("User32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);
        const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
        const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;
        //for demo run
        SF_DEMOSTATE m_DemoState;

        /// <summary>
        /// Count of entries in m_Device, taken from uiFilterNumber. It stays 0 when no device is
        /// found, so the loops over m_Device then do nothing.
        /// </summary>
        uint m_uDeviceNum = 0;
        
        /// <summary>
        /// Holds -1 while no capture object exists. Otherwise it holds the device index that was
        /// passed to Garrovex_CreateCaptureObject, which is also what the serial-number query uses.
        /// </summary>
        int m_iCurrentDeviceIndex = -1;                     //current devicen index

        //to start/stop streaming
        bool m_bIsStartStreaming = false;
        
        /// <summary>
        /// Zero means no capture object. OnClosed and the device-select handler test for zero
        /// before releasing, and DeleteCaptureDevice puts it back to zero.
        /// </summary>
        IntPtr m_hCaptureDevice = (IntPtr)0;   //the capture handle

        public uint m_uCaptureType = 0;
        
        //device submenu
        System.Windows.Controls.MenuItem[] m_Device;
        
        
        //capture image demo window
        CaptureImage m_ShowCaptureImage = null;

        //record demo window
        Record m_ShowRecord = null;
     
        string m_szFileName = null;

        public MainWindow()
        {
            m_iCurrentDeviceIndex = -1;
            m_hCaptureDevice = (IntPtr)0;

            // InitializeComponent must run first, because InitMainWindow uses pictureBoxShowMain
            // and the menu items it creates.
            InitializeComponent();
            InitMainWindow();     
        }

        protected override void OnActivated(EventArgs e)   //Will callback after Form.Show() 
        {
            base.OnActivated(e);
  
         }
        /// <summary>
        /// Returns -1 at the first failing native call and 0 otherwise. The constructor ignores
        /// this result, so after a failure the window opens with whatever menu items were added up
        /// to that point.
        /// </summary>
        private int InitMainWindow()
        {
            this.pictureBoxShowMain.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxShowMain.TabIndex = 1;
            this.pictureBoxShowMain.TabStop = false;
            
            //init capture sdk
            if (CaptureAPI.Garrovex_Initialize() != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Garrovex_Initialize  error .", "Garrovex Capture SDK");
                return -1;
            }

            // The arrays are allocated at exactly their SizeConst lengths so marshalling can copy
            // them inline. The counts start at zero, and the native call overwrites them through
            // the ref.
            ALRONIA_PROPERTY_CAPTURE property = new ALRONIA_PROPERTY_CAPTURE();
            property.uiCardTypeNumber = 0;
            property.uiFilterNumber = 0;
            property.uiTotalCardNumber = 0;      
            property.td_CardNumInfo = new CAPTURE_CARD_NUMINFO[(int)SF_AVS_DEFINE.BYMAX_CARD_NUMBER];
            property.td_CaptureFilter = new FILTER_CAPTURE[24];
            
            if (CaptureAPI.Garrovex_GetDeviceInfo(ref property) != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Can't get the DeviceInfo.", "Garrovex Capture SDK");
                return -1;
            }

            // With no devices, both menus are disabled and the method still reports success,
            // because having no hardware is not an error here.
            if (property.uiFilterNumber == 0)
            {
                deviceMenuItem.IsEnabled = false;
                functionMenuItem.IsEnabled = false;
                return 0;
            }

            //for demo
            StringBuilder pstrName = new StringBuilder("", 260);
            
            m_uDeviceNum = property.uiFilterNumber;
            this.m_Device = new System.Windows.Controls.MenuItem[m_uDeviceNum];

            // Each menu item's TabIndex stores its device index, which SelectCaptureDevice_Click
            // reads back. For example, with i = 2 the item is named "device2MenuItem", has
            // TabIndex 2, and creating it passes index 2 to Garrovex_CreateCaptureObject.
            for (int i = 0; i < m_uDeviceNum; i++)
            {
                // The same 260-character buffer is reused for every name. If one name fails, the
                // method returns with the later m_Device slots still null, which is why the
                // uncheck loop below skips null entries.
                if (CaptureAPI.Garrovex_GetDeviceName((uint)i,pstrName) != (int)SF_ERRORCODE.SF_OK)
                {
                    MessageBox.Show("Can't Get the DeviceName.", "Garrovex Capture SDK");
                    return -1;
                }

                m_Device[i] = new System.Windows.Controls.MenuItem();
                m_Device[i].Header = pstrName.ToString();
                m_Device[i].Name = "device" + i.ToString() + "MenuItem";
                m_Device[i].TabIndex = i;
                deviceMenuItem.Items.Add(m_Device[i]);
                m_Device[i].Click += new RoutedEventHandler(SelectCaptureDevice_Click);
            }

            return 0;
        }
        
        protected override void OnClosed(EventArgs e)
        {
            if (m_hCaptureDevice != (IntPtr)0)
            {
                DeleteCaptureDevice();
            }

            base.OnClosed(e);
        }
        
        //Release the detection 
        private void DeleteCaptureDevice()
        {
            // Only the streaming flag and the handle are reset here. Callers that also mean to
            // deselect the device must clear m_iCurrentDeviceIndex and the check marks themselves.
            m_bIsStartStreaming = false;

            //Release the capture device
            CaptureAPI.Garrovex_DeleteCaptureObject(m_hCaptureDevice);

            m_hCaptureDevice = (IntPtr)0;
        }

        //Create the select device click
        private void SelectCaptureDevice_Click(object sender, RoutedEventArgs e)
        {        
            m_DemoState = SF_DEMOSTATE.SF_DEMO_STATE_STOP;

            System.Windows.Controls.MenuItem item = sender as System.Windows.Controls.MenuItem;
            int iIndex = item.TabIndex;

            // Clicking the device that is already checked turns it off. The object is released,
            // the selection is cleared, and the child windows are closed because they still hold
            // the old handle.
            if (item.IsChecked == true)
            {
                DeleteCaptureDevice();
                m_uCaptureType = 0;
                m_iCurrentDeviceIndex = -1;
                item.IsChecked = false;

                DeleteFunctionWindows();
                return;
            }
            else
            {
                // Selecting another device first tears down the current object and its child
                // windows, then unchecks every item, so that at most one device stays checked.
                if (m_hCaptureDevice != (IntPtr)0)
                {
                    DeleteCaptureDevice();
                }
                DeleteFunctionWindows();

                for (int i = 0; i < m_uDeviceNum; i++)
                {
                    if (m_Device[i] != null)
                    {
                        m_Device[i].IsChecked = false;
                    }
                }

                m_uCaptureType = 0;
                m_iCurrentDeviceIndex = -1;


                // The picture box's native window handle is given to the library as its render
                // target. The new object's handle is written into m_hCaptureDevice through the
                // ref. On failure the index stays -1 and no item is checked.
                int hr = CaptureAPI.Garrovex_CreateCaptureObject((uint)iIndex, this.pictureBoxShowMain.Handle,
                                                                                                           ref m_hCaptureDevice, (IntPtr)0, (IntPtr)0);
    
                if (hr != (int)SF_ERRORCODE.SF_OK)
                {
                    MessageBox.Show("Can't Create the capture device.", "Garrovex Capture SDK");
                }
                else
                {
                    m_iCurrentDeviceIndex = iIndex;

                    item.IsChecked = true;

                    //to stat the play
                    m_bIsStartStreaming = true;
                    // ORs PREVIEW into the state, which was set to STOP at the top of this
                    // handler, and passes the result to any open child window.
                    UpdateDemoState(SF_DEMOSTATE.SF_DEMO_STATE_PREVIEW, true);
                }
            }
        }
   
        public void startStreaming()
        {
           m_bIsStartStreaming = true;

            UpdateDemoState(SF_DEMOSTATE.SF_DEMO_STATE_PREVIEW, true);
        }
        
        private void MainWindow_Resize(object sender, SizeChangedEventArgs e)
        {
        }
   
        /// <summary>
        /// Every sub-item whose TabIndex is not -1 is disabled first. The function items are
        /// enabled again only when a device is selected and streaming, so with no device they all
        /// stay disabled.
        /// </summary>
        private void functionMenuItem_DropDownOpening(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;

            for (int i = 0; i < menuItem.Items.Count; i++)
            {
                System.Windows.Controls.MenuItem subMenuItem = menuItem.Items.GetItemAt(i) as System.Windows.Controls.MenuItem;

                if ((subMenuItem != null) && (subMenuItem.TabIndex != -1))
                {
                    subMenuItem.IsEnabled = false;
                }
            }

            if (m_iCurrentDeviceIndex >= 0)
            {
                       
                if (this.m_bIsStartStreaming == true)
                {
                    this.stopStreamingMenuItem.IsEnabled = true;

                    this.SerialNumberMenuItem.IsEnabled = true;
                    this.DeviceSettingMenuItem.IsEnabled = true;
                    this.CaptureImageMenuItem.IsEnabled = true;
                    this.RecordMenuItem.IsEnabled = true;
                }
                else
                {
                    this.stopStreamingMenuItem.IsEnabled = false;

                    this.DeviceSettingMenuItem.IsEnabled = false;
                    this.SerialNumberMenuItem.IsEnabled = false;
                    this.CaptureImageMenuItem.IsEnabled = false;
                    this.RecordMenuItem.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Releases the capture object but keeps m_iCurrentDeviceIndex and the menu check mark.
        /// Refresh repaints the picture box so the last frame drawn by the library is cleared.
        /// </summary>
        public void stopStreaming()
        {
            DeleteCaptureDevice();

            pictureBoxShowMain.Refresh();
         }
        
        private void stopStreamingMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.stopStreaming();

            // Passing STOP makes UpdateDemoState reset the state before it ORs in the flag, so
            // every earlier flag such as PREVIEW is dropped.
            UpdateDemoState(SF_DEMOSTATE.SF_DEMO_STATE_STOP, true);
        }

        private void SerialNumberMenuItem_Click(object sender, RoutedEventArgs e)
        {
            uint iSerialNumber = 0;

            // The serial number is looked up by device index, not by the capture handle.
            if (CaptureAPI.Garrovex_GetDeviceSerialNum((uint)m_iCurrentDeviceIndex, ref iSerialNumber) != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Can't get DeviceSerialNum.", "Garrovex Capture SDK");
                return;
            }
            else
            {
                MessageBox.Show(iSerialNumber.ToString());
            }
        }

        private void exitMenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void GetMainWindowPictureBoxWidthAndHeight(ref int uWidth, ref int uHeight)
        {
            this.pictureBoxShowMain.PointToClient(this.pictureBoxShowMain.Location);

            uWidth = this.pictureBoxShowMain.Width;
            uHeight = this.pictureBoxShowMain.Height;
        }

        public IntPtr GetMainWindowPictureBoxHandle()
        {
            return this.pictureBoxShowMain.Handle;
        }

        private void DeviceSettingMenuItem_Click(object sender, RoutedEventArgs e)
        {
            IntPtr hParent = new IntPtr(0);
            GetSystemMenu(hParent, 0);
            // The properties dialog gets the capture handle and a zero parent handle.
            if (CaptureAPI.Garrovex_ShowVideoProperty(m_hCaptureDevice, hParent) != (int)SF_ERRORCODE.SF_OK)
            {
                MessageBox.Show("Can''t Show VideoProperty.", "Garrovex Capture SDK");
                return;
            }
        }

        private void CaptureImageMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The window is created once and then reused, because its Closing handler only hides
            // it. It receives the current state and handle at creation, and later state changes
            // reach it through UpdateDemoState.
            if (m_ShowCaptureImage == null)
            {
                m_ShowCaptureImage = new CaptureImage(this, this.m_DemoState, this.m_hCaptureDevice);
                m_ShowCaptureImage.Owner = this;
            }

            m_ShowCaptureImage.Show();
            m_ShowCaptureImage.Focus();
        }

        private void RecordMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (m_ShowRecord == null)
            {
                m_ShowRecord = new Record(this, this.m_DemoState, this.m_hCaptureDevice);
                m_ShowRecord.Owner = this;
            }

            m_ShowRecord.Show();
            m_ShowRecord.Focus();
        }

        /// <summary>
        /// m_DemoState is a set of flags. STOP clears them all first, bSwitch true ORs the given
        /// flag in, and false masks it out. For example, starting from PREVIEW, a call with
        /// (CAP_IMAGE, true) gives PREVIEW|CAP_IMAGE, and a call with (CAP_IMAGE, false) gives back
        /// PREVIEW. Either way, the result is sent to both child windows.
        /// </summary>
        public void UpdateDemoState(SF_DEMOSTATE DemoState, bool bSwitch)
        {
            if (DemoState == SF_DEMOSTATE.SF_DEMO_STATE_STOP)
            {
                m_DemoState = SF_DEMOSTATE.SF_DEMO_STATE_STOP; 
            }

            if (bSwitch == true)
            {
                m_DemoState = m_DemoState | DemoState;

                if (null != m_ShowCaptureImage)
                {
                    m_ShowCaptureImage.UpdateDemoWindow(m_DemoState);
                }

                if (null != m_ShowRecord)
                {
                    m_ShowRecord.UpdateDemoWindow(m_DemoState);
                }
            }
            else
            {
                m_DemoState = m_DemoState & ~DemoState;

                if (null != m_ShowCaptureImage)
                {
                    m_ShowCaptureImage.UpdateDemoWindow(m_DemoState);
                }

                if (null != m_ShowRecord)
                {
                    m_ShowRecord.UpdateDemoWindow(m_DemoState);
                }
            }
        }

        private void DeleteFunctionWindows()
        {
            if (null != m_ShowCaptureImage)
            {
                // m_bHide is cleared before Close so the child's Closing handler lets the close go
                // ahead instead of cancelling it and hiding. The field is then set to null so the
                // next open builds a new window with the current handle.
                m_ShowCaptureImage.m_bHide = false;
                m_ShowCaptureImage.Close();
                m_ShowCaptureImage = null;
            }

            if (null != m_ShowRecord)
            {
                m_ShowRecord.m_bHide = false;
                m_ShowRecord.Close();
                m_ShowRecord = null;
            }
        }

        private void functionMenuItem_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
