/*
 * Gathers the application's text lookups into static classes grouped by screen area: main tabs,
 * battery saver toggles, general messages, system information groups, items and status words, data
 * file names, reminder task texts and an image name. Every property is a read-only getter that
 * reads the matching AppResources entry on each call and stores nothing, so callers get whatever
 * AppResources returns at that moment. Property names do not always mirror the resource key they
 * read, so the key in the getter, not the property name, is what must match an entry in the
 * resources.
 */
namespace RenriRen
{
    /// <summary>
    /// MainTab tiles
    /// strMainTab,strBatterySaver...
    /// 
    /// </summary>
    public static class BatteryMainTab
    {
        /// <summary>
        /// The key is a member access on AppResources, not a string, so a renamed or removed
        /// resource entry shows up as a build error rather than a run-time failure.
        /// </summary>
        public static string strMainTab
        {
            get { return AppResources.MainTab_Main; }
        }

        /// <summary>
        /// Like every getter here, this holds no cache, so each binding or call reads AppResources
        /// afresh.
        /// </summary>
        public static string strBatterySaver
        {
            get { return AppResources.MainTab_BatterySaver; }
        }

        public static string strBatteryMaintenance
        {
            get { return AppResources.MainTab_BatteryMaintenance; }
        }

        public static string strBatteryLife
        {
            get { return AppResources.MainTab_BatteryLife; }
        }

        public static string strSystemInfo
        {
            get { return AppResources.MainTab_SystemInfo; }
        }

        public static string strSetting
        {
            get { return AppResources.MainTab_Setting; }
        }
    }




    /// <summary>
    /// BatterySaver TextBlocks
    /// strAirplaneMode
    /// </summary>
    public static class BatterySaver
    {
        /// <summary>
        /// Labels for the battery saver toggles; the keys BatterySaver_wifi and
        /// BatterySaver_flashlight are lower case after the prefix and must be used exactly as
        /// spelled in the resources.
        /// </summary>
        public static string strAirplaneMode
        {
            get { return AppResources.BatterySaver_AirplaneMode; }
        }

        public static string strWifi
        {
            get { return AppResources.BatterySaver_wifi; }
        }

        public static string strCellular
        {
            get { return AppResources.BatterySaver_Cellular; }
        }

        public static string strBluetooth
        {
            get { return AppResources.BatterySaver_Bluetooth; }
        }

        public static string strAlarm
        {
            get { return AppResources.BatterySaver_Alarm; }
        }

        public static string strFlashLight
        {
            get { return AppResources.BatterySaver_flashlight; }
        }

    }

    /// <summary>
    /// 系统中的辅助性文字
    /// </summary>
    public static class BatteryMessage
    {
        /// <summary>
        /// AppTitle and ExitMsg drop the str prefix used by the other properties, so callers refer
        /// to them by these exact names.
        /// </summary>
        public static string AppTitle        
        {
            get { return AppResources.AppTitle; }            
        }

        public static string ExitMsg
        {
            get { return AppResources.ExitMsg; }            
        }

        /// <summary>
        /// Reads the key Exception_Title, not a key named after the property.
        /// </summary>
        public static string strException
        {
            get { return AppResources.Exception_Title; }
        }

        /// <summary>
        /// Reads the context menu key ContextMenu_PintoStart, with that key's own capitalisation.
        /// </summary>
        public static string strPinToStart
        {
            get { return AppResources.ContextMenu_PintoStart; }
        }

    }

    /// <summary>
    /// 系统信息分组名称
    /// strDeviceInfo;
    /// strStorageInfo;
    /// strNetWorkInfo;
    /// strTimeZone
    /// </summary>
    public static class SystemInfoGroupName
    {
        public static string strDeviceInfo
        {
            get
            {
                return AppResources.SystemGroup_DeviceInfo;
            }
        }


        public static string strStorageInfo
        {
            get
            {
                return AppResources.SystemGroup_StorageInfo;
            }
        }

        /// <summary>
        /// The property spells NetWork with a capital W, while the key it reads is
        /// SystemGroup_NetworkInfo.
        /// </summary>
        public static string strNetWorkInfo
        {
            get
            {
                return AppResources.SystemGroup_NetworkInfo;
            }
        }


        public static string strTimeZone
        {
            get
            {
                return AppResources.SystemGroup_TimeZone;
            }
        }

        /// <summary>
        /// Reads SystemGroup_LocationSystemInfo, a longer key than the property name suggests.
        /// </summary>
        public static string strLocationInfo
        {
            get
            {
                return AppResources.SystemGroup_LocationSystemInfo;
            }
        }

    }

    /// <summary>
    /// 系统信息条目
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// Item labels for the system information screen; each getter returns one label only and
        /// none of them formats or computes a device value.
        /// </summary>
        public static string strDeviceManufacturer
        {
            get
            {
                return AppResources.SystemInfo_DeviceManufacturer;
            }
        }


        public static string strOperationTime
        {
            get
            {
                return AppResources.SystemInfo_OperationTime;
            }
        }

        public static string strAlias
        {
            get
            {
                return AppResources.SystemInfo_alias;
            }
        }

        public static string strModel
        {
            get
            {
                return AppResources.SystemInfo_Model;
            }
        }

        public static string strDeviceID
        {
            get
            {
                return AppResources.SystemInfo_DeviceID;
            }
        }

        public static string strDeviceFirmwareVersion
        {
            get
            {
                return AppResources.SystemInfo_DeviceFirmwareVersion;
            }
        }

        public static string strDeviceHardwareVersion
        {
            get
            {
                return AppResources.SystemInfo_DeviceHardwareVersion;
            }
        }

        public static string strOSVersion
        {
            get
            {
                return AppResources.SystemInfo_OSVersion;
            }
        }

        public static string strNetVersion
        {
            get
            {
                return AppResources.SystemInfo_NETVersion;
            }
        }

        /// <summary>
        /// Reads SystemInfo_DeviceTotalMemory, whereas the next property reads the shorter key
        /// SystemInfo_CurMemory.
        /// </summary>
        public static string strTotalMemory
        {
            get
            {
                return AppResources.SystemInfo_DeviceTotalMemory;
            }
        }

        public static string strCurrentMemory
        {
            get
            {
                return AppResources.SystemInfo_CurMemory;
            }
        }

        /// <summary>
        /// Reads SystemInfo_AvailableFreeSpace; only the label text is returned, no storage figure
        /// is queried here.
        /// </summary>
        public static string strAvailableFreeSpace
        {
            get
            {
                return AppResources.SystemInfo_AvailableFreeSpace;
            }
        }

        public static string strSongsCount
        {
            get
            {
                return AppResources.SystemInfo_SongsCount;
            }
        }

        public static string strPicturesCount
        {
            get
            {
                return AppResources.SystemInfo_PicturesCount;
            }
        }

        /// <summary>
        /// Reads SystemInfo_PicturesByteSize; the property name drops the Byte part of the key.
        /// </summary>
        public static string strPicturesSize
        {
            get
            {
                return AppResources.SystemInfo_PicturesByteSize;
            }
        }

        /// <summary>
        /// The network state labels from here to strNetworkInterfaceType are text only; no network
        /// state is read by these getters.
        /// </summary>
        public static string strIsNetworkAvailable
        {
            get
            {
                return AppResources.SystemInfo_IsNetworkAvailable;
            }
        }

        public static string strIsCellularDataRoamingEnabled
        {
            get
            {
                return AppResources.SystemInfo_IsCellularDataRoamingEnabled;
            }
        }

        public static string strIsCellularDataEnabled
        {
            get
            {
                return AppResources.SystemInfo_IsCellularDataEnabled;
            }

        }

        public static string strIsWiFiEnabled
        {
            get
            {
                return AppResources.SystemInfo_IsWiFiEnabled;
            }

        }

        public static string strNetworkInterfaceType
        {
            get
            {
                return AppResources.SystemInfo_NetworkInterfaceType;
            }
        }

        public static string strExportIP
        {
            get
            {
                return AppResources.SystemInfo_ExportIP;
            }
        }

        /// <summary>
        /// The UI culture and the formatting culture labels are separate entries, so their wording
        /// can differ independently.
        /// </summary>
        public static string strCurrentUICulture
        {
            get
            {
                return AppResources.SystemInfo_CurrentUICulture;
            }
        }

        public static string strCurrentCulture
        {
            get
            {
                return AppResources.SystemInfo_CurrentCulture;
            }

        }

        public static string strDateTimeFormat
        {
            get
            {
                return AppResources.SystemInfo_DateTimeFormat;
            }

        }

        /// <summary>
        /// The location labels for latitude, longitude, altitude and course each read one
        /// SystemInfo_ key of matching name.
        /// </summary>
        public static string strLatitude
        {
            get
            {
                return AppResources.SystemInfo_Latitude;
            }
        }

        public static string strLongitude
        {
            get
            {
                return AppResources.SystemInfo_Longitude;
            }
        }

        public static string strAltitude
        {
            get
            {
                return AppResources.SystemInfo_Altitude;
            }
        }
        
        public static string strCourse
        {
            get
            {
                return AppResources.SystemInfo_Course;
            }
        }

        /// <summary>
        /// These last three items name kinds of network connection rather than device properties,
        /// yet sit in the same class as the other item labels.
        /// </summary>
        public static string strEthernet
        {
            get
            {
                return AppResources.SystemInfo_Ethernet;
            }
        }

        public static string str3GNetwork
        {
            get
            {
                return AppResources.SystemInfo_3GNetwork;
            }
        }

        public static string strWifiNetwork
        {
            get
            {
                return AppResources.SystemInfo_WifiNetwork;
            }
        }        
    }

    /// <summary>
    /// Three status words; strUnKnown reads the lower-case key Status_unknown while the other two
    /// keys start with a capital letter.
    /// </summary>
    public static class SystemInfoStatus
    {
        public static string strUnKnown
        {
            get
            {
                return AppResources.Status_unknown;
            }
        }

        public static string strDisable
        {
            get
            {
                return AppResources.Status_Disable;
            }
        }

        public static string strEnable
        {
            get
            {
                return AppResources.Status_Enable;
            }
        }

    }

    /// <summary>
    /// 数据文件名称
    /// </summary>
    public static class BatteryDataFile
    {
        /// <summary>
        /// Each data file name is a resource value rather than a constant in code, so changing the
        /// resource entry changes the name every caller receives.
        /// </summary>
        public static string strBatteryLifeData
        {
            get
            {
                return AppResources.BatteryLifeData;
            }
        }

        public static string strBatteryMaintenanceData
        {
            get
            {
                return AppResources.BatteryMaintenanceData;
            }
        }
    }

    public static class RemindTaskMessage
    {
        public static string strProjectWifi
        {
            get
            {
                return AppResources.Project_Wifi;
            }
        }

        public static string strProjectBluetooth
        {
            get
            {
                return AppResources.Project_Bluetooth;
            }
        }
        public static string strProjectAirPlane
        {
            get
            {
                return AppResources.Project_AirplaneMode;
            }
        }

        /// <summary>
        /// strProjectCellular reads Project_3G, so the cellular label comes from a key named after
        /// 3G rather than Cellular.
        /// </summary>
        public static string strProjectCellular
        {
            get
            {
                return AppResources.Project_3G;
            }
        }

        /// <summary>
        /// The turn-on and turn-off texts use the RemindTask_ key prefix, unlike the Project_ keys
        /// above.
        /// </summary>
        public static string strReminderTurnOn
        {
            get
            {
                return AppResources.RemindTask_TurnOn;
            }
        }

        public static string strReminderTurnOff
        {
            get
            {
                return AppResources.RemindTask_TurnOff;
            }
        }

        public static string strFrequencyDaily
        {
            // Reads the key spelled Frequency_Daliy; the getter must name the key exactly as it
            // appears in the resources.
            get { return AppResources.Frequency_Daliy; }

        }

        public static string strFrequencyOnce
        {
            // Returns the single-occurrence frequency text stored under Frequency_Once.
            get { return AppResources.Frequency_Once; }

        }
    }

    public static class BatteryImageSource
    {
        /// <summary>
        /// Returns the resource value as it is; this class adds no path joining or image loading of
        /// its own.
        /// </summary>
        public static string strBatteryMaintenanceImage_pre
        {
            get
            {
                return AppResources.BatteryMaintenanceImage_pre;
            }
        }
    }
}
