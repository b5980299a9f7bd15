/*
 * Checks the main page of a freshly started host: the first screen's tab buttons, background and
 * start tile, the header and background each tab or swipe shows, the version text on the last
 * item, and the exit prompt. Each test runs a gesture script to the end and then reads the screens
 * echoed after its gestures.
 */
using Xunit;

namespace RenriRen.Tests
{
    // Issue 2: the start, the tabs, the about item and the exit of the main page.
    public class StartTests
    {
        [Fact]
        public void Start_ShowsMainItemWithTabButtonsThemeAndTitledAppTile()
        {
            using (PhoneSession phone = PhoneSession.Run())
            {
                // The first block before a blank line is the screen printed at start, before any
                // gesture.
                string strScreen = phone.Output.Split("\n\n")[0];
                Assert.Contains("(background theme_default_main_tab.jpg)", strScreen);
                foreach (string strTab in new[] { "Battery saver", "Battery life", "Battery maintenance", "System info", "Setting" })
                    Assert.Contains("[" + strTab + "]", strScreen);
                Assert.Contains("[phone] Start tile 0:   Battery Doctor -> /", strScreen);
            }
        }

        [Fact]
        public void TabsAndSwipes_ShowThatItemWithItsHeaderAndBackground()
        {
            // Swipe n moves to item n: 0 the main item, 2 battery life, 4 system info; each must
            // show its own background.
            using (PhoneSession phone = PhoneSession.Run("tap Battery saver", "swipe 0", "tap Battery maintenance", "swipe 2", "swipe 4"))
            {
                Assert.Contains("(background theme_default_battarysaver_tab.jpg)\n-- Battery saver the best application --", phone.Screen("tap Battery saver"));
                Assert.Contains("(background theme_default_main_tab.jpg)\n[Battery saver]", phone.Screen("swipe 0"));
                Assert.Contains("(background theme_default_battarymut_tab.jpg)\n-- Battery maintenance --", phone.Screen("tap Battery maintenance"));
                Assert.Contains("(background theme_default_battarylife_tab.jpg)\n-- Battery life --", phone.Screen("swipe 2"));
                Assert.Contains("(background theme_default_systeminfo_tab.jpg)\n-- System info --", phone.Screen("swipe 4"));
            }
        }

        [Fact]
        public void About_ShowsAppVersionFromAssemblyAndDescription()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 5"))
            {
                // Swipe 5 reaches the setting item, which shows version 1.0.0.1000 before the
                // description.
                Assert.Contains("Main\nthe best application\n-- Setting --\nVersion\n1.0.0.1000\nBattery Doctor helps", phone.Screen("swipe 5"));
            }
        }

        [Fact]
        public void Exit_VibratesAndAsks_CancelKeepsTheApp_OkClosesIt()
        {
            PhoneSession phone = new PhoneSession();
            using (phone)
            {
                // The whole script runs first, and the screens are read afterwards. The first back
                // asks, cancel keeps the app, the second back asks again, and ok closes it.
                Assert.Equal(0, phone.Finish("back", "cancel", "back", "ok"));
                string strAsked = phone.Screen("back");
                Assert.Contains("[message box] Battery Doctor: Do you want to exit Battery Doctor?  (ok / cancel)", strAsked);
                Assert.Contains("[phone] vibrates", strAsked);
                Assert.Contains("== MainPage ==", phone.Screen("cancel"));
                // Cancel must leave the app running, with no close line in its screen.
                Assert.DoesNotContain("closed", phone.Screen("cancel"));
                Assert.Contains("[phone] the app has closed", phone.Screen("ok"));
            }
        }
    }
}
