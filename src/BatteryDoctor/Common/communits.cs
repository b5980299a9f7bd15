/*
 * Static text-formatting helpers: one turns a TimeSpan into an English phrase of days, hours,
 * minutes and seconds, the other turns a byte count into a size string in B, KB, MB or GB using
 * 1024-based units.
 */
using System;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Info;
using Microsoft.Xna.Framework.Media;
using Microsoft.Phone.UserData;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework.Audio;

namespace RenriRen
{
    /// <summary>
    /// 一些公用的函数
    /// </summary>
    public static class communits 
    {
        //将时间显示成我们需要的效果
        public static string FormatOperatingTime(TimeSpan  duration)
        {
            // Slots hold minutes, hours and days in that order; the fourth is never filled and is
            // always skipped, and units whose value is zero stay empty and are left out.
            string [] ret = {"","","" , ""};
            // Seconds are always included, so a zero duration yields "0 seconds".
            string strSecondTime = String.Format("{0} seconds", duration.Seconds);
            if (duration.Minutes ==1 ) 
                ret[0] = "1 minute";
            else if (duration.Minutes > 1) 
                ret[0] = String.Format("{0} minutes", duration.Minutes);

            if (duration.Hours == 1)
                ret[1]  = "1 hour";
            else if (duration.Hours > 1)
                ret[1] = String.Format("{0} hours", duration.Hours);

            if (duration.Days == 1)
                ret[2] = "1 day";
            else if (duration.Days > 1)
                ret[2] =  String.Format("{0} days", duration.Days);

            string strConnect = " and ";
            foreach (string str in ret)
            {
                //Add each available part.
                if (str.Length > 0)
                {
                    // Each part is prepended, so larger units land on the left and " and " only
                    // joins the smallest present unit to the seconds; 1 day, 0 hours, 2 minutes, 5
                    // seconds gives "1 day, 2 minutes and 5 seconds".
                    strSecondTime = str + strConnect + strSecondTime ;
                    strConnect = ", ";
                }
            }

            return strSecondTime;
        }

        public static String ktdFormatSize(ulong uSize , Boolean bFloatNumber = true)
        {
            string sSize = "";

            if (uSize >= 1024 * 1024 * 1024)
            {
                double dSize = (double)uSize / 1024 / 1024 / 1024;
                if (bFloatNumber == true)
                    sSize = String.Format("{0} GB", Math.Round(dSize, 2));
                else
                    sSize = String.Format("{0} GB", Math.Round(dSize, 0));
            }
            else if (uSize >= 1024 * 1024)
            {
                double dSize = (double)uSize / 1024 / 1024;
                if (bFloatNumber == true)
                    sSize = String.Format("{0} MB", Math.Round(dSize, 2));
                else
                    sSize = String.Format("{0} MB", Math.Round(dSize, 0));
            }
            else if (uSize >= 1024)
            {
                double dSize = (double)uSize / 1024;
                // bFloatNumber picks two decimals or a whole number; Math.Round defaults to
                // round-half-to-even, so 2560 bytes (2.5 KB) gives "2 KB" when rounding to whole
                // numbers.
                if (bFloatNumber == true)
                    sSize = String.Format("{0} KB", Math.Round(dSize, 2));
                else
                    sSize = String.Format("{0} KB", Math.Round(dSize, 0));
            }
            else if (uSize < 1024 && uSize > 0)
            {
                // Any size from 1 to 1023 bytes is reported as one kilobyte, written without a
                // space.
                sSize = "1KB";
            }
            else
            {
                // Only zero reaches this branch, giving "0 B".
                sSize = String.Format("{0} B", uSize);
            }

            return sSize;

        }
    }
}
