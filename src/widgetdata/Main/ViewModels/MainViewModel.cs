/*
 * Holds the bindable collections a phone UI reads and fills some of them once each, on demand. The
 * constructor creates all nine collections empty. LoadBatterySaverItems and LoadSystemInfoItems
 * post their Add calls to the UI dispatcher and then set a guard flag, so later calls add nothing.
 * LoadRemindTask probes isolated storage under a private flag. Changes reach the view through
 * PropertyChanged, raised by SampleProperty or by outside code via NotifyProperty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;

using Microsoft.Phone.Controls.LocalizedResources;
using Microsoft.Phone.Controls;
using System.Windows;
using RenriRen;
using Microsoft.Phone.Shell;

namespace RenriRen
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public MainViewModel()
        {
            this.Items = new ObservableCollection<ItemViewModel>();
            this.BatterySaverItems = new ObservableCollection<ItemViewModel>();
            this.BatteryLifeItems = new ObservableCollection<ItemViewModel>();
            this.BatteryMaintenanceItems = new ObservableCollection<ItemViewModel>();
            this.SystemInfoItems = new ObservableCollection<ItemViewModel>();
            this.Titles = new ObservableCollection<ItemViewModel>();
            this.LocationInfoItems = new ObservableCollection<ItemViewModel>();
            this.ItemBackground = new ObservableCollection<ItemViewModel>();
            this.RemindItems = new ObservableCollection<remindtaskinfo>();

        }
        public ObservableCollection<ItemViewModel> Items
        {
            get;
            private set;
        }
        public ObservableCollection<ItemViewModel> BatterySaverItems
        {
            get;
            private set;
        }
        /// <summary>
        /// Unlike most collections here, this one and BatteryMaintenanceItems have public setters,
        /// and replacing the collection raises no change event to tell a bound view.
        /// </summary>
        public ObservableCollection<ItemViewModel> BatteryLifeItems
        {
            get;
            set;
        }
        public ObservableCollection<ItemViewModel> BatteryMaintenanceItems
        {
            get;
            set;
        }
        public ObservableCollection<ItemViewModel> SystemInfoItems
        {
            get;
            private set;
        }
        public ObservableCollection<ItemViewModel> Titles
        {
            get;
            private set;
        }
        public ObservableCollection<ItemViewModel> LocationInfoItems
        {
            get;
            private set;
        }
        public ObservableCollection<ItemViewModel> ItemBackground
        {
            get;
            private set;
        }
        public ObservableCollection<remindtaskinfo> RemindItems
        {
            get;
            private set;
        }
        /// <summary>
        /// Sample ViewModel property; this property is used in the view to display its value using a Binding
        /// </summary>
        /// <returns></returns>
        private string _sampleProperty = "Sample Runtime Property Value";
        public string SampleProperty
        {
            get
            {
                return _sampleProperty;
            }
            set
            {
                // The string != operator compares contents, so assigning an equal string raises no
                // event.
                if (value != _sampleProperty)
                {
                    _sampleProperty = value;
                    NotifyPropertyChanged("SampleProperty");
                }
            }
        }

        /// <summary>
        /// 主界面load设置
        /// </summary>
        ///
        public bool IsDataLoaded
        {
            get;
            private set;
        }

        /// <summary>
        /// IsDataLoaded changes only here, because its setter is private.
        /// </summary>
        public void LoadData()
        {
            this.IsDataLoaded = true;
        }

        /// <summary>
        /// This guard flag is public, so a caller may reset it to false; the next
        /// LoadBatterySaverItems call then appends three more rows, because nothing clears the
        /// collection first.
        /// </summary>
        public bool m_bLoadBatterySaverItem
        {
            get;
            set;
        }
        public void LoadBatterySaverItems()
        {
            if (this.m_bLoadBatterySaverItem)
            {
                return;
            }
            // The adds are posted to the UI dispatcher so the bound collection changes on the UI
            // thread; BeginInvoke returns at once, so the rows appear later.
            System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                // Each row pairs two settings: LineOne and LineThree take labels from
                // BatterySaver, and LineTwo and LineFour take the matching image paths, giving
                // three rows for six settings.
                this.BatterySaverItems.Add(new ItemViewModel() { LineOne = BatterySaver.strCellular, LineTwo = "/image/set_Cellular.png", LineThree = BatterySaver.strWifi, LineFour = "/image/set_wifi.png" });
                this.BatterySaverItems.Add(new ItemViewModel() { LineOne = BatterySaver.strBluetooth, LineTwo = "/image/set_Bluetooth.png", LineThree = BatterySaver.strAirplaneMode, LineFour = "/image/set_AirplaneMode.png" });
                this.BatterySaverItems.Add(new ItemViewModel() { LineOne = BatterySaver.strFlashLight, LineTwo = "/image/set_flashlight.png", LineThree = BatterySaver.strAlarm, LineFour = "/image/set_Remind.png" });


            });
            // The flag is set synchronously right after posting, so a second call made before the
            // dispatcher runs still returns early and cannot queue a duplicate set.
            this.m_bLoadBatterySaverItem = true;
        }

        public bool m_bLoadBatteryLifeItem
        {
            get;
            set;
        }

        public void LoadBatteryLifeItems()
        {
            if (this.m_bLoadBatteryLifeItem)
            {
                return;
            }
            this.m_bLoadBatteryLifeItem = true;

        }
        public bool m_bLoadBatteryMaintenanceItem
        {
            get;
            set;
        }

        public void LoadBatteryMaintenanceItem()
        {
            if (this.m_bLoadBatteryMaintenanceItem)
            {
                return;
            }
            this.m_bLoadBatteryMaintenanceItem = true;

        }
        
        public bool m_bLoadSystemInfo
        {
            get;
            set;
        }
        public void LoadSystemInfoItems()
        {

            // These texts are built on the calling thread on every call, before the flag is
            // checked, so SystemInfoHelper is queried even when the rows already exist.
            string strSystemInfoItems = "";


            strSystemInfoItems = strSystemInfoItems + SystemInfoHelper.GetOperationTime() + "\r\n";


            strSystemInfoItems += SystemInfoHelper.GetDeviceInfo(false);

            string strNetInfo = "";
            strNetInfo = SystemInfoHelper.GetNetWorkStatusInfo(false) + "\r\n";
            string strExportIpAdrr = string.Format(SystemInfo.strExportIP, SystemInfoHelper.GetExportIP(false));
            strNetInfo += strExportIpAdrr;

            
            // All three location lines are filled with the unknown-status text as their format
            // argument, not with measured coordinates.
            string strLocationInfo = string.Format(SystemInfo.strLongitude, SystemInfoStatus.strUnKnown) + "\r\n";
            strLocationInfo += string.Format(SystemInfo.strLatitude, SystemInfoStatus.strUnKnown) + "\r\n";
            strLocationInfo += string.Format(SystemInfo.strAltitude, SystemInfoStatus.strUnKnown);

            if (!this.m_bLoadSystemInfo)
            {
                // The storage and time-zone helpers are called inside the lambda, so they run on
                // the UI thread; the other texts were captured already built.
                System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    ////得到设备信息
                    this.SystemInfoItems.Add(new ItemViewModel() { LineOne = SystemInfoGroupName.strDeviceInfo, LineTwo = strSystemInfoItems });
                    ////得到存储信息
                    this.SystemInfoItems.Add(new ItemViewModel() { LineOne = SystemInfoGroupName.strStorageInfo, LineTwo = SystemInfoHelper.GetStorageInfo(false) });
                    //////得到网络信息 
                    this.SystemInfoItems.Add(new ItemViewModel() { LineOne = SystemInfoGroupName.strNetWorkInfo, LineTwo = strNetInfo });
                    ////时区
                    this.SystemInfoItems.Add(new ItemViewModel() { LineOne = SystemInfoGroupName.strTimeZone, LineTwo = SystemInfoHelper.GetTimeZoneInfo() });

                    // The rows land in a fixed order: device, storage, network, time zone,
                    // location.
                    this.SystemInfoItems.Add(new ItemViewModel() {LineOne = SystemInfoGroupName.strLocationInfo, LineTwo=strLocationInfo});
                });
            }
            this.m_bLoadSystemInfo = true;

        }

        private bool m_bLoadRemindTask
        {
            get;
            set;
        }
        public void LoadRemindTask()
        {
            if (this.m_bLoadRemindTask)
            {
                return;
            }

            try
            {

                // 请求对应用程序存储的访问
                IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication();
                // The file is opened only if it exists, and the using block closes the stream at
                // once without reading it; RemindItems is not touched.
                if (isoStore.FileExists("StoreFileTemp\\Test.txt"))
                {
                    using (IsolatedStorageFileStream fileStream = new IsolatedStorageFileStream("StoreFileTemp\\Test.txt", FileMode.Open, isoStore))
                    {
                    }
                }
            }
            catch (IsolatedStorageException)
            {

            }
            // This line is reached after success or after a swallowed IsolatedStorageException, so
            // a failed attempt is not retried; any other exception escapes and leaves the flag
            // false.
            this.m_bLoadRemindTask = true;

        }

        /// <summary>
        /// Lets code outside the model raise PropertyChanged for any property name, including names
        /// the model does not define.
        /// </summary>
        public void NotifyProperty(string strProperty)
        {
            this.NotifyPropertyChanged(strProperty);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        // Used to notify the page that a data property in the view model has changed
        private void NotifyPropertyChanged(string propertyName)
        {
            // The null check skips raising when no handler is attached; the event fires on the
            // calling thread, so handlers run on whatever thread the caller is on.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
