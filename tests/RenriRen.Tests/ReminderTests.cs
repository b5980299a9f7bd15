/*
 * Drives the reminder pages through host sessions: opening the list, creating reminders with
 * picker and date/time gestures, refusing a past time, removing an item, and reloading the saved
 * list on a second start. A shared gesture script creates one reminder, and each test appends its
 * own steps. The tests then check the screens echoed after chosen gestures, or the file left in
 * the phone's storage.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace RenriRen.Tests
{
    // Issue 4: the reminders pages: list, create, remove, keep across starts.
    public class ReminderTests
    {
        /// <summary>
        /// One year ahead in invariant yyyy-MM-dd form, so the date is always in the future and
        /// matches the date printed by the host.
        /// </summary>
        static readonly string s_strDate = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>
        /// Picks index 1 in the project, mode and frequency pickers, which the saved screen shows
        /// as turning Bluetooth off with no repeat, then sets the date and 07:30 and saves.
        /// </summary>
        static readonly string[] s_CreateBluetoothOffOnce = { "tap 新建", "pick ProjectName 1", "pick opMode 1", "pick Frequency 1", "set datePicker " + s_strDate, "set timePicker 07:30", "tap SaveReminder" };

        [Fact]
        public void TestTaskButton_OpensTheRemindersPage()
        {
            using (PhoneSession phone = PhoneSession.Run("tap reminders", "ok"))
            {
                Assert.Contains("[message box] : aaaaaaaaaaa", phone.Screen("tap reminders"));
                Assert.Contains("== RemindTask ==\nBATTERY DOCTOR\n提醒任务\n[app bar: 新建]", phone.Screen("ok"));
            }
        }

        [Fact]
        public void Create_SchedulesAReminderOnThePickedDateAndTime_DefaultsAreWifiOnDaily()
        {
            // The second reminder keeps the default picks and sets only the time and date; its
            // line shows Wi-Fi on, daily. TZ fixes the host's time zone.
            using (PhoneSession phone = PhoneSession.Run(new[] { "TZ=Asia/Shanghai" }, new[] { "swipe 1", "tap Alarm" }.Concat(s_CreateBluetoothOffOnce).Concat(new[] { "tap 新建", "set timePicker 23:59", "set datePicker " + s_strDate, "tap save" }).ToArray()))
            {
                string strSaved = phone.Screen("tap SaveReminder");
                Assert.Contains("== RemindTask ==", strSaved);
                // The id must be 36 lowercase hex digits and dashes, and the list line shows the
                // time with seconds and an [X] remove button.
                Assert.Matches(@"\[phone\] reminder [0-9a-f-]{36}: Turn off Bluetooth at " + s_strDate + @" 07:30 \(None\)", strSaved);
                Assert.Matches(@"- Turn off Bluetooth \| \S+ 07:30:00 \| \[X\]", strSaved);
                Assert.Contains("Turn on Wi-Fi at " + s_strDate + " 23:59 (Daily)", phone.Screen("tap save"));
            }
        }

        [Fact]
        public void Create_InThePast_ShowsTheErrorAndSchedulesNothing()
        {
            // 2020-01-05 lies in the past, so saving is refused, and ok returns to the create
            // page.
            using (PhoneSession phone = PhoneSession.Run("swipe 1", "tap Alarm", "tap 新建", "set datePicker 2020-01-05", "tap SaveReminder", "ok"))
            {
                Assert.Contains("[message box] : The reminder time has already passed. Pick a later date and time.", phone.Screen("tap SaveReminder"));
                Assert.Contains("== CreateNewRemind ==", phone.Screen("ok"));
                // Searches the whole output, not just one screen, so no reminder was scheduled at
                // any point.
                Assert.DoesNotContain("[phone] reminder", phone.Output);
            }
        }

        [Fact]
        public void Remove_TakesTheItemOffTheListAndUnschedulesIt()
        {
            using (PhoneSession phone = PhoneSession.Run(new[] { "swipe 1", "tap Alarm" }.Concat(s_CreateBluetoothOffOnce).Concat(new[] { "tap X" }).ToArray()))
            {
                string strRemoved = phone.Screen("tap X");
                Assert.DoesNotContain("Turn off Bluetooth", strRemoved);
                Assert.Contains("[phone] no reminders", strRemoved);
            }
        }

        [Fact]
        public void Keep_ExitWritesTheList_NextStartListsItAgain_SkippingShortParts()
        {
            string strTitle;
            string strStorage;
            // Two backs and the ok on the exit prompt end the first host, which writes the list.
            using (PhoneSession first = PhoneSession.Run(new[] { "swipe 1", "tap Alarm" }.Concat(s_CreateBluetoothOffOnce).Concat(new[] { "back", "back", "ok" }).ToArray()))
            {
                strTitle = first.Screen("tap SaveReminder").Split('\n').First(l => l.StartsWith("- Turn off Bluetooth"));
                strStorage = first.strStorage;
            }
            // Single asserts that exactly one list file exists anywhere under the storage folder.
            string strFile = Directory.GetFiles(strStorage, "*remindtask.data", SearchOption.AllDirectories).Single();
            // Prepends a short '|abc|' part that the reader must skip, so only the original item
            // may be listed.
            File.WriteAllText(strFile, "|abc|" + File.ReadAllText(strFile));
            // Reuses the first phone's storage; this setting overrides the default XDG_DATA_HOME.
            using (PhoneSession second = PhoneSession.Run(new[] { "XDG_DATA_HOME=" + strStorage }, "swipe 1", "tap Alarm"))
            {
                string[] items = second.Screen("tap Alarm").Split('\n').Where(l => l.StartsWith("- ")).ToArray();
                Assert.Equal(new[] { strTitle }, items);
            }
            Assert.True(File.Exists(strFile), "reading the list must keep it");
        }
    }
}
