// Stand-in for the phone's device information, network state, media library and GPS. Figures come
// from this machine where it has them, else from the stand-in's settings (environment variables).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Info
{
    public static class DeviceStatus
    {
        public static string DeviceName { get { return PhoneDevice.Setting("PHONE_DEVICE_NAME", "Lumia 800"); } }
        public static string DeviceManufacturer { get { return PhoneDevice.Setting("PHONE_DEVICE_MAKER", "NOKIA"); } }
        public static string DeviceFirmwareVersion { get { return PhoneDevice.Setting("PHONE_FIRMWARE_VERSION", "1.0.0.0"); } }
        public static string DeviceHardwareVersion { get { return PhoneDevice.Setting("PHONE_HARDWARE_VERSION", "1.0.0.0"); } }
        /// <summary>
        /// This gives the memory the .NET garbage collector may use on this machine, where the
        /// phone gives the device's physical memory.
        /// </summary>
        public static long DeviceTotalMemory { get { return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes; } }
        public static long ApplicationCurrentMemoryUsage { get { return Environment.WorkingSet; } }
    }

    public static class DeviceExtendedProperties
    {
        // DeviceUniqueId: 20 bytes from this machine's id.
        public static object GetValue(string propertyName)
        {
            object value;
            if (!TryGetValue(propertyName, out value))
                throw new ArgumentOutOfRangeException("propertyName");
            return value;
        }

        public static bool TryGetValue(string propertyName, out object propertyValue)
        {
            propertyValue = null;
            // Only DeviceUniqueId is answered here and any other name gives false, where the phone
            // also answers names such as DeviceName and DeviceTotalMemory.
            if (propertyName != "DeviceUniqueId")
                return false;
            string strId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            propertyValue = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(strId));
            return true;
        }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public enum NetworkInterfaceType { None = 0, Ethernet = 6, Wireless80211 = 71, MobileBroadbandGsm = 145, MobileBroadbandCdma = 146 }

    public static class DeviceNetworkInformation
    {
        public static bool IsNetworkAvailable { get { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(); } }
        public static bool IsCellularDataEnabled { get { return PhoneDevice.Setting("PHONE_CELLULAR", "on") == "on"; } }
        public static bool IsCellularDataRoamingEnabled { get { return PhoneDevice.Setting("PHONE_ROAMING", "off") == "on"; } }
        public static bool IsWiFiEnabled { get { return PhoneDevice.Setting("PHONE_WIFI", "on") == "on"; } }
    }

    public static class NetworkInterface
    {
        // The type of this machine's first working interface.
        public static NetworkInterfaceType NetworkInterfaceType
        {
            get
            {
                System.Net.NetworkInformation.NetworkInterface nic = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                    n.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && n.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback);
                if (nic == null)
                    return NetworkInterfaceType.None;
                if (nic.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
                    return NetworkInterfaceType.Wireless80211;
                // Every working interface that is not wireless is reported as Ethernet here, so
                // the mobile broadband values never come back, unlike on the phone.
                return NetworkInterfaceType.Ethernet;
            }
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    // The files of the music and pictures folders that the settings name.
    public class MediaLibrary : IDisposable
    {
        static string[] Files(string strSetting, string strDefault)
        {
            string strFolder = PhoneDevice.Setting(strSetting, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), strDefault));
            return Directory.Exists(strFolder) ? Directory.GetFiles(strFolder, "*", SearchOption.AllDirectories) : new string[0];
        }

        public SongCollection Songs { get { return new SongCollection(Files("PHONE_MUSIC_DIR", "Music")); } }
        public PictureCollection Pictures { get { return new PictureCollection(Files("PHONE_PICTURES_DIR", "Pictures").Select(f => new Picture(f))); } }
        public void Dispose() { }
    }

    public class SongCollection
    {
        readonly string[] m_Files;
        internal SongCollection(string[] files) { m_Files = files; }
        public int Count { get { return m_Files.Length; } }
    }

    public class Picture
    {
        readonly string m_strPath;
        internal Picture(string strPath) { m_strPath = strPath; }
        public string Name { get { return Path.GetFileName(m_strPath); } }
        public Stream GetImage() { return File.OpenRead(m_strPath); }
    }

    public class PictureCollection : IEnumerable<Picture>
    {
        readonly List<Picture> m_Pictures;
        internal PictureCollection(IEnumerable<Picture> pictures) { m_Pictures = pictures.ToList(); }
        public int Count { get { return m_Pictures.Count; } }
        public IEnumerator<Picture> GetEnumerator() { return m_Pictures.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace System.Device.Location
{
    public enum GeoPositionAccuracy { Default = 0, High = 1 }

    public enum GeoPositionStatus { Ready = 0, Initializing = 1, NoData = 2, Disabled = 3 }

    public class GeoCoordinate
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public double Course { get; set; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(DateTimeOffset timestamp, T position) { Timestamp = timestamp; Location = position; }
        public DateTimeOffset Timestamp { get; private set; }
        public T Location { get; private set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position) { Position = position; }
        public GeoPosition<T> Position { get; private set; }
    }

    public class GeoPositionStatusChangedEventArgs : EventArgs
    {
        public GeoPositionStatusChangedEventArgs(GeoPositionStatus status) { Status = status; }
        public GeoPositionStatus Status { get; private set; }
    }

    // The position is the PHONE_GPS setting, "latitude,longitude[,altitude[,course]]"; none set: no data.
    public class GeoCoordinateWatcher
    {
        public GeoCoordinateWatcher(GeoPositionAccuracy desiredAccuracy) { Status = GeoPositionStatus.Disabled; }

        /// <summary>
        /// Stored but never read here, where the phone's watcher uses it to decide when a move is
        /// large enough to report a new position.
        /// </summary>
        public double MovementThreshold { get; set; }
        public GeoPositionStatus Status { get; private set; }
        public event EventHandler<GeoPositionStatusChangedEventArgs> StatusChanged;
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        /// <summary>
        /// Status and position are raised synchronously inside Start, and the position only once;
        /// the phone's watcher reports later and keeps reporting while it runs.
        /// </summary>
        public void Start()
        {
            string[] parts = PhoneDevice.Setting("PHONE_GPS", "").Split(',');
            Status = parts.Length < 2 ? GeoPositionStatus.NoData : GeoPositionStatus.Ready;
            if (StatusChanged != null)
                StatusChanged(this, new GeoPositionStatusChangedEventArgs(Status));
            if (Status == GeoPositionStatus.Ready && PositionChanged != null)
            {
                double[] figures = parts.Select(p => double.Parse(p, Globalization.CultureInfo.InvariantCulture)).Concat(new[] { double.NaN, double.NaN }).ToArray();
                GeoCoordinate location = new GeoCoordinate { Latitude = figures[0], Longitude = figures[1], Altitude = figures[2], Course = figures[3] };
                PositionChanged(this, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate>(DateTimeOffset.Now, location)));
            }
        }

        public void Stop() { Status = GeoPositionStatus.Disabled; }
    }
}
