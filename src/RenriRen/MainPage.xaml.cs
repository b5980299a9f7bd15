/*
 * Code-behind for a battery utility page that uses a Pivot with six tabs, numbered 0 to 5. On
 * load, a worker thread fills the view model's lists and starts GPS. The UI thread then starts a
 * one-second timer, builds the lookup tables used by the buttons, parses embedded XML into the
 * battery life and maintenance lists, and resets the start tile. Location fixes, the timer and tab
 * changes each raise a named notification through App.ViewModel, and ViewModel_PropertyChanged
 * writes the matching text into a fixed slot of SystemInfoItems. Click and hold handlers resolve a
 * button's Tag through m_DictQuickStartName and then m_DictQuickStart. On the root page, the back
 * key asks for confirmation, releases the camera and saves the reminders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Devices;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using System.Device.Location;
using System.Windows.Threading;
using System.Xml.Linq;


namespace RenriRen
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Quick-start flag to its settings record (settings type, icon path, GUID key), filled in
        /// InitLoadData; the flashlight record uses 0 as its settings type.
        /// </summary>
        private Dictionary<CommonData.QuickTypeFlag, CommonData.QuickStartInfo> m_DictQuickStart;
        /// <summary>
        /// Button Tag text to quick-start flag; the flashlight and alarm names map to
        /// QuickStart_None, which has no record in m_DictQuickStart, so the click handler sends
        /// them to their own name-compare branches.
        /// </summary>
        private Dictionary<string, CommonData.QuickTypeFlag> m_DictQuickStartName;
        /// <summary>
        /// Tab-button Tag text to the pivot index to select, 1 to 5; the main hub at index 0 has no
        /// entry.
        /// </summary>
        private Dictionary<string, uint> m_DictPage;
        /// <summary>
        /// Ticks every second but only causes work while the system info tab (index 4) is selected.
        /// </summary>
        DispatcherTimer m_Timer;
        
        /// <summary>
        /// Created and started from LoadDataThread, so its events can arrive off the UI thread.
        /// </summary>
        GeoCoordinateWatcher m_pLocationWatcher = null;

        /// <summary>
        /// Formatted location lines; they hold "unknown" text until the first position fix, then
        /// are rewritten on each fix and joined into SystemInfoItems[4].
        /// </summary>
        string m_strLatitude;
        string m_strlongitude;
        string m_strAltitude;
        string m_strCourse;

        VideoCameraHelper m_VideoCameraHelper;
        /// <summary>
        /// While true, OnNavigatedTo calls ImportVideoCameraMethod when the page is shown; the
        /// alarm button sets it false before leaving, so returning from the reminder page skips
        /// that call.
        /// </summary>
        bool m_VideoCamerFlag = true;
        private ThemeHelper m_BattaryTheme;
        /// <summary>
        /// Tile description captured when a quick-start button is held; MenuItem_Click pins it, and
        /// it stays null when the held button has no settings record.
        /// </summary>
        TileItem m_TitleItem;
       

        // Constructor
        public MainPage()
        {
            // Must run before the BatteryPivot subscriptions below, because the named elements are
            // assigned during InitializeComponent.
            InitializeComponent();

            // Set the data context of the page to the view model
            DataContext = App.ViewModel;
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);

            BatteryPivot.LoadedPivotItem   += new EventHandler<PivotItemEventArgs>(this.OnLoadedPivotItem);
            BatteryPivot.LoadingPivotItem  += new EventHandler<PivotItemEventArgs>(this.OnLoadingPivotItem);
            BatteryPivot.UnloadedPivotItem += new EventHandler<PivotItemEventArgs>(this.OnUnloadedPivotItem);
            BatteryPivot.UnloadingPivotItem += new EventHandler<PivotItemEventArgs>(this.OnUnloadingPivotItem);

            m_DictQuickStart = new Dictionary<CommonData.QuickTypeFlag, CommonData.QuickStartInfo>();
            m_DictQuickStartName = new Dictionary<string, CommonData.QuickTypeFlag>();
            m_DictPage = new Dictionary<string, uint>();

            // Every NotifyProperty call on the shared view model reaches
            // ViewModel_PropertyChanged, which dispatches on the property name.
            App.ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);

            // Each format string receives the unknown text so the location slot has readable
            // content before any fix arrives.
            m_strLatitude = string.Format(SystemInfo.strLatitude, SystemInfoStatus.strUnKnown);
            m_strlongitude = string.Format(SystemInfo.strLongitude, SystemInfoStatus.strUnKnown);
            m_strAltitude = string.Format(SystemInfo.strAltitude, SystemInfoStatus.strUnKnown);
            m_strCourse = string.Format(SystemInfo.strCourse, SystemInfoStatus.strUnKnown);

            m_BattaryTheme = new ThemeHelper();
            m_BattaryTheme.InitTheme();

            m_VideoCameraHelper = new VideoCameraHelper();
            m_bLoadRemindTask = false;
        }

        private void StartLocationWatcher()
        {
            // MovementThreshold is in meters: after the first fix, PositionChanged fires only once
            // the reported position has moved at least 10 m.
            m_pLocationWatcher = new GeoCoordinateWatcher(GeoPositionAccuracy.High) ;
            m_pLocationWatcher.MovementThreshold = 10;
            m_pLocationWatcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(this.watcher_StatusChanged);
            m_pLocationWatcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(this.watcher_PositionChanged);
            m_pLocationWatcher.Start();
        }

        private void watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            // BeginInvoke queues the handling onto the UI dispatcher, so status changes are
            // processed on the UI thread no matter which thread raised them.
            Deployment.Current.Dispatcher.BeginInvoke(delegate()
            {
                MyStatusChanged(e);
            });
        }

        void MyStatusChanged(GeoPositionStatusChangedEventArgs e)
        {
            switch (e.Status)        
            {
                case GeoPositionStatus.Disabled:
                    break;

                case GeoPositionStatus.Initializing:
                    break;

                case GeoPositionStatus.NoData:
                    break;

                case GeoPositionStatus.Ready:
                    break;
            }
        }

        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // Marshals to the UI thread because the handler below raises a notification that
            // writes into bound view model items.
            Deployment.Current.Dispatcher.BeginInvoke(delegate()
            {
                MyPositionChanged(e);
            });
        }

        private void MyPositionChanged(GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // Latitude and longitude are fixed to twelve decimals, e.g. 31.2 is shown as
            // 31.200000000000; altitude and course use default formatting.
            m_strLatitude = string.Format(SystemInfo.strLatitude, e.Position.Location.Latitude.ToString("0.000000000000"));
            m_strlongitude = string.Format(SystemInfo.strLongitude, e.Position.Location.Longitude.ToString("0.000000000000"));
            m_strAltitude = string.Format(SystemInfo.strAltitude, e.Position.Location.Altitude.ToString());
            m_strCourse = string.Format(SystemInfo.strCourse, e.Position.Location.Course.ToString());


            // Triggers the "locationinfo" branch of ViewModel_PropertyChanged, which copies the
            // four strings above into slot 4.
            App.ViewModel.NotifyProperty("locationinfo");
        }


        /// <summary>
        /// Routes notifications to fixed SystemInfoItems slots: 0 for operation time and device, 1
        /// for storage, 2 for network and exported IP, 4 for location. Each branch checks the count
        /// first, so a notification that arrives before LoadSystemInfoItems has filled the list
        /// does nothing.
        /// </summary>
        public void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The cast expects the sender to be a MainViewModel, which App.ViewModel is, since
            // that is the object subscribed to.
            MainViewModel viewmodel = (MainViewModel)sender;

            if (e.PropertyName.CompareTo("operationtime") == 0)
            {
                // Guards on the ListBox's bound item count, not the collection's count; while the
                // list shows nothing, the timer's refresh is skipped.
                if (ListBoxSystemInfo.Items.Count > 0)
                {
                    string strValue = "";
                    strValue += SystemInfoHelper.GetOperationTime() + "\r\n";
                    strValue += SystemInfoHelper.GetDeviceInfo(false);
                    viewmodel.SystemInfoItems[0].LineTwo = strValue;
                }
            }

            if (e.PropertyName.CompareTo("locationinfo") == 0)
            {

                if (viewmodel.SystemInfoItems.Count > 4)
                {
                    // Lines are joined with CRLF in the order longitude, latitude, altitude,
                    // course.
                    viewmodel.SystemInfoItems[4].LineTwo = m_strlongitude + "\r\n" + m_strLatitude + "\r\n" + m_strAltitude + "\r\n" + m_strCourse;
                }
            }

            if (e.PropertyName.CompareTo("storageinfo") == 0)
            {
                if (viewmodel.SystemInfoItems.Count > 1)
                {
                    viewmodel.SystemInfoItems[1].LineTwo =   SystemInfoHelper.GetStorageInfo(false);
                }
            }

            if (e.PropertyName.CompareTo("networkinfo") == 0)
            {
                if (viewmodel.SystemInfoItems.Count > 2)
                {
                    string strValue = "";
                    // Network status comes first, then the exported IP line formatted with
                    // SystemInfo.strExportIP.
                    strValue = SystemInfoHelper.GetNetWorkStatusInfo(false) + "\r\n";
                    string strIP = string.Format(SystemInfo.strExportIP, SystemInfoHelper.GetExportIP(false));
                    strValue += strIP;
                    viewmodel.SystemInfoItems[2].LineTwo = strValue;
                }
                
            }

        }

        /// <summary>
        /// Fills the three lookup tables that OnClickBatterySaver, OnHoldButton and
        /// OnSwitchPanoramaPage read; it is called from MainPage_Loaded, so those handlers depend
        /// on the page having loaded.
        /// </summary>
        void InitLoadData()
        {
            // Each record stores its flag as uint, a settings type cast to uint (cast back in
            // OnClickBatterySaver), an icon path and a GUID string that OnHoldButton uses as the
            // tile key.
            m_DictQuickStart[CommonData.QuickTypeFlag.QuickStart_AirplaneMode] = new CommonData.QuickStartInfo((uint)CommonData.QuickTypeFlag.QuickStart_AirplaneMode, "",(uint)ConnectionSettingsType.AirplaneMode,"/image/set_AirplaneMode.png", "{31423933-60C9-414D-BE10-C50CDB7F8A0E}");
            m_DictQuickStart[CommonData.QuickTypeFlag.QuickStart_Bluetooth ] = new CommonData.QuickStartInfo((uint)CommonData.QuickTypeFlag.QuickStart_Bluetooth, "", (uint)ConnectionSettingsType.Bluetooth,"/image/set_Bluetooth.png", "{C7DF368D-6240-44D3-8CCA-682499F0E785}");
            m_DictQuickStart[CommonData.QuickTypeFlag.QuickStart_Cellular] = new CommonData.QuickStartInfo((uint)CommonData.QuickTypeFlag.QuickStart_Cellular, "",(uint)ConnectionSettingsType.Cellular, "/image/set_Cellular.png", "{5CAEF845-EFB2-4E5B-92F3-3CD15907775F}");
            m_DictQuickStart[CommonData.QuickTypeFlag.QuickStart_Wifi] = new CommonData.QuickStartInfo((uint)CommonData.QuickTypeFlag.QuickStart_Wifi,"", (uint)ConnectionSettingsType.WiFi,"/image/set_wifi.png", "{C91442B7-BA5D-4E9A-9421-A6CF1AB578DF}");
            m_DictQuickStart[CommonData.QuickTypeFlag.QuickStart_Flash] = new CommonData.QuickStartInfo((uint)CommonData.QuickTypeFlag.QuickStart_Flash, "", 0, "/image/set_flashlight.png", "{B8BB0BD9-3B87-4AC2-881F-13F86EBBBB82}"); 


            m_DictQuickStartName[BatterySaver.strCellular] = CommonData.QuickTypeFlag.QuickStart_Cellular;
            m_DictQuickStartName[BatterySaver.strAirplaneMode] = CommonData.QuickTypeFlag.QuickStart_AirplaneMode;
            m_DictQuickStartName[BatterySaver.strBluetooth] = CommonData.QuickTypeFlag.QuickStart_Bluetooth;
            m_DictQuickStartName[BatterySaver.strWifi] = CommonData.QuickTypeFlag.QuickStart_Wifi;
            m_DictQuickStartName[BatterySaver.strFlashLight] = CommonData.QuickTypeFlag.QuickStart_None;
            m_DictQuickStartName[BatterySaver.strAlarm] = CommonData.QuickTypeFlag.QuickStart_None;
         

            // Values are used directly as BatteryPivot.SelectedIndex.
            m_DictPage[BatteryMainTab.strBatterySaver] = 1;
            m_DictPage[BatteryMainTab.strBatteryLife] = 2;
            m_DictPage[BatteryMainTab.strBatteryMaintenance] = 3;
            m_DictPage[BatteryMainTab.strSystemInfo] = 4;
            m_DictPage[BatteryMainTab.strSetting] = 5;
            
        }

        void InitTimer()
        {
            m_Timer = new DispatcherTimer();
            // Hours, minutes, seconds: one-second interval.
            m_Timer.Interval = new TimeSpan(0, 0, 1);
            m_Timer.Tick += new EventHandler(timer_Tick); 
            m_Timer.Start();

        }

        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Index 4 is the system info tab (see m_DictPage); any exception from the refresh
                // is swallowed, so a failing tick never escapes the timer.
                if (BatteryPivot.SelectedIndex == 4)
                {
                    App.ViewModel.NotifyProperty("operationtime");
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Runs on the worker thread started in MainPage_Loaded. The loads run in sequence, and the
        /// location watcher starts last, so the first location notification can only come after
        /// LoadSystemInfoItems has run.
        /// </summary>
        public void LoadDataThread()
        {
            App.ViewModel.LoadBatteryLifeItems();
            App.ViewModel.LoadBatteryMaintenanceItem();
            App.ViewModel.LoadBatterySaverItems();
            
            App.ViewModel.LoadSystemInfoItems();
            App.ViewModel.LoadRemindTask();
            StartLocationWatcher();
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            
            // The worker runs in parallel with the rest of this method; InitTimer, InitLoadData
            // and the XML parsing below do not wait for it.
            Thread thread = new Thread(LoadDataThread);
            thread.Start();
            
            InitTimer();
            
            InitLoadData();
            
            
            LoadXmlDataFile();
            
            AppVersion.Text = AppResources.ApplicationVer;
            // Takes the text between the first '=' and the next ',' of the assembly full name,
            // which is the value following "Version".
            ApplicationVersionValue.Text = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split('=')[1].Split(',')[0];
            Description.Text = AppResources.BatteryDoctorDesc;

            // Runs on every Loaded event, so the primary tile is reset each time the page loads.
            UpdateDefaultTitle();
        }
        
        #region param

        private void OnSwitchPanoramaPage(object sender, RoutedEventArgs e)
        {
            // The button's Tag carries the tab name used as the dictionary key.
            string strAppName = ((Button)sender).Tag.ToString();

            if (m_DictPage.ContainsKey(strAppName))
            {
                // Unknown tags leave the current selection unchanged.
                BatteryPivot.SelectedIndex = Convert.ToInt32(m_DictPage[strAppName]);
            }

        }

        private void OnItemsChanged(object sender, SelectionChangedEventArgs e)
        {
            var index = BatteryPivot.SelectedIndex;
            switch (index)
            {
                case 0:
                    break;

                case 1:
                    break;
                default:
                    break;
            }

        }

        

        private void OnUnloadedPivotItem(object sender, PivotItemEventArgs e)
        {
            var index = BatteryPivot.SelectedIndex;
            switch (index)
            {
                case 0:
                    break;

                case 1:
                    break;
                default:
                    break;
            }
        }

        private void OnUnloadingPivotItem(object sender, PivotItemEventArgs e)
        {
            var index = BatteryPivot.SelectedIndex;
            switch (index)
            {
                case 0:
                    break;

                case 1:
                    break;
                default:
                    break;
            }
        }


        private void OnLoadedPivotItem(object sender, PivotItemEventArgs e)
        {
            var index = BatteryPivot.SelectedIndex;
            switch (index)
            {
                case 0:

                    break;

                case 1:
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Runs before a pivot item appears and sets the header texts and background image for the
        /// target index. The runs of spaces keep the header lines in place while showing nothing.
        /// </summary>
        private void OnLoadingPivotItem(object sender, PivotItemEventArgs e)
        {
            int index = BatteryPivot.SelectedIndex;
            switch (index)
            {
                case 0:
                    PivotItem0.Text = "              ";
                    PivotItem0Sub.Text = "";
                    // PivotItemFirst is touched only when the pivot holds more than one item.
                    if (BatteryPivot.Items.Count > 1)
                    {
                        PivotItemFirst.Text = "                      ";
                        PivotItemFirstSub.Text = "";
                    }

                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageMainTab;
                    break;

                case 1:
                    PivotItem0.Text = "              ";
                    PivotItem0Sub.Text = "";
                    PivotItemFirst.Text = BatteryMainTab.strBatterySaver;
                    PivotItemFirstSub.Text = "the best application";
                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageBattarySaverTab;
                    break;
                case 2:
                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageBattaryLifeTab;
                    break;
                case 3:
                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageBattaryMaintenanceTab;
                    break;
               
                case 4:
                    // Storage and network text is recomputed each time this tab is entered; the
                    // timer refreshes only the operation time.
                    App.ViewModel.NotifyProperty("storageinfo");
                    App.ViewModel.NotifyProperty("networkinfo");

                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageMainSystemInfoTab;
                    break;
                case 5:

                    PivotItem0.Text = BatteryMainTab.strMainTab;
                    PivotItem0Sub.Text = "the best application";
                    PivotImageBg.ImageSource = m_BattaryTheme.GetCurrentTheme().imageBattarySettingTab;
                    break;
            }
        }

        /// <summary>
        /// Opens the system connection settings page of the given type; Show hands control to the
        /// system, so this page is navigated away from.
        /// </summary>
        void ExecConnectionSettingTask(Microsoft.Phone.Tasks.ConnectionSettingsType type)
        {
            ConnectionSettingsTask connectionSettingsTask = new ConnectionSettingsTask();
            connectionSettingsTask.ConnectionSettingsType = type;
            connectionSettingsTask.Show();
        }

        /// <summary>
        /// Resolves the Tag in two steps. Cellular, Bluetooth, Wi-Fi and airplane mode find a
        /// settings record and open the settings page. Flashlight and alarm map to QuickStart_None,
        /// which has no record, so they fall to the name-compare branches below.
        /// </summary>
        private void OnClickBatterySaver(object sender, RoutedEventArgs e)
        {
            string strBatterySaverName = ((Button)sender).Tag.ToString();
            if (m_DictQuickStartName.ContainsKey(strBatterySaverName))
            {
                if (m_DictQuickStart.ContainsKey(m_DictQuickStartName[strBatterySaverName]))
                {
                    m_VideoCamerFlag = true;
                    // uTypeFlag was stored as (uint)ConnectionSettingsType in InitLoadData and is
                    // cast back here.
                    ExecConnectionSettingTask((Microsoft.Phone.Tasks.ConnectionSettingsType)m_DictQuickStart[m_DictQuickStartName[strBatterySaverName]].uTypeFlag);
                }
                else if (strBatterySaverName.CompareTo(BatterySaver.strFlashLight) == 0)
                {
                    m_VideoCamerFlag = true;
                    // When IsHtcMozart returns true, the flashlight toggle does nothing further.
                    if (m_VideoCameraHelper.IsHtcMozart())
                    {
                        return;
                    }

                    // Toggles the lamp: when not recording, it enables the lamp and then starts
                    // recording; when recording, it stops. Any step that returns false ends the
                    // handler with no further action.
                    if (!m_VideoCameraHelper.IsVideoRecording())
                    {
                        if (!m_VideoCameraHelper.SetLampEnabledEx(true))
                        {
                            return;
                        }
                        if (!m_VideoCameraHelper.StartRecording())
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!m_VideoCameraHelper.StopRecording())
                        {
                            return;
                        }
                    }
                }
                else if (strBatterySaverName.CompareTo(BatterySaver.strAlarm) == 0)
                {
                    // Clearing the flag makes the OnNavigatedTo that runs on return from the
                    // reminder page skip ImportVideoCameraMethod.
                    m_VideoCamerFlag = false;
                    NavigationService.Navigate(new Uri("/RemindTask.xaml", UriKind.Relative));
                }
                
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            
            // The flag starts true, so this also runs on the first arrival at the page.
            if (null != m_VideoCameraHelper && m_VideoCamerFlag == true)
            {
                m_VideoCameraHelper.ImportVideoCameraMethod();
            }
            base.OnNavigatedTo(e);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
        }


        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            // Applies only when there is no page behind this one, so Back would leave the app: it
            // vibrates for 100 ms and then asks for confirmation.
            if (!NavigationService.CanGoBack  )
            {
                VibrateController vibratecontroller = VibrateController.Default;
                vibratecontroller.Start(TimeSpan.FromMilliseconds(100));
                if (MessageBoxResult.Cancel == MessageBox.Show( BatteryMessage.ExitMsg, BatteryMessage.AppTitle, MessageBoxButton.OKCancel))
                {
                    // Choosing Cancel keeps the app running and skips the camera release and the
                    // save.
                    e.Cancel = true;
                    return;
                }

                if (m_VideoCameraHelper != null)
                {
                    // TerminateVideoMembers is called only after the user confirms, and before the
                    // reminders are saved.
                    m_VideoCameraHelper.TerminateVideoMembers();
                }
                WriteRemindTaskToDataFile();
            }
        }

        private void UpdateDefaultTitle()
        {
            // The first active tile is the application's primary tile.
            ShellTile tileToUpdate = ShellTile.ActiveTiles.First();

            // The title is prefixed with two spaces, Count 0 clears the badge, and the back face
            // uses a packaged image with empty text.
            StandardTileData tileData = new StandardTileData{
                Title = "  " + BatteryMessage.AppTitle,
                Count = 0,
                BackgroundImage = null,
                BackTitle = "",
                BackBackgroundImage = new Uri(@"\image\cn_default_title_backgroundImage.png", UriKind.Relative),
                BackContent = ""
            };

            if (tileToUpdate != null)
            {
                tileToUpdate.Update(tileData);
            }
        }

        private void CreateMainTitle()
        {
            // Looks for a secondary tile whose navigation URI contains the query marker and
            // creates one only when none exists, so repeated calls add no duplicates.
            ShellTile MainTile = ShellTile.ActiveTiles.FirstOrDefault(x => x.NavigationUri.ToString().Contains("MainTitle=Main"));
            if (MainTile == null)
            {
                StandardTileData NewTileData = new StandardTileData
                {
                    BackgroundImage = new Uri("/image/title.png", UriKind.Relative),
                    Title = "省电管家",
                    Count = 0,
                    BackTitle = "省电管家",
                    BackContent = "欢迎使用省电管家",
                    BackBackgroundImage = new Uri("/image/title.png", UriKind.Relative)
                };
                ShellTile.Create(new Uri("/MainPage.xaml?MainTitle=Main", UriKind.Relative), NewTileData);
            }
        }


        /// <summary>
        /// Parses two embedded XML strings into view model lists. For battery life, it takes the
        /// first &lt;battery&gt; element whose name equals DeviceName or whose CommonDevice text
        /// contains it; the break stops after that element. If nothing matches, the list is
        /// assigned empty.
        /// </summary>
        public void LoadXmlDataFile()
        {
            XElement xmlTree;

            //Load Battery Life Data

            xmlTree = XElement.Parse(BatteryDataFile.strBatteryLifeData);


            var LvBatteryLife = from item in xmlTree.Elements("battery")
                                select item;

            string strMyDevice = DeviceStatus.DeviceName;
            ObservableCollection<ItemViewModel> BatteryLifeItems = new ObservableCollection<ItemViewModel>();
            foreach (var item_ in LvBatteryLife)
            {
                var LvBatteryLifeItem = from item in item_.Elements("item")
                                        select item;


                string strTrueDev  = item_.Element("name").Value;


                string strShareDev = item_.Element("CommonDevice").Value;
                if (strTrueDev.CompareTo(strMyDevice) == 0 || strShareDev.Contains(strMyDevice))
                {
                    foreach (var item in LvBatteryLifeItem)
                    {
                        // The image and time attributes are read without a null check, so every
                        // item needs them. A missing fontsize falls back to "20", and a missing
                        // timeimage falls back to time.png, both under the battarylife folder.
                        string strImageName = string.Format(@"\image\battarylife\{0}", item.Attribute("image").Value);
                        string strPixSize = "20";
                        if (item.Attribute("fontsize") != null)
                        {
                            strPixSize = item.Attribute("fontsize").Value;
                        }

                        string strTimeImageName = @"\image\battarylife\time.png";
                        if (item.Attribute("timeimage") != null)
                        {
                            strTimeImageName = string.Format(@"\image\battarylife\{0}", item.Attribute("timeimage").Value);
                        }

                        // Field mapping: LineOne image path, LineTwo item text, LineThree time,
                        // LineFour font size, LineFive time image.
                        BatteryLifeItems.Add(new ItemViewModel { LineOne = strImageName, LineTwo = item.Value, LineThree = item.Attribute("time").Value,LineFour = strPixSize,LineFive =  strTimeImageName});
                    }
                    break;
                }
            }

            // The list is built locally and assigned to the view model through the page
            // dispatcher, in one step.
            Dispatcher.BeginInvoke(delegate()
            {
                App.ViewModel.BatteryLifeItems = BatteryLifeItems;
            });


            //Load Battery Maintenance Data

            xmlTree = XElement.Parse(BatteryDataFile.strBatteryMaintenanceData);

            var LvBatteryMaintenance = from item in xmlTree.Elements("BatteryMaintenance")
                                       select item;
            ObservableCollection<ItemViewModel> BatteryMaintenanceItems = new ObservableCollection<ItemViewModel>();
            // Unlike battery life, maintenance entries are not filtered by device: every item from
            // every BatteryMaintenance element is added, in document order.
            foreach (var item_ in LvBatteryMaintenance)
            {
                var LvBatteryMaintenanceItem = from item in item_.Elements("item")
                                               select item;
                foreach (var item in LvBatteryMaintenanceItem)
                {
                    // The image attribute, like title below, is read without a null check, so each
                    // maintenance item must carry both.
                    string strImageName = string.Format(@"\image\batteryaintenance\{0}", item.Attribute("image").Value);
                    // Field mapping: LineOne title, LineTwo item text, LineThree image path.
                    BatteryMaintenanceItems.Add(new ItemViewModel { LineOne = item.Attribute("title").Value, LineTwo = item.Value, LineThree = strImageName });
                }
            }


            Dispatcher.BeginInvoke(delegate()
            {
                App.ViewModel.BatteryMaintenanceItems = BatteryMaintenanceItems;
            });

            #endregion//param
        }

        
        /// <summary>
        /// Nested type with a single auto-property, ArticleTitle.
        /// </summary>
        public class Article
        {
            public string ArticleTitle
            { get; set; } 

        }
        #region sss
        private void MainPage_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
        }


        #endregion//sss

        #region  testTask


        private void OnClickCreateTask(object sender, RoutedEventArgs e)
        {
            // A new helper is created and initialized on each click.
            ToastNotificationHelper helperNofication = new ToastNotificationHelper();
            helperNofication.InitToastNotificationHelper();
        }


        private void buttonNavigate_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("aaaaaaaaaaa");
            NavigationService.Navigate(new Uri("/RemindTask.xaml?NavigatedFrom=Main Page", UriKind.Relative));

        }

        #endregion //testTask

        private void OnHoldHubTitle(object sender, System.Windows.Input.GestureEventArgs e)
        {
            
        }


        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Pins the tile captured by the most recent OnHoldButton; if that hold found no
            // settings record, the field is null and nothing happens.
            if (m_TitleItem != null)
            {
                shortcuttitlehelper.CreateAndPinTile(m_TitleItem);
            }
        }

        private void hubTile_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
           
        }

        private void OnHoldButton(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Cleared first, so a hold on flashlight or alarm, which map to QuickStart_None with
            // no record, leaves nothing for the menu to pin.
            m_TitleItem = null;
            string strBatterySaverName = ((Button)sender).Tag.ToString();
            if (m_DictQuickStartName.ContainsKey(strBatterySaverName) && m_DictQuickStart.ContainsKey(m_DictQuickStartName[strBatterySaverName]))
            {
                CommonData.QuickStartInfo info = m_DictQuickStart[m_DictQuickStartName[strBatterySaverName]];
                // The tile takes the button name as title, the record's GUID string as key and its
                // icon path as image.
                m_TitleItem = new TileItem { strTitle = strBatterySaverName, strKey = info.strGUID, strImage = info.strImage };
            }
        }





        #region TileLocalUpdate
        /// <summary>
        /// Serializes each reminder and appends '|' after every entry, so two items serializing to
        /// "A" and "B" give "A|B|", and no reminders give an empty string.
        /// </summary>
        void WriteRemindTaskToDataFile()
        {
            StringBuilder stringContext  = new StringBuilder();
            foreach (remindtaskinfo item in App.ViewModel.RemindItems)
            {
                string strvalue = IsolatedStorageFileHelper.ObjectToString<remindtaskinfo>(item);
                stringContext.Append(strvalue);
                stringContext.Append("|");
            }

            // Written to data\remindtask.data in isolated storage through
            // IsolatedStorageFileHelper with FileMode.CreateNew.
            IsolatedStorageFileHelper.WriteStrToFile("data\\remindtask.data", stringContext.ToString(), FileMode.CreateNew);
        }

        /// <summary>
        /// Set false here and again in the constructor.
        /// </summary>
        bool m_bLoadRemindTask = false;


        #endregion
    }
}
