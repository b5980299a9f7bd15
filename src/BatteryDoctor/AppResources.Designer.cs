using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace RenriRen
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    public class AppResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal AppResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("RenriRen.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ApplicationVer { get { return ResourceManager.GetString("ApplicationVer", resourceCulture); } }
        public static string AppTitle { get { return ResourceManager.GetString("AppTitle", resourceCulture); } }
        public static string BattarySaverMore { get { return ResourceManager.GetString("BattarySaverMore", resourceCulture); } }
        public static string BatteryDoctorDesc { get { return ResourceManager.GetString("BatteryDoctorDesc", resourceCulture); } }
        public static string BatteryLifeData { get { return ResourceManager.GetString("BatteryLifeData", resourceCulture); } }
        public static string BatteryMaintenanceData { get { return ResourceManager.GetString("BatteryMaintenanceData", resourceCulture); } }
        public static string BatteryMaintenanceImage_pre { get { return ResourceManager.GetString("BatteryMaintenanceImage_pre", resourceCulture); } }
        public static string BatterySaver_AirplaneMode { get { return ResourceManager.GetString("BatterySaver_AirplaneMode", resourceCulture); } }
        public static string BatterySaver_Alarm { get { return ResourceManager.GetString("BatterySaver_Alarm", resourceCulture); } }
        public static string BatterySaver_Bluetooth { get { return ResourceManager.GetString("BatterySaver_Bluetooth", resourceCulture); } }
        public static string BatterySaver_Cellular { get { return ResourceManager.GetString("BatterySaver_Cellular", resourceCulture); } }
        public static string BatterySaver_flashlight { get { return ResourceManager.GetString("BatterySaver_flashlight", resourceCulture); } }
        public static string BatterySaver_wifi { get { return ResourceManager.GetString("BatterySaver_wifi", resourceCulture); } }
        public static string ContextMenu_PintoStart { get { return ResourceManager.GetString("ContextMenu_PintoStart", resourceCulture); } }
        public static string CreateNew_RemindTask { get { return ResourceManager.GetString("CreateNew_RemindTask", resourceCulture); } }
        public static string Exception_Title { get { return ResourceManager.GetString("Exception_Title", resourceCulture); } }
        public static string ExitMsg { get { return ResourceManager.GetString("ExitMsg", resourceCulture); } }
        public static string Frequency_Daliy { get { return ResourceManager.GetString("Frequency_Daliy", resourceCulture); } }
        public static string Frequency_Once { get { return ResourceManager.GetString("Frequency_Once", resourceCulture); } }
        public static string MainTab_BatteryLife { get { return ResourceManager.GetString("MainTab_BatteryLife", resourceCulture); } }
        public static string MainTab_BatteryMaintenance { get { return ResourceManager.GetString("MainTab_BatteryMaintenance", resourceCulture); } }
        public static string MainTab_BatterySaver { get { return ResourceManager.GetString("MainTab_BatterySaver", resourceCulture); } }
        public static string MainTab_Main { get { return ResourceManager.GetString("MainTab_Main", resourceCulture); } }
        public static string MainTab_Setting { get { return ResourceManager.GetString("MainTab_Setting", resourceCulture); } }
        public static string MainTab_SystemInfo { get { return ResourceManager.GetString("MainTab_SystemInfo", resourceCulture); } }
        public static string Project_3G { get { return ResourceManager.GetString("Project_3G", resourceCulture); } }
        public static string Project_AirplaneMode { get { return ResourceManager.GetString("Project_AirplaneMode", resourceCulture); } }
        public static string Project_Bluetooth { get { return ResourceManager.GetString("Project_Bluetooth", resourceCulture); } }
        public static string Project_Wifi { get { return ResourceManager.GetString("Project_Wifi", resourceCulture); } }
        public static string Remind_error_BeginTime { get { return ResourceManager.GetString("Remind_error_BeginTime", resourceCulture); } }
        public static string Remind_error_ExpirationTime { get { return ResourceManager.GetString("Remind_error_ExpirationTime", resourceCulture); } }
        public static string RemindTask_Create { get { return ResourceManager.GetString("RemindTask_Create", resourceCulture); } }
        public static string RemindTask_Details { get { return ResourceManager.GetString("RemindTask_Details", resourceCulture); } }
        public static string RemindTask_Frequency { get { return ResourceManager.GetString("RemindTask_Frequency", resourceCulture); } }
        public static string RemindTask_Operation { get { return ResourceManager.GetString("RemindTask_Operation", resourceCulture); } }
        public static string RemindTask_Project { get { return ResourceManager.GetString("RemindTask_Project", resourceCulture); } }
        public static string RemindTask_Save { get { return ResourceManager.GetString("RemindTask_Save", resourceCulture); } }
        public static string RemindTask_Starton { get { return ResourceManager.GetString("RemindTask_Starton", resourceCulture); } }
        public static string RemindTask_TurnOff { get { return ResourceManager.GetString("RemindTask_TurnOff", resourceCulture); } }
        public static string RemindTask_TurnOn { get { return ResourceManager.GetString("RemindTask_TurnOn", resourceCulture); } }
        public static string ReminTask_ListAll { get { return ResourceManager.GetString("ReminTask_ListAll", resourceCulture); } }
        public static string Status_Disable { get { return ResourceManager.GetString("Status_Disable", resourceCulture); } }
        public static string Status_Enable { get { return ResourceManager.GetString("Status_Enable", resourceCulture); } }
        public static string Status_unknown { get { return ResourceManager.GetString("Status_unknown", resourceCulture); } }
        public static string SystemGroup_DeviceInfo { get { return ResourceManager.GetString("SystemGroup_DeviceInfo", resourceCulture); } }
        public static string SystemGroup_LocationSystemInfo { get { return ResourceManager.GetString("SystemGroup_LocationSystemInfo", resourceCulture); } }
        public static string SystemGroup_NetworkInfo { get { return ResourceManager.GetString("SystemGroup_NetworkInfo", resourceCulture); } }
        public static string SystemGroup_StorageInfo { get { return ResourceManager.GetString("SystemGroup_StorageInfo", resourceCulture); } }
        public static string SystemGroup_TimeZone { get { return ResourceManager.GetString("SystemGroup_TimeZone", resourceCulture); } }
        public static string SystemInfo_3GNetwork { get { return ResourceManager.GetString("SystemInfo_3GNetwork", resourceCulture); } }
        public static string SystemInfo_alias { get { return ResourceManager.GetString("SystemInfo_alias", resourceCulture); } }
        public static string SystemInfo_Altitude { get { return ResourceManager.GetString("SystemInfo_Altitude", resourceCulture); } }
        public static string SystemInfo_AvailableFreeSpace { get { return ResourceManager.GetString("SystemInfo_AvailableFreeSpace", resourceCulture); } }
        public static string SystemInfo_Course { get { return ResourceManager.GetString("SystemInfo_Course", resourceCulture); } }
        public static string SystemInfo_CurMemory { get { return ResourceManager.GetString("SystemInfo_CurMemory", resourceCulture); } }
        public static string SystemInfo_CurrentCulture { get { return ResourceManager.GetString("SystemInfo_CurrentCulture", resourceCulture); } }
        public static string SystemInfo_CurrentUICulture { get { return ResourceManager.GetString("SystemInfo_CurrentUICulture", resourceCulture); } }
        public static string SystemInfo_DateTimeFormat { get { return ResourceManager.GetString("SystemInfo_DateTimeFormat", resourceCulture); } }
        public static string SystemInfo_DeviceFirmwareVersion { get { return ResourceManager.GetString("SystemInfo_DeviceFirmwareVersion", resourceCulture); } }
        public static string SystemInfo_DeviceHardwareVersion { get { return ResourceManager.GetString("SystemInfo_DeviceHardwareVersion", resourceCulture); } }
        public static string SystemInfo_DeviceID { get { return ResourceManager.GetString("SystemInfo_DeviceID", resourceCulture); } }
        public static string SystemInfo_DeviceManufacturer { get { return ResourceManager.GetString("SystemInfo_DeviceManufacturer", resourceCulture); } }
        public static string SystemInfo_DeviceTotalMemory { get { return ResourceManager.GetString("SystemInfo_DeviceTotalMemory", resourceCulture); } }
        public static string SystemInfo_Ethernet { get { return ResourceManager.GetString("SystemInfo_Ethernet", resourceCulture); } }
        public static string SystemInfo_ExportIP { get { return ResourceManager.GetString("SystemInfo_ExportIP", resourceCulture); } }
        public static string SystemInfo_IsCellularDataEnabled { get { return ResourceManager.GetString("SystemInfo_IsCellularDataEnabled", resourceCulture); } }
        public static string SystemInfo_IsCellularDataRoamingEnabled { get { return ResourceManager.GetString("SystemInfo_IsCellularDataRoamingEnabled", resourceCulture); } }
        public static string SystemInfo_IsNetworkAvailable { get { return ResourceManager.GetString("SystemInfo_IsNetworkAvailable", resourceCulture); } }
        public static string SystemInfo_IsWiFiEnabled { get { return ResourceManager.GetString("SystemInfo_IsWiFiEnabled", resourceCulture); } }
        public static string SystemInfo_Latitude { get { return ResourceManager.GetString("SystemInfo_Latitude", resourceCulture); } }
        public static string SystemInfo_Longitude { get { return ResourceManager.GetString("SystemInfo_Longitude", resourceCulture); } }
        public static string SystemInfo_Model { get { return ResourceManager.GetString("SystemInfo_Model", resourceCulture); } }
        public static string SystemInfo_NETVersion { get { return ResourceManager.GetString("SystemInfo_NETVersion", resourceCulture); } }
        public static string SystemInfo_NetworkInterfaceType { get { return ResourceManager.GetString("SystemInfo_NetworkInterfaceType", resourceCulture); } }
        public static string SystemInfo_OperationTime { get { return ResourceManager.GetString("SystemInfo_OperationTime", resourceCulture); } }
        public static string SystemInfo_OSVersion { get { return ResourceManager.GetString("SystemInfo_OSVersion", resourceCulture); } }
        public static string SystemInfo_PicturesByteSize { get { return ResourceManager.GetString("SystemInfo_PicturesByteSize", resourceCulture); } }
        public static string SystemInfo_PicturesCount { get { return ResourceManager.GetString("SystemInfo_PicturesCount", resourceCulture); } }
        public static string SystemInfo_SongsCount { get { return ResourceManager.GetString("SystemInfo_SongsCount", resourceCulture); } }
        public static string SystemInfo_WifiNetwork { get { return ResourceManager.GetString("SystemInfo_WifiNetwork", resourceCulture); } }
    }
}
