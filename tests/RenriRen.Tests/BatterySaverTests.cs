using System.IO;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Xunit;

namespace RenriRen.Tests
{
    // Issue 3: connection settings, the flashlight and pinning shortcuts to Start.
    public class BatterySaverTests
    {
        [Fact]
        public void ConnectionButtons_OpenThatSettingsPage_BackReturnsToTheSameItem()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 1", "tap Wi-Fi", "back", "tap Bluetooth", "back", "tap Cellular", "back", "tap Airplane mode", "back"))
            {
                Assert.Contains("== [phone] settings page: WiFi ==", phone.Screen("tap Wi-Fi"));
                Assert.Contains("== [phone] settings page: Bluetooth ==", phone.Screen("tap Bluetooth"));
                Assert.Contains("== [phone] settings page: Cellular ==", phone.Screen("tap Cellular"));
                Assert.Contains("== [phone] settings page: AirplaneMode ==", phone.Screen("tap Airplane mode"));
                Assert.Contains("== MainPage ==\n(background theme_default_battarysaver_tab.jpg)\n-- Battery saver", phone.Screen("back", 4));
            }
        }

        [Fact]
        public void Flashlight_TogglesTheTorch_ExitCancelKeepsIt_ExitOkLetsTheCameraGo_SettingsBackReimportsIt()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 1", "tap Flashlight", "tap Flashlight", "tap Flashlight", "back", "cancel",
                "tap Flashlight", "tap Wi-Fi", "back", "tap Flashlight", "back", "ok"))
            {
                Assert.Contains("[phone] torch on", phone.Screen("tap Flashlight", 1));
                Assert.Contains("[phone] torch off", phone.Screen("tap Flashlight", 2));
                Assert.Contains("[phone] torch on", phone.Screen("tap Flashlight", 3));
                Assert.DoesNotContain("torch", phone.Screen("cancel"));
                Assert.Contains("[phone] torch off", phone.Screen("tap Flashlight", 4));
                Assert.Contains("[phone] torch on", phone.Screen("tap Flashlight", 5));
                Assert.Contains("[phone] torch off", phone.Screen("ok"));
            }
        }

        [Fact]
        public void Flashlight_OnHtcMozart_DoesNothing()
        {
            using (PhoneSession phone = PhoneSession.Run(new[] { "PHONE_DEVICE_NAME=HTC Mozart" }, "swipe 1", "tap Flashlight"))
            {
                Assert.DoesNotContain("torch", phone.Output);
            }
        }

        [Fact]
        public void PinToStart_CreatesOneTilePerShortcut_TheTileOpensItsSettingsPage()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 1", "hold Wi-Fi", "tap pin to start", "hold Wi-Fi", "tap pin to start",
                "hold Flashlight", "tap pin to start", "hold Cellular", "tap pin to start", "tile 1", "back", "back", "tile 2"))
            {
                Assert.Contains("[menu: pin to start]", phone.Screen("hold Wi-Fi"));
                Assert.Contains("[phone] Start tile 1: Wi-Fi [/image/set_wifi.png] -> /shortcuttodolist.xaml?todolist={C91442B7-BA5D-4E9A-9421-A6CF1AB578DF}", phone.Screen("tap pin to start", 1));
                Assert.DoesNotContain("Start tile", phone.Screen("tap pin to start", 2));
                Assert.DoesNotContain("Start tile", phone.Screen("tap pin to start", 3));
                Assert.Contains("[phone] Start tile 2: Cellular [/image/set_Cellular.png] -> /shortcuttodolist.xaml?todolist={5CAEF845-EFB2-4E5B-92F3-3CD15907775F}", phone.Screen("tap pin to start", 4));
                Assert.Contains("== [phone] settings page: WiFi ==", phone.Screen("tile 1"));
                Assert.Contains("== shortcuttodolist ==", phone.Screen("back", 1));
                Assert.Contains("== MainPage ==", phone.Screen("back", 2));
                Assert.Contains("== [phone] settings page: Cellular ==", phone.Screen("tile 2"));
            }
        }

        [Fact]
        public void Alarm_OpensTheRemindersPage()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 1", "tap Alarm"))
            {
                Assert.Contains("== RemindTask ==", phone.Screen("tap Alarm"));
            }
        }
    }

    // Tests that run the app inside the test process: one app, one dispatcher, one at a time.
    [CollectionDefinition("in-process", DisableParallelization = true)]
    public class InProcess
    {
        static App s_App;

        public static App App { get { return s_App ?? (s_App = new App()); } }

        // Runs the dispatcher until it has been idle for a moment.
        public static void RunUntilIdle()
        {
            while (Deployment.Current.Dispatcher.RunOne(System.TimeSpan.FromMilliseconds(300)))
            {
            }
        }
    }

    [Collection("in-process")]
    public class ShortcutPageTests
    {
        [Fact]
        public void ShortcutPage_WithUnknownGuid_OpensNoSettingsPage()
        {
            PhoneApplicationFrame frame = InProcess.App.RootFrame;
            frame.Navigate(new System.Uri("/shortcuttodolist.xaml?todolist={00000000-0000-0000-0000-000000000000}", System.UriKind.Relative));
            InProcess.RunUntilIdle();
            Assert.IsType<shortcuttodolist>(frame.Content);
            Assert.Null(PhoneDevice.SettingsPage);
        }

        [Fact]
        public void PinAndUpdateTile_FindTheTileOfThatWholeKey_UpdateKeepsTheTitle()
        {
            shortcuttitlehelper.CreateAndPinTile(new TileItem { strTitle = "Ten", strKey = "10", strImage = "/image/ten.png" });
            shortcuttitlehelper.CreateAndPinTile(new TileItem { strTitle = "One", strKey = "1", strImage = "/image/one.png" });
            shortcuttitlehelper.UpdateItemTile(new TileItem { strTitle = "One again", strKey = "1", strImage = "/image/one.png" });
            Assert.Equal("Ten", ShellTile.ActiveTiles.Single(t => t.NavigationUri.OriginalString == shortcuttitlehelper._URI_PREFIX + "10").Data.Title);
            Assert.Equal("One again", ShellTile.ActiveTiles.Single(t => t.NavigationUri.OriginalString == shortcuttitlehelper._URI_PREFIX + "1").Data.Title);
        }
    }
}
