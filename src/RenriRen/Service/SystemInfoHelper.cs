/*
 * Builds the display text for a system information screen, one method per group: uptime, device
 * identity and memory, free storage with music and picture totals, network switches and link type,
 * a local IP address, and culture settings. Each method reads the platform's status classes and
 * fills SystemInfo format strings. In groups of several lines, every line but the last ends with
 * "\r\n". The methods share no state and can be called in any order, and every size goes through
 * communits.ktdFormatSize with the caller's bFloatNumber unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Microsoft.Phone.Info;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Xna.Framework.Media;

namespace RenriRen
{
    /// <summary>
    /// 系统信息：每组信息的文字，每项一行
    /// </summary>
    public static class SystemInfoHelper
    {
        // 开机以来的运行时间
        public static string GetOperationTime()
        {
            // Environment.TickCount64 counts milliseconds since the system started and, being
            // 64-bit, does not wrap after about 24.9 days as the 32-bit TickCount does; 90061000
            // ms becomes a TimeSpan of 1 day 1 h 1 min 1 s before formatting.
            return string.Format(SystemInfo.strOperationTime, communits.FormatOperatingTime(TimeSpan.FromMilliseconds(Environment.TickCount64)));
        }

        // 设备信息；bFloatNumber 为 true 时内存大小保留两位小数
        public static string GetDeviceInfo(bool bFloatNumber)
        {
            object objDeviceID;
            string strDeviceID = SystemInfoStatus.strUnKnown;
            if (DeviceExtendedProperties.TryGetValue("DeviceUniqueId", out objDeviceID))
            {
                // The id comes back as a byte array and Base64 makes it printable, so 20 bytes
                // become 28 characters.
                strDeviceID = Convert.ToBase64String((byte[])objDeviceID);
            }

            string strValue = string.Format(SystemInfo.strDeviceManufacturer, DeviceStatus.DeviceManufacturer) + "\r\n";
            strValue += string.Format(SystemInfo.strModel, DeviceStatus.DeviceName) + "\r\n";
            strValue += string.Format(SystemInfo.strDeviceID, strDeviceID) + "\r\n";
            strValue += string.Format(SystemInfo.strDeviceFirmwareVersion, DeviceStatus.DeviceFirmwareVersion) + "\r\n";
            strValue += string.Format(SystemInfo.strDeviceHardwareVersion, DeviceStatus.DeviceHardwareVersion) + "\r\n";
            strValue += string.Format(SystemInfo.strOSVersion, Environment.OSVersion) + "\r\n";
            strValue += string.Format(SystemInfo.strNetVersion, Environment.Version) + "\r\n";
            // Both memory figures are byte counts held as long and cast to ulong for the size
            // formatter.
            strValue += string.Format(SystemInfo.strTotalMemory, communits.ktdFormatSize((ulong)DeviceStatus.DeviceTotalMemory, bFloatNumber)) + "\r\n";
            strValue += string.Format(SystemInfo.strCurrentMemory, communits.ktdFormatSize((ulong)DeviceStatus.ApplicationCurrentMemoryUsage, bFloatNumber));
            return strValue;
        }

        // 存储信息；bFloatNumber 为 true 时大小保留两位小数
        public static string GetStorageInfo(bool bFloatNumber)
        {
            // Free space comes from the drive holding the temp folder: Path.GetPathRoot turns a
            // temp path such as C:\Temp\ into C:\, and AvailableFreeSpace is the space the current
            // user may use there.
            DriveInfo drive = new DriveInfo(Path.GetPathRoot(Path.GetTempPath()));
            string strValue = string.Format(SystemInfo.strAvailableFreeSpace, communits.ktdFormatSize((ulong)drive.AvailableFreeSpace, bFloatNumber)) + "\r\n";

            using (MediaLibrary library = new MediaLibrary())
            {
                ulong uPicturesSize = 0;
                foreach (Picture picture in library.Pictures)
                {
                    // Each image is opened only to read its stream Length and is closed at once,
                    // so the time this takes grows with the number of pictures.
                    using (Stream stream = picture.GetImage())
                    {
                        uPicturesSize += (ulong)stream.Length;
                    }
                }
                strValue += string.Format(SystemInfo.strSongsCount, library.Songs.Count) + "\r\n";
                strValue += string.Format(SystemInfo.strPicturesCount, library.Pictures.Count) + "\r\n";
                strValue += string.Format(SystemInfo.strPicturesSize, communits.ktdFormatSize(uPicturesSize, bFloatNumber));
            }
            return strValue;
        }

        // 网络状态；bOneLine 为 true 时各项排在一行
        public static string GetNetWorkStatusInfo(bool bOneLine)
        {
            string strInterfaceType;
            // Both GSM and CDMA broadband give the 3G text, and None or any other type gives the
            // unknown text.
            switch (NetworkInterface.NetworkInterfaceType)
            {
                case NetworkInterfaceType.Ethernet:
                    strInterfaceType = SystemInfo.strEthernet;
                    break;
                case NetworkInterfaceType.Wireless80211:
                    strInterfaceType = SystemInfo.strWifiNetwork;
                    break;
                case NetworkInterfaceType.MobileBroadbandGsm:
                case NetworkInterfaceType.MobileBroadbandCdma:
                    strInterfaceType = SystemInfo.str3GNetwork;
                    break;
                default:
                    strInterfaceType = SystemInfoStatus.strUnKnown;
                    break;
            }

            // The five lines keep a fixed order: network available, cellular data, roaming, Wi-Fi,
            // then interface type.
            string[] arryLines = {
                string.Format(SystemInfo.strIsNetworkAvailable, EnableText(DeviceNetworkInformation.IsNetworkAvailable)),
                string.Format(SystemInfo.strIsCellularDataEnabled, EnableText(DeviceNetworkInformation.IsCellularDataEnabled)),
                string.Format(SystemInfo.strIsCellularDataRoamingEnabled, EnableText(DeviceNetworkInformation.IsCellularDataRoamingEnabled)),
                string.Format(SystemInfo.strIsWiFiEnabled, EnableText(DeviceNetworkInformation.IsWiFiEnabled)),
                string.Format(SystemInfo.strNetworkInterfaceType, strInterfaceType)
            };
            // With bOneLine true the parts read "A, B, C, D, E"; otherwise they form five lines
            // with no break after the last.
            return string.Join(bOneLine ? ", " : "\r\n", arryLines);
        }

        // 本机在网络中的地址；bIPv6 为 true 时取 IPv6 地址
        public static string GetExportIP(bool bIPv6)
        {
            AddressFamily family = bIPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            // Walks every interface that is up and not loopback, then each of its unicast
            // addresses, and keeps those of the chosen family; these are the machine's own
            // interface addresses, not an address seen from outside.
            var addresses = from nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                            where nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up
                               && nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback
                            from address in nic.GetIPProperties().UnicastAddresses
                            where address.Address.AddressFamily == family
                            select address.Address.ToString();
            // The first match in enumeration order wins; with none, as when IPv6 is asked on a
            // machine with only IPv4 addresses, the unknown text is returned.
            return addresses.FirstOrDefault() ?? SystemInfoStatus.strUnKnown;
        }

        // 时区与区域格式
        public static string GetTimeZoneInfo()
        {
            // The UI culture sets the interface language and the current culture sets number and
            // date formats; they can differ, so both are shown.
            string strValue = string.Format(SystemInfo.strCurrentUICulture, CultureInfo.CurrentUICulture.DisplayName) + "\r\n";
            strValue += string.Format(SystemInfo.strCurrentCulture, CultureInfo.CurrentCulture.DisplayName) + "\r\n";
            // This shows the pattern, not a date: en-US gives M/d/yyyy.
            strValue += string.Format(SystemInfo.strDateTimeFormat, CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
            return strValue;
        }

        private static string EnableText(bool bEnable)
        {
            return bEnable ? SystemInfoStatus.strEnable : SystemInfoStatus.strDisable;
        }
    }
}
