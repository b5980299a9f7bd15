/*
 * Checks the system information, battery life and battery maintenance items of the host, and also
 * calls the two formatting helpers of communits directly. Media folders are built as temp
 * directories of zero-filled files and passed to the host through settings, together with maker,
 * network and GPS settings. The tests split each echoed screen into its '- ' lines, one per group
 * or row, and match them against the settings and against this machine's culture and runtime.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RenriRen.Tests
{
    // Issue 5: system information, battery life and battery maintenance.
    public class SystemInfoTests
    {
        /// <summary>
        /// Creates a new temp folder holding iFiles zero-filled files of iBytes bytes each, named
        /// 0.bin, 1.bin and so on.
        /// </summary>
        static string NewFolder(int iFiles, int iBytes)
        {
            string strFolder = Directory.CreateTempSubdirectory("media").FullName;
            for (int i = 0; i < iFiles; i++)
                File.WriteAllBytes(Path.Combine(strFolder, i + ".bin"), new byte[iBytes]);
            return strFolder;
        }

        [Fact]
        public void SystemInfo_ListsFiveGroupsFromThisMachineAndTheSettings()
        {
            // Two pictures of 1536 bytes make 3072 bytes, which the storage line shows as 3 KB;
            // cellular off and roaming on show as No and Yes.
            string[] settings = { "PHONE_DEVICE_MAKER=TESTMAKER", "PHONE_MUSIC_DIR=" + NewFolder(3, 10), "PHONE_PICTURES_DIR=" + NewFolder(2, 1536), "PHONE_CELLULAR=off", "PHONE_ROAMING=on" };
            using (PhoneSession phone = PhoneSession.Run(settings, "swipe 4"))
            {
                string[] groups = phone.Screen("swipe 4").Split('\n').Where(l => l.StartsWith("- ")).ToArray();
                Assert.Equal(5, groups.Length);
                // The .NET version comes from this test process, so it matches only while the host
                // runs on the same runtime.
                Assert.Matches(@"^- Device \| Operation time: .*seconds \| Manufacturer: TESTMAKER \| Model: Lumia 800 \| Device ID: \S+ \| Firmware: 1.0.0.0 \| Hardware: 1.0.0.0 \| OS version: .+ \| .NET version: " + Regex.Escape(Environment.Version.ToString()) + @" \| Total memory: \d+ [KMG]B \| Current memory: \d+ [KMG]B$", groups[0]);
                Assert.Matches(@"^- Storage \| Free space: \d+ [KMG]?B \| Songs: 3 \| Pictures: 2 \| Pictures size: 3 KB$", groups[1]);
                Assert.Matches(@"^- Network \| Network available: (Yes|No) \| Cellular data: No \| Roaming: Yes \| Wi-Fi: Yes \| Interface type: (Ethernet|Wi-Fi|Unknown) \| IP address: \S+$", groups[2]);
                // The time zone group is built from this process's current cultures, so it is
                // compared exactly.
                Assert.Equal("- Time zone | UI culture: " + CultureInfo.CurrentUICulture.DisplayName + " | Culture: " + CultureInfo.CurrentCulture.DisplayName + " | Date format: " + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, groups[3]);
                // PHONE_GPS is empty by default, so every location value is Unknown.
                Assert.Equal("- Location | Longitude: Unknown | Latitude: Unknown | Altitude: Unknown", groups[4]);
            }
        }

        [Fact]
        public void SystemInfo_OperationTimeGrowsEachSecond_StorageIsRereadOnEachLoad()
        {
            string strPictures = NewFolder(1, 10);
            using (PhoneSession phone = new PhoneSession("PHONE_PICTURES_DIR=" + strPictures))
            {
                // The first swipe 4 and the screen after wait 2 should show operation times two
                // seconds apart.
                phone.Send("swipe 4", "wait 2", "swipe 0");
                // Waits until the screen after swipe 0 is complete, which a blank line marks, so
                // the new file is written only after the first system info loads.
                phone.ReadUntil("> swipe 0\n(.|\n)*\n\n");
                File.WriteAllBytes(Path.Combine(strPictures, "new.bin"), new byte[10]);
                Assert.Equal(0, phone.Finish("swipe 4"));
                Func<string, string> operationTime = screen => Regex.Match(screen, "Operation time: [^|]*").Value;
                Assert.NotEqual(operationTime(phone.Screen("swipe 4")), operationTime(phone.Screen("wait 2")));
                Assert.Contains("Pictures: 1 |", phone.Screen("swipe 4"));
                // The second occurrence of swipe 4 counts the new file, so storage is read again
                // on each load.
                Assert.Contains("Pictures: 2 |", phone.Screen("swipe 4", 2));
            }
        }

        [Fact]
        public void Location_ShowsTheGpsPositionOfTheSettings()
        {
            using (PhoneSession phone = PhoneSession.Run(new[] { "PHONE_GPS=31.2304,121.4737,12.5,90" }, "swipe 4"))
            {
                // The setting's order is latitude, longitude, altitude, course: 31.2304 shows as
                // latitude and 121.4737 as longitude, each with twelve decimals.
                Assert.Contains("- Location | Longitude: 121.473700000000 | Latitude: 31.230400000000 | Altitude: 12.5 | Course: 90", phone.Screen("swipe 4"));
            }
        }

        [Fact]
        public void BatteryLife_ListsTheTableOfTheModelOrOfTheModelItIsCommonWith()
        {
            // This model name selects a table of 15 rows; the first and last rows are checked.
            using (PhoneSession phone = PhoneSession.Run(new[] { "PHONE_DEVICE_NAME=Lumia 710" }, "swipe 2"))
            {
                string[] items = phone.Screen("swipe 2").Split('\n').Where(l => l.StartsWith("- ")).ToArray();
                Assert.Equal(15, items.Length);
                Assert.Equal("- Internet on Wi-Fi | 6.5 h", items[0]);
                Assert.Equal("- LED torch | 7 h", items[14]);
            }
            // A name with no table lists no rows at all.
            using (PhoneSession phone = PhoneSession.Run(new[] { "PHONE_DEVICE_NAME=Unknown Phone" }, "swipe 2"))
            {
                Assert.DoesNotContain("\n- ", phone.Screen("swipe 2"));
            }
        }

        [Fact]
        public void BatteryMaintenance_ListsTheTips()
        {
            using (PhoneSession phone = PhoneSession.Run("swipe 3"))
            {
                string[] items = phone.Screen("swipe 3").Split('\n').Where(l => l.StartsWith("- ")).ToArray();
                Assert.Equal(5, items.Length);
                Assert.StartsWith("- Charge before it runs flat | Lithium batteries last longer", items[0]);
            }
        }

        [Fact]
        public void FormatOperatingTime_JoinsTheNonZeroPartsWithSingularAndPluralWords()
        {
            // Seconds always appear and always use the plural, even for 1. Nonzero days, hours and
            // minutes come before them, singular for 1, joined by commas and a final 'and'.
            Assert.Equal("0 seconds", communits.FormatOperatingTime(TimeSpan.Zero));
            Assert.Equal("1 minute and 1 seconds", communits.FormatOperatingTime(new TimeSpan(0, 1, 1)));
            Assert.Equal("2 minutes and 0 seconds", communits.FormatOperatingTime(new TimeSpan(0, 2, 0)));
            // Zero minutes are left out: 1:00:05 gives '1 hour and 5 seconds'.
            Assert.Equal("1 hour and 5 seconds", communits.FormatOperatingTime(new TimeSpan(1, 0, 5)));
            Assert.Equal("2 days, 3 hours, 1 minute and 5 seconds", communits.FormatOperatingTime(new TimeSpan(2, 3, 1, 5)));
            Assert.Equal("1 day, 2 hours and 0 seconds", communits.FormatOperatingTime(new TimeSpan(1, 2, 0, 0)));
        }

        [Fact]
        public void KtdFormatSize_PicksTheUnitAndRoundsToTwoDecimalsOrWhole()
        {
            // Invariant culture makes the decimal separator a point in the expected strings.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("0 B", communits.ktdFormatSize(0));
            // Any size from 1 to 1023 bytes shows as '1KB' with no space, while 0 gives '0 B'.
            Assert.Equal("1KB", communits.ktdFormatSize(1));
            Assert.Equal("1KB", communits.ktdFormatSize(1023));
            Assert.Equal("1 KB", communits.ktdFormatSize(1024));
            Assert.Equal("1.5 KB", communits.ktdFormatSize(1536));
            // 1398101 / 1048576 ≈ 1.3333 gives 1.33 MB; passing false rounds to a whole number
            // instead.
            Assert.Equal("1.33 MB", communits.ktdFormatSize(1398101));
            Assert.Equal("1 MB", communits.ktdFormatSize(1398101, false));
            // One byte under 1 GiB stays in MB: about 1023.999999 MB, rounded whole, gives 1024
            // MB.
            Assert.Equal("1024 MB", communits.ktdFormatSize(1024UL * 1024 * 1024 - 1, false));
            Assert.Equal("1 GB", communits.ktdFormatSize(1024UL * 1024 * 1024));
            // 5/2 × 1024³ bytes is exactly 2.5 GB.
            Assert.Equal("2.5 GB", communits.ktdFormatSize(1024UL * 1024 * 1024 * 5 / 2));
        }
    }
}
