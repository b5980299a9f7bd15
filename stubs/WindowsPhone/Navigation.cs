// Stand-in for the phone's page model: PhoneApplicationFrame navigation and back stack, pages,
// the application bar and the PhoneApplicationService lifetime events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public enum NavigationMode { New = 0, Back = 1, Forward = 2, Refresh = 3, Reset = 4 }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri, NavigationMode mode) { Content = content; Uri = uri; NavigationMode = mode; }
        public object Content { get; private set; }
        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception ex) { Uri = uri; Exception = ex; }
        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public class NavigationContext
    {
        public NavigationContext(IDictionary<string, string> queryString) { QueryString = queryString; }
        public IDictionary<string, string> QueryString { get; private set; }
    }

    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame m_Frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { m_Frame = frame; }

        public bool CanGoBack { get { return m_Frame.CanGoBack; } }
        public bool Navigate(Uri source) { return m_Frame.Navigate(source); }
        public void GoBack() { m_Frame.GoBack(); }
        public void RemoveBackEntry() { m_Frame.RemoveBackEntry(); }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        internal bool m_bShown;

        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }
        public ApplicationBar ApplicationBar { get; set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected virtual void OnBackKeyPress(CancelEventArgs e) { }

        internal void NavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
        internal void NavigatedFrom(NavigationEventArgs e) { OnNavigatedFrom(e); }
        internal void BackKeyPress(CancelEventArgs e) { OnBackKeyPress(e); }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        internal static PhoneApplicationFrame s_Current;
        readonly List<PhoneApplicationPage> m_BackStack = new List<PhoneApplicationPage>();
        readonly NavigationService m_NavigationService;

        public PhoneApplicationFrame()
        {
            s_Current = this;
            m_NavigationService = new NavigationService(this);
        }

        public PhoneApplicationPage Content { get; private set; }
        public bool CanGoBack { get { return m_BackStack.Count > 0; } }
        public bool IsClosed { get; private set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Navigation happens on the dispatcher, after the caller's handler.
        public bool Navigate(Uri source)
        {
            Dispatcher.BeginInvoke(delegate() { DoNavigate(source); });
            return true;
        }

        public void GoBack()
        {
            // With an empty back stack nothing happens here, where the phone's GoBack throws
            // InvalidOperationException.
            Dispatcher.BeginInvoke(DoGoBack);
        }

        /// <summary>
        /// Returns nothing here, where the phone's RemoveBackEntry returns the removed
        /// JournalEntry.
        /// </summary>
        public void RemoveBackEntry()
        {
            if (CanGoBack)
                m_BackStack.RemoveAt(m_BackStack.Count - 1);
        }

        void DoNavigate(Uri source)
        {
            string[] parts = source.OriginalString.Split(new[] { '?' }, 2);
            Assembly assembly = Application.Current.GetType().Assembly;
            XElement root = XamlLoader.ReadResource(assembly, parts[0]);
            Type type = root == null ? null : assembly.GetType((string)root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")) ?? "");
            if (type == null)
            {
                if (NavigationFailed != null)
                    NavigationFailed(this, new NavigationFailedEventArgs(source, new InvalidOperationException("No page " + parts[0])));
                return;
            }
            Dictionary<string, string> query = new Dictionary<string, string>();
            if (parts.Length > 1)
                foreach (string strPair in parts[1].Split('&'))
                {
                    string[] pair = strPair.Split(new[] { '=' }, 2);
                    query[Uri.UnescapeDataString(pair[0])] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
                }
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationService = m_NavigationService;
            page.NavigationContext = new NavigationContext(query);
            NavigationEventArgs args = new NavigationEventArgs(page, source, NavigationMode.New);
            if (Content != null)
            {
                Content.NavigatedFrom(args);
                m_BackStack.Add(Content);
            }
            Show(page, args);
        }

        void DoGoBack()
        {
            if (!CanGoBack)
                return;
            PhoneApplicationPage page = m_BackStack[m_BackStack.Count - 1];
            m_BackStack.RemoveAt(m_BackStack.Count - 1);
            // The Uri is null when going back here, where the phone passes the Uri of the page
            // returned to.
            NavigationEventArgs args = new NavigationEventArgs(page, null, NavigationMode.Back);
            Content.NavigatedFrom(args);
            Show(page, args);
        }

        void Show(PhoneApplicationPage page, NavigationEventArgs args)
        {
            Content = page;
            page.Parent = this;
            if (Navigated != null)
                Navigated(this, args);
            page.NavigatedTo(args);
            if (page.m_bShown)
                return;
            page.m_bShown = true;
            page.RaiseLoaded();
            foreach (Pivot pivot in page.Descendants().OfType<Pivot>())
                pivot.OnShown();
        }

        // The app leaves the foreground for a page of the phone's own.
        internal void Deactivate()
        {
            if (Content != null)
                Content.NavigatedFrom(new NavigationEventArgs(null, new Uri("app://external/", UriKind.Absolute), NavigationMode.New));
            PhoneApplicationService.Current.RaiseDeactivated();
        }

        // Host side: the phone's back key.
        public void PressBackKey()
        {
            if (PhoneDevice.SettingsPage != null)
            {
                PhoneDevice.SettingsPage = null;
                PhoneApplicationService.Current.RaiseActivated();
                Content.NavigatedTo(new NavigationEventArgs(Content, null, NavigationMode.Back));
                return;
            }
            CancelEventArgs args = new CancelEventArgs();
            Content.BackKeyPress(args);
            if (args.Cancel)
                return;
            if (CanGoBack)
                DoGoBack();
            else
            {
                PhoneApplicationService.Current.RaiseClosing();
                IsClosed = true;
            }
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled = 0, Disabled = 1 }

    public class LaunchingEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs
    {
        /// <summary>
        /// Always true here; on the phone it is false when the app was tombstoned and its state
        /// must be restored.
        /// </summary>
        public bool IsApplicationInstancePreserved { get { return true; } }
    }

    public class DeactivatedEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        // Host side: the phone starts, closes, leaves or returns to the app.
        public void RaiseLaunching() { if (Launching != null) Launching(this, new LaunchingEventArgs()); }
        public void RaiseClosing() { if (Closing != null) Closing(this, new ClosingEventArgs()); }
        public void RaiseActivated() { if (Activated != null) Activated(this, new ActivatedEventArgs()); }
        public void RaiseDeactivated() { if (Deactivated != null) Deactivated(this, new DeactivatedEventArgs()); }
    }

    public class ApplicationBar
    {
        public ApplicationBar() { Buttons = new List<object>(); }
        public System.Collections.IList Buttons { get; private set; }
        /// <summary>
        /// Both flags start false here, where the phone's application bar starts visible with its
        /// menu enabled.
        /// </summary>
        public bool IsVisible { get; set; }
        public bool IsMenuEnabled { get; set; }
    }

    public class ApplicationBarIconButton
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Uri IconUri { get; set; }
        public event EventHandler Click;

        // Host side: the user taps the button.
        public void RaiseClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
