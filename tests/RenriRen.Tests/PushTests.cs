/*
 * Tests push notifications by playing the server: they read the channel Uri the app reports, POST
 * a body to it over HTTP, and check what the app then shows. The toast test drives a host process
 * through PhoneSession. The raw test calls the helper in this process and captures its message
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using Xunit;

namespace RenriRen.Tests
{
    // Issue 6: toast and raw push notifications; the test plays the app's server.
    public class PushTests
    {
        /// <summary>
        /// One client shared by both test classes.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient();

        internal static void Post(string strUri, string strBody, bool bToast)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, strUri) { Content = new StringContent(strBody, Encoding.UTF8, "text/xml") };
            // Toast posts carry the target and class headers; raw posts send the body alone.
            if (bToast)
            {
                request.Headers.Add("X-WindowsPhone-Target", "toast");
                request.Headers.Add("X-NotificationClass", "2");
            }
            HttpResponseMessage response = s_Client.Send(request);
            Assert.True(response.IsSuccessStatusCode);
            // The channel reports its result in a status header, and the test requires 'Received'.
            Assert.Equal("Received", string.Join("", response.Headers.GetValues("X-NotificationStatus")));
        }

        [Fact]
        public void Toast_ButtonOpensTheToastChannel_APostedToastIsShown()
        {
            using (PhoneSession phone = new PhoneSession())
            {
                phone.Send("tap toast");
                // The pattern accepts only a loopback address with a port; group 1 is the Uri
                // itself.
                string strUri = phone.ReadUntil(@"Channel Uri is (http://127\.0\.0\.1:\d+/\S+)").Groups[1].Value;
                phone.Send("ok");
                Post(strUri, "<?xml version=\"1.0\" encoding=\"utf-8\"?><wp:Notification xmlns:wp=\"WPNotification\"><wp:Toast><wp:Text1>Battery</wp:Text1><wp:Text2>low</wp:Text2></wp:Toast></wp:Notification>", true);
                // Gives the host time to take in the post before its output is searched.
                phone.Send("wait 1");
                phone.ReadUntil(@"Received Toast [^\n]*\nwp:Text1: Battery\nwp:Text2: low");
                Assert.Equal(0, phone.Finish("ok"));
            }
        }
    }

    /// <summary>
    /// Tests in one named collection do not run in parallel with each other, which matters because
    /// this test replaces the static MessageBox.Handler.
    /// </summary>
    [Collection("in-process")]
    public class RawNotificationTests
    {
        [Fact]
        public void Raw_InitShowsTheChannelUri_APostedBodyIsShown_ASecondInitFindsTheChannel()
        {
            List<string> messages = new List<string>();
            // Records each text in order and answers OK, so no message box waits for input.
            MessageBox.Handler = (strCaption, strText, button) => { lock (messages) messages.Add(strText); return MessageBoxResult.OK; };
            try
            {
                new RawNotificationHelper().InitRawNotification();
                InProcess.RunUntilIdle();
                string strUri = Regex.Match(messages[0], @"^Channel Uri is (http://127\.0\.0\.1:\d+/\S+)$").Groups[1].Value;
                Assert.NotEmpty(strUri);

                PushTests.Post(strUri, "battery at 15%", false);
                InProcess.RunUntilIdle();
                Assert.Matches(@"^Received Notification [^\n]*:\nbattery at 15%$", messages[1]);

                // A second helper finds the existing channel and reports the same Uri; the test
                // reads messages[2] without running until idle.
                new RawNotificationHelper().InitRawNotification();
                Assert.Equal("Channel Uri is " + strUri, messages[2]);
            }
            finally
            {
                // Restores the handler even when an assertion fails.
                MessageBox.Handler = null;
            }
        }
    }
}
