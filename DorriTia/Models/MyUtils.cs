/*
 * Static helpers holding session values: most are read live from Xamarin.Essentials Preferences
 * with fallback defaults, while Courseid, Deviceid, AppVersion and Admno live only in memory.
 */
using System;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DorriTia.Models
{
    public class MyUtils
    {
        public static int? Courseid { get; set; }
        public static string LoginId => Preferences.Get("loginid", "-1");
        public static string College => Preferences.Get("college", "MEDICAL");
        public static string Regno => Preferences.Get("regno", "-1");
        /// <summary>
        /// Keeps regno and loginname across Preferences.Clear, so LoginId, College and Hostalid
        /// fall back to their defaults afterwards.
        /// </summary>
        public static void Reset()
        {
            var regno = Preferences.Get("regno", "-1");
            var loginname = Preferences.Get("loginname", "");            
            Preferences.Clear();
            Preferences.Set("regno", regno);
            Preferences.Set("loginname", loginname);
            Courseid = null;
        }
        
        public static int Hostalid { get => Preferences.Get("hostalid", 0); }

        /// <summary>
        /// The date must have a value; day 5 in March gives "5-Mar-" plus the year, with no
        /// zero-padding of the day.
        /// </summary>
        public static string GetOracleDate(DateTime? date)
        {
            return $"{date.Value.Day}-{date.Value.ToString("MMM")}-{date.Value.Year}";
        }

        /// <summary>
        /// The time part is always written as midnight, whatever time the input carries.
        /// </summary>
        public static string GetDate(DateTime? date)
        {
            return $"{date.Value.ToString("yyyy-MM-ddT00:00:00")}";
        }

        public static string Deviceid { get; internal set; }
        public static string AppVersion { get; internal set; }
        public static object Admno { get; internal set; }
    }
}
