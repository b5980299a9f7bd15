// Stand-in for the phone itself beside the app: Start tiles, scheduled reminders, the connection
// settings pages, the vibration motor and the camera lamp. PhoneDevice holds what the host shows of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace Microsoft.Phone.Shell
{
    // The phone's state as the host shows it, and the stand-in's settings.
    public static class PhoneDevice
    {
        public static ConnectionSettingsType? SettingsPage { get; internal set; }
        public static int iVibrations { get; internal set; }
        public static bool bLampEnabled { get; internal set; }
        public static bool bRecording { get; internal set; }
        public static bool bTorchOn { get { return bLampEnabled && bRecording; } }

        // A setting of the stand-in: an environment variable, else its default.
        public static string Setting(string strName, string strDefault)
        {
            string strValue = Environment.GetEnvironmentVariable(strName);
            return string.IsNullOrEmpty(strValue) ? strDefault : strValue;
        }
    }

    public class ShellTileData
    {
        public string Title { get; set; }
    }

    public class StandardTileData : ShellTileData
    {
        public Uri BackgroundImage { get; set; }
        public int? Count { get; set; }
        public string BackTitle { get; set; }
        public Uri BackBackgroundImage { get; set; }
        public string BackContent { get; set; }
    }

    public class ShellTile
    {
        // The app's own tile is always there.
        static readonly List<ShellTile> s_Tiles = new List<ShellTile> { new ShellTile(new Uri("/", UriKind.Relative), new StandardTileData()) };

        ShellTile(Uri navigationUri, ShellTileData data) { NavigationUri = navigationUri; Data = data; }

        public static IEnumerable<ShellTile> ActiveTiles { get { lock (s_Tiles) return s_Tiles.ToList(); } }
        public Uri NavigationUri { get; private set; }
        public ShellTileData Data { get; private set; }

        /// <summary>
        /// Update replaces the whole tile data here, while the phone changes only the properties
        /// set in the new data and keeps the rest.
        /// </summary>
        public void Update(ShellTileData data) { Data = data; }

        public static void Create(Uri navigationUri, ShellTileData initialData)
        {
            lock (s_Tiles)
            {
                if (s_Tiles.Any(t => t.NavigationUri.OriginalString == navigationUri.OriginalString))
                    throw new InvalidOperationException("Tiles can only be created once for each unique URI.");
                // Creating a secondary tile on the phone sends the app to the background to show
                // the Start screen; this stub only records the tile, and the app keeps running.
                s_Tiles.Add(new ShellTile(navigationUri, initialData));
            }
        }
    }
}

namespace Microsoft.Phone.Scheduler
{
    public enum RecurrenceInterval { None = 0, Daily = 1, Weekly = 2, Monthly = 3, EndOfMonth = 4, Yearly = 5 }

    public abstract class ScheduledAction
    {
        protected ScheduledAction(string name) { Name = name; ExpirationTime = DateTime.MaxValue; }
        public string Name { get; private set; }
        public DateTime BeginTime { get; set; }
        public DateTime ExpirationTime { get; set; }
        public bool IsScheduled { get; internal set; }
    }

    public abstract class ScheduledNotification : ScheduledAction
    {
        protected ScheduledNotification(string name) : base(name) { }
        public string Title { get; set; }
        public string Content { get; set; }
        public RecurrenceInterval RecurrenceType { get; set; }
    }

    public class Reminder : ScheduledNotification
    {
        public Reminder(string name) : base(name) { }
        public Uri NavigationUri { get; set; }
    }

    // Keeps the actions by name, refusing what the phone refuses.
    public static class ScheduledActionService
    {
        static readonly List<ScheduledAction> s_Actions = new List<ScheduledAction>();

        public static void Add(ScheduledAction action)
        {
            lock (s_Actions)
            {
                if (s_Actions.Any(a => a.Name == action.Name))
                    throw new InvalidOperationException("BNS Error: The action is already added.");
                if (action.BeginTime < DateTime.Now)
                    throw new ArgumentOutOfRangeException("BeginTime", "BNS Error: The begin time is in the past.");
                if (action.ExpirationTime < action.BeginTime)
                    throw new ArgumentOutOfRangeException("ExpirationTime", "BNS Error: The expiration time is before the begin time.");
                // Nothing here ever fires the action when BeginTime comes, so IsScheduled stays
                // true until Remove; the phone shows the reminder and clears IsScheduled once a
                // non-recurring one has fired.
                action.IsScheduled = true;
                s_Actions.Add(action);
            }
        }

        public static ScheduledAction Find(string name)
        {
            lock (s_Actions) return s_Actions.FirstOrDefault(a => a.Name == name);
        }

        public static void Remove(string name)
        {
            lock (s_Actions)
            {
                ScheduledAction action = Find(name);
                if (action == null)
                    throw new InvalidOperationException("BNS Error: The action does not exist.");
                action.IsScheduled = false;
                s_Actions.Remove(action);
            }
        }

        public static IEnumerable<T> GetActions<T>() where T : ScheduledAction
        {
            lock (s_Actions) return s_Actions.OfType<T>().ToList();
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum ConnectionSettingsType { WiFi = 0, Bluetooth = 1, Cellular = 2, AirplaneMode = 3 }

    // Opens the phone's settings page: the app is deactivated until the back key returns to it.
    public class ConnectionSettingsTask
    {
        public ConnectionSettingsType ConnectionSettingsType { get; set; }

        public void Show()
        {
            Microsoft.Phone.Shell.PhoneDevice.SettingsPage = ConnectionSettingsType;
            Deployment.Current.Dispatcher.BeginInvoke(delegate() { PhoneApplicationFrame.s_Current.Deactivate(); });
        }
    }
}

namespace Microsoft.Devices
{
    public class VibrateController
    {
        static readonly VibrateController s_Default = new VibrateController();

        public static VibrateController Default { get { return s_Default; } }

        /// <summary>
        /// Start ignores duration and only counts the call in PhoneDevice.iVibrations, without the
        /// phone's range check (a negative duration or one over five seconds throws there), and
        /// Stop does nothing.
        /// </summary>
        public void Start(TimeSpan duration) { Microsoft.Phone.Shell.PhoneDevice.iVibrations++; }
        public void Stop() { }
    }
}

namespace Microsoft.Phone
{
    // The phone's video camera, as far as its lamp goes: the lamp lights while the camera records.
    public class VideoCamera : IDisposable
    {
        bool m_bDisposed;

        public bool LampEnabled
        {
            get { return Shell.PhoneDevice.bLampEnabled; }
            set { Check(); Shell.PhoneDevice.bLampEnabled = value; }
        }

        public void StartRecording() { Check(); Shell.PhoneDevice.bRecording = true; }
        public void StopRecording() { Check(); Shell.PhoneDevice.bRecording = false; }

        public void Dispose()
        {
            if (!m_bDisposed)
                Shell.PhoneDevice.bLampEnabled = Shell.PhoneDevice.bRecording = false;
            m_bDisposed = true;
        }

        void Check()
        {
            if (m_bDisposed)
                throw new ObjectDisposedException("VideoCamera");
        }
    }
}
