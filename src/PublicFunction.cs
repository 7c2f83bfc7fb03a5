/*
 * Converts date and time strings between fixed input forms and culture-specific display forms.
 * Each conversion method replaces the shared OriginalCulture, and getOSDateFormat reads it, so a
 * conversion has to run first.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace PCLinkMSChart
{
    /// <summary>
    /// 公共功能副程式
    /// </summary>
    public static class PublicFunction
    {
        #region 屬性參數

        /// <summary>
        /// Null until a conversion method assigns it; whichever method ran last decides its value.
        /// </summary>
        public static CultureInfo OriginalCulture;

        #endregion 屬性參數

        #region 副程式

        /// <summary>
        /// 依環境語系格式取得日期字串
        /// </summary>
        /// <param name="Date">輸入字串</param>
        /// <param name="APPLang">APP指定語言</param>
        /// <returns>轉換後的日期字串</returns>
        public static string transOSDate(string Date, string APPLang)
        {
            try
            {
                // Input is read with en-US rules, so "3/4/2024" means March 4; an unparsable
                // string lands in the catch.
                DateTime oDateTime = Convert.ToDateTime(Date, CultureInfo.CreateSpecificCulture("en-US"));
                // Passing true applies the user's overridden settings for that culture.
                OriginalCulture = new CultureInfo(APPLang, true);
                return oDateTime.ToString("d", OriginalCulture);
            }
            catch (Exception)
            {
                // Parse failures and unknown culture names both yield an empty string.
                return "";
            }
        }

        /// <summary>
        /// 依環境語系格式取得時間字串 
        /// </summary>
        /// <param name="Time">輸入字串</param>
        /// <returns>轉換後的時間字串</returns>
        public static string transOSTime(object Time)
        {
            try
            {
                OriginalCulture = new CultureInfo(System.Globalization.CultureInfo.InstalledUICulture.Name, true);
                // Input must match "tt HH:mm", such as "PM 14:30", using this culture's AM/PM
                // designators.
                return DateTime.ParseExact(Time.ToString(), getOSTimeFormat(), OriginalCulture).ToShortTimeString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 依環境語系格式取得時間字串轉換時間格式
        /// </summary>
        /// <param name="Time">輸入字串</param>
        /// <returns>轉換後的時間格式</returns>
        public static int transOSTime_Hour(object Time)
        {
            // Unlike transOSTime, nothing is caught here, so bad or null input throws to the
            // caller.
            OriginalCulture = new CultureInfo(System.Globalization.CultureInfo.InstalledUICulture.Name, true);
            return DateTime.ParseExact(Time.ToString(), getOSTimeFormat(), OriginalCulture).Hour;
        }

        /// <summary>
        /// 依環境語系格式取得原始日期格式
        /// </summary>
        /// <returns>轉換後的日期格式</returns>
        public static string getOSDateFormat()
        {
            // Escaping "/" makes it a literal slash instead of the culture's date separator when
            // used as a custom format.
            return OriginalCulture.DateTimeFormat.ShortDatePattern.Replace("/","\\/");
        }

        /// <summary>
        /// 取得原始時間格式
        /// </summary>
        /// <returns>時間格式</returns>
        public static string getOSTimeFormat()
        {
            return "tt HH:mm";
        }


        #endregion 副程式
    }
}
