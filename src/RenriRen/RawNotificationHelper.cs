/*
 * Sets up a named push notification channel for raw notifications and shows its URI, its errors
 * and any received message bodies in message boxes. InitRawNotification looks the channel up by
 * the name fixed in the constructor. If there is none, it creates one, attaches the three handlers
 * and opens it. Otherwise it attaches the same handlers to the found channel and shows its URI at
 * once. The handlers are not called on the UI thread, so each one queues its message box on the UI
 * dispatcher.
 */
using System;
using System.IO;
using Microsoft.Phone.Notification;
using System.Windows;
using Microsoft.Phone.Info;

namespace RenriRen
{
    public class RawNotificationHelper
    {
        /// <summary>
        /// Holds the channel found or created by InitRawNotification and stays null until that
        /// call.
        /// </summary>
        HttpNotificationChannel RawNotification;
        string strGUIDForRawNotification;
        public RawNotificationHelper()
        {
            // A fixed channel name lets Find return the same channel on later runs instead of a
            // new one being opened.
            strGUIDForRawNotification = "{33422606-60C5-448A-9ABB-DB80EE34343B}";
        }

        public void InitRawNotification()
        {
            // Find returns null when no channel with this name exists yet, which selects the
            // create-and-open branch.
            RawNotification = HttpNotificationChannel.Find(strGUIDForRawNotification);

            // If the channel was not found, then create a new connection to the push service.
            if (RawNotification == null)
            {
                // Create a new channel.
                RawNotification = new HttpNotificationChannel(strGUIDForRawNotification);

                //register for raw notifications
                RawNotification.ChannelUriUpdated +=
                    new EventHandler<NotificationChannelUriEventArgs>(
                    RawPushChannel_ChannelUriUpdated);
                RawNotification.ErrorOccurred +=
                    new EventHandler<NotificationChannelErrorEventArgs>(
                    RawPushChannel_ErrorOccurred);
                RawNotification.HttpNotificationReceived +=
                    new EventHandler<HttpNotificationEventArgs>(
                    RawPushChannel_HttpNotificationReceived);

                //open the channel.  This will raise the ChannelUriUpdated event
                //once the channel’s ready to receive notifications.
                RawNotification.Open();
            }
            else
            {
                //register for raw notifications
                RawNotification.ChannelUriUpdated +=
                    new EventHandler<NotificationChannelUriEventArgs>(
                    RawPushChannel_ChannelUriUpdated);
                RawNotification.ErrorOccurred +=
                    new EventHandler<NotificationChannelErrorEventArgs>(
                    RawPushChannel_ErrorOccurred);
                // A found channel already has a URI, so it is shown directly below rather than
                // waiting for ChannelUriUpdated.
                RawNotification.HttpNotificationReceived +=
                    new EventHandler<HttpNotificationEventArgs>(
                    RawPushChannel_HttpNotificationReceived);

                //show the channel’s Uri
                MessageBox.Show(string.Format("Channel Uri is {0}",
                    RawNotification.ChannelUri.ToString()));
            }
        }

        void RawPushChannel_ChannelUriUpdated(object sender,
             NotificationChannelUriEventArgs e)
        {
            // The event arrives off the UI thread, so MessageBox.Show is queued on the dispatcher.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(string.Format("Channel Uri is {0}",
                    e.ChannelUri.ToString()));
            });
        }


        void RawPushChannel_ErrorOccurred(object sender,
            NotificationChannelErrorEventArgs e)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                MessageBox.Show(string.Format("A push notification {0} error occurred.  {1} ({2}) {3}",
                e.ErrorType, e.Message, e.ErrorCode, e.ErrorAdditionalData));
            });
        }

        void RawPushChannel_HttpNotificationReceived(object sender,
            HttpNotificationEventArgs e)
        {
            //read the contents of the message
            string message;
            // The body stream is read to the end and disposed before dispatch, so the queued
            // lambda captures only the finished string.
            using (var reader = new StreamReader(e.Notification.Body))
            {
                message = reader.ReadToEnd();
            }

            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                // The time is taken when the UI thread runs the lambda, in local time.
                MessageBox.Show(string.Format("Received Notification {0}:\n{1}",
                    DateTime.Now.ToShortTimeString(), message));
            });
        }
    }
}
