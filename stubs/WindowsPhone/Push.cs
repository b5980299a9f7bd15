// Stand-in for the Microsoft Push Notification Service and the phone's push client: an HTTP listener
// on 127.0.0.1 (its own port) gives each opened channel a URI; a body POSTed there reaches the app,
// as a raw notification or, with the toast target header on a channel bound to shell toast, as a toast.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;

namespace Microsoft.Phone.Notification
{
    public class HttpNotification
    {
        public Stream Body { get; internal set; }
    }

    public class HttpNotificationEventArgs : EventArgs
    {
        public HttpNotification Notification { get; internal set; }
    }

    public class NotificationEventArgs : EventArgs
    {
        public IDictionary<string, string> Collection { get; internal set; }
    }

    public class NotificationChannelUriEventArgs : EventArgs
    {
        public Uri ChannelUri { get; internal set; }
    }

    public enum ChannelErrorType { ChannelOpenFailed = 0, PayloadFormatError = 1, MessageBadContent = 2, NotificationRateTooHigh = 3, PowerLevelChanged = 4, Unknown = 5 }

    public class NotificationChannelErrorEventArgs : EventArgs
    {
        public ChannelErrorType ErrorType { get; internal set; }
        public string Message { get; internal set; }
        public int ErrorCode { get; internal set; }
        public int ErrorAdditionalData { get; internal set; }
    }

    public class HttpNotificationChannel
    {
        static readonly Dictionary<string, HttpNotificationChannel> s_Channels = new Dictionary<string, HttpNotificationChannel>();
        static HttpListener s_Listener;

        public HttpNotificationChannel(string channelName) { ChannelName = channelName; }

        public string ChannelName { get; private set; }
        public Uri ChannelUri { get; private set; }
        public bool IsShellToastBound { get; private set; }
        public event EventHandler<NotificationChannelUriEventArgs> ChannelUriUpdated;
        public event EventHandler<NotificationChannelErrorEventArgs> ErrorOccurred;
        public event EventHandler<HttpNotificationEventArgs> HttpNotificationReceived;
        public event EventHandler<NotificationEventArgs> ShellToastNotificationReceived;

        public static HttpNotificationChannel Find(string channelName)
        {
            lock (s_Channels)
            {
                HttpNotificationChannel channel;
                return s_Channels.TryGetValue(channelName, out channel) ? channel : null;
            }
        }

        public void Open()
        {
            lock (s_Channels)
            {
                if (s_Channels.ContainsKey(ChannelName))
                    throw new InvalidOperationException("A channel of that name is open.");
                if (s_Listener == null)
                    StartListener();
                ChannelUri = new Uri(s_Listener.Prefixes.First() + Uri.EscapeDataString(ChannelName));
                s_Channels[ChannelName] = this;
            }
            // On the phone ChannelUri stays null after Open until the push service answers and
            // ChannelUriUpdated is raised later; this stub sets the URI and raises the event on
            // the calling thread before Open returns, using its own local listener.
            if (ChannelUriUpdated != null)
                ChannelUriUpdated(this, new NotificationChannelUriEventArgs { ChannelUri = ChannelUri });
        }

        public void BindToShellToast() { IsShellToastBound = true; }

        public void Close()
        {
            lock (s_Channels) s_Channels.Remove(ChannelName);
        }

        static void StartListener()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int iPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            s_Listener = new HttpListener();
            s_Listener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
            s_Listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        static void Listen()
        {
            while (true)
            {
                HttpListenerContext context = s_Listener.GetContext();
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                body.Position = 0;
                HttpNotificationChannel channel = Find(Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Trim('/')));
                string strStatus = "Received";
                if (context.Request.HttpMethod != "POST" || channel == null)
                    context.Response.StatusCode = 404;
                else if (context.Request.Headers["X-WindowsPhone-Target"] == "toast")
                    strStatus = channel.ReceiveToast(body, context.Response);
                else if (channel.HttpNotificationReceived != null)
                    channel.HttpNotificationReceived(channel, new HttpNotificationEventArgs { Notification = new HttpNotification { Body = body } });
                // These headers go on every answer, including the 404 for an unknown channel, so
                // the subscription always reads Active and the device Connected, where the push
                // service reports an ended subscription as Expired.
                context.Response.Headers["X-NotificationStatus"] = strStatus;
                context.Response.Headers["X-SubscriptionStatus"] = "Active";
                context.Response.Headers["X-DeviceConnectionStatus"] = "Connected";
                context.Response.Close();
            }
        }

        // <wp:Notification xmlns:wp="WPNotification"><wp:Toast><wp:Text1>…</wp:Text1>…</wp:Toast></wp:Notification>
        string ReceiveToast(Stream body, HttpListenerResponse response)
        {
            if (!IsShellToastBound)
                return "Suppressed";
            XElement toast;
            try
            {
                toast = XElement.Load(body).Element(XName.Get("Toast", "WPNotification"));
            }
            catch (System.Xml.XmlException)
            {
                toast = null;
            }
            if (toast == null)
            {
                response.StatusCode = 400;
                if (ErrorOccurred != null)
                    ErrorOccurred(this, new NotificationChannelErrorEventArgs { ErrorType = ChannelErrorType.PayloadFormatError, Message = "The toast is not in the toast format." });
                return "Dropped";
            }
            if (ShellToastNotificationReceived != null)
                ShellToastNotificationReceived(this, new NotificationEventArgs { Collection = toast.Elements().ToDictionary(e => "wp:" + e.Name.LocalName, e => e.Value) });
            return "Received";
        }
    }
}
