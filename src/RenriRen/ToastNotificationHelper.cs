using System;
using System.Text;
using Microsoft.Phone.Notification;
using System.Windows;

namespace RenriRen
{
    /// <summary>
    /// Wraps one push channel found or created under a fixed name, so the same channel is reused
    /// across app runs.
    /// </summary>
    public class ToastNotificationHelper
    {
        HttpNotificationChannel ToastNotification;
        string strGUIDForToastNotification;
        public ToastNotificationHelper()
        {
            strGUIDForToastNotification = "{8F6A1C2E-4B7D-4E0A-9C3F-5D2B7A1E6C90}";
        }

        public void InitToastNotificationHelper()
        {
            // Find returns null when no channel with this name exists yet.
            ToastNotification = HttpNotificationChannel.Find(strGUIDForToastNotification);
            bool bFound = (ToastNotification != null);

            // If the channel was not found, then create a new connection to the push service.
            if (!bFound)
            {
                ToastNotification = new HttpNotificationChannel(strGUIDForToastNotification);
            }

            //register for toast notifications
            ToastNotification.ChannelUriUpdated +=
                new EventHandler<NotificationChannelUriEventArgs>(ToastPushChannel_ChannelUriUpdated);
            ToastNotification.ErrorOccurred +=
                new EventHandler<NotificationChannelErrorEventArgs>(ToastPushChannel_ErrorOccurred);
            ToastNotification.ShellToastNotificationReceived +=
                new EventHandler<NotificationEventArgs>(ToastPushChannel_ShellToastNotificationReceived);

            // Handlers are attached in both branches, but only a new channel is opened and bound
            // to shell toasts. An existing one is taken as already bound, and its URI is shown at
            // once.
            if (!bFound)
            {
                //open the channel, then bind it to the shell so that toasts reach the phone.
                ToastNotification.Open();
                ToastNotification.BindToShellToast();
            }
            else
            {
                //show the channel’s Uri
                MessageBox.Show(string.Format("Channel Uri is {0}",
                    ToastNotification.ChannelUri.ToString()));
            }
        }

        /// <summary>
        /// Channel events arrive off the UI thread, and MessageBox must run on it, hence the
        /// dispatcher.
        /// </summary>
        void ToastPushChannel_ChannelUriUpdated(object sender,
             NotificationChannelUriEventArgs e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(string.Format("Channel Uri is {0}",
                    e.ChannelUri.ToString()));
            });
        }

        void ToastPushChannel_ErrorOccurred(object sender,
            NotificationChannelErrorEventArgs e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(string.Format("A push notification {0} error occurred.  {1} ({2}) {3}",
                e.ErrorType, e.Message, e.ErrorCode, e.ErrorAdditionalData));
            });
        }

        /// <summary>
        /// Shell toasts reach this handler only while the app is in the foreground. Each payload
        /// key becomes one line of the message.
        /// </summary>
        void ToastPushChannel_ShellToastNotificationReceived(object sender,
            NotificationEventArgs e)
        {
            //read the fields of the toast (wp:Text1, wp:Text2, wp:Param)
            StringBuilder message = new StringBuilder();
            // The timestamp uses the device's local time.
            message.AppendFormat("Received Toast {0}:\n", DateTime.Now.ToShortTimeString());
            foreach (string key in e.Collection.Keys)
            {
                message.AppendFormat("{0}: {1}\n", key, e.Collection[key]);
            }

            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(message.ToString());
            });
        }
    }
}
