// Stand-in for the Silverlight for Windows Phone runtime (System.Windows): elements with bindable
// properties, the application object, the UI dispatcher and the message box. Only what the app calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyObject
    {
        /// <summary>
        /// Values are keyed by property name rather than by a DependencyProperty, and a Binding is
        /// resolved again on every read, with no change notification and no write-back to the
        /// source as Silverlight bindings have.
        /// </summary>
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public Dispatcher Dispatcher { get { return Deployment.Current.Dispatcher; } }

        internal virtual DependencyObject LogicalParent { get { return null; } }

        // A value set by name; a {Binding} is read through the DataContext each time.
        public object GetValue(string strName)
        {
            object value;
            if (!m_Values.TryGetValue(strName, out value))
            {
                if (strName == "DataContext" && LogicalParent != null)
                    return LogicalParent.GetValue("DataContext");
                return null;
            }
            Binding binding = value as Binding;
            if (binding == null)
                return value;
            object source = strName == "DataContext" ? (LogicalParent == null ? null : LogicalParent.GetValue("DataContext")) : GetValue("DataContext");
            if (source == null || string.IsNullOrEmpty(binding.Path))
                return source;
            Reflection.PropertyInfo property = source.GetType().GetProperty(binding.Path);
            return property == null ? null : property.GetValue(source);
        }

        public void SetValue(string strName, object value)
        {
            m_Values[strName] = value;
        }
    }

    public class Binding
    {
        public Binding(string strPath) { Path = strPath; }
        public string Path { get; private set; }
    }

    public class UIElement : DependencyObject
    {
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> m_NameScope;

        public string Name { get; set; }
        public object DataContext { get { return GetValue("DataContext"); } set { SetValue("DataContext", value); } }
        public object Tag { get { return GetValue("Tag"); } set { SetValue("Tag", value); } }
        public DependencyObject Parent { get; internal set; }
        internal override DependencyObject LogicalParent { get { return Parent; } }

        public event RoutedEventHandler Loaded;

        public object FindName(string strName)
        {
            for (DependencyObject element = this; element != null; element = element.LogicalParent)
            {
                FrameworkElement fe = element as FrameworkElement;
                object found;
                if (fe != null && fe.m_NameScope != null && fe.m_NameScope.TryGetValue(strName, out found))
                    return found;
            }
            return null;
        }

        // The elements inside this one, as far as the screen shows them.
        public virtual IEnumerable<object> GetChildren() { return new object[0]; }

        // This element and every element inside it that the screen shows.
        public IEnumerable<FrameworkElement> Descendants()
        {
            yield return this;
            foreach (FrameworkElement child in GetChildren().OfType<FrameworkElement>())
                foreach (FrameworkElement descendant in child.Descendants())
                    yield return descendant;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool bHandled) { ExceptionObject = ex; Handled = bHandled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public SilverlightHost Host { get; private set; }
        public IList ApplicationLifetimeObjects { get; private set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.LoadComponent(component, resourceLocator);
        }

        // The app's folder: where its assembly and content files are.
        public static string AppFolder
        {
            get { return Path.GetDirectoryName(Current.GetType().Assembly.Location); }
        }

        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string strPath = Path.Combine(AppFolder, uriResource.OriginalString.TrimStart('/', '\\').Replace('\\', '/'));
            return File.Exists(strPath) ? new StreamResourceInfo(File.OpenRead(strPath), null) : null;
        }

        internal bool RaiseUnhandledException(Exception ex)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            if (UnhandledException != null)
                UnhandledException(this, args);
            return args.Handled;
        }
    }

    public class Deployment
    {
        static readonly Deployment s_Current = new Deployment();
        readonly Dispatcher m_Dispatcher = new Dispatcher();

        public static Deployment Current { get { return s_Current; } }
        public Dispatcher Dispatcher { get { return m_Dispatcher; } }
    }

    public enum MessageBoxButton { OK = 0, OKCancel = 1 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        // Host side: shows caption, text and buttons and gives the user's answer.
        public static Func<string, string, MessageBoxButton, MessageBoxResult> Handler;

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            // With no Handler set, the stub answers OK at once and shows nothing, where the phone
            // blocks until the user taps a button.
            return Handler == null ? MessageBoxResult.OK : Handler(caption, messageBoxText, button);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost() { Settings = new Settings(); }
        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream, string contentType) { Stream = stream; ContentType = contentType; }
        public Stream Stream { get; private set; }
        public string ContentType { get; private set; }
    }
}

namespace System.Windows.Threading
{
    // The one UI thread: BeginInvoke queues from any thread; the host runs the queue.
    public class Dispatcher
    {
        readonly Queue<Action> m_Queue = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            lock (m_Queue)
            {
                m_Queue.Enqueue(a);
                Monitor.PulseAll(m_Queue);
            }
        }

        /// <summary>
        /// This is always true in this stub, whatever thread calls it; in Silverlight it is false
        /// off the UI thread, where work has to go through BeginInvoke.
        /// </summary>
        public bool CheckAccess() { return true; }

        // Host side: waits up to the timeout for queued work and runs one piece; false when none came.
        public bool RunOne(TimeSpan timeout)
        {
            Action a;
            lock (m_Queue)
            {
                if (m_Queue.Count == 0 && (timeout <= TimeSpan.Zero || !Monitor.Wait(m_Queue, timeout)))
                    return false;
                if (m_Queue.Count == 0)
                    return false;
                a = m_Queue.Dequeue();
            }
            try
            {
                a();
            }
            catch (Exception ex)
            {
                if (Application.Current == null || !Application.Current.RaiseUnhandledException(ex))
                    throw;
            }
            return true;
        }
    }

    public class DispatcherTimer
    {
        Timer m_Timer;

        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get { return m_Timer != null; } }
        public event EventHandler Tick;

        public void Start()
        {
            Stop();
            m_Timer = new Timer(delegate(object state)
            {
                Deployment.Current.Dispatcher.BeginInvoke(delegate()
                {
                    if (IsEnabled && Tick != null)
                        Tick(this, EventArgs.Empty);
                });
            }, null, Interval, Interval);
        }

        public void Stop()
        {
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;
        }
    }
}
