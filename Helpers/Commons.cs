/*
 * Turns loosely typed database values into typed ones. When a conversion throws, it returns a
 * fallback of null, 0, an empty string, false or DateTime.MinValue. Dates are formatted so that
 * the MinValue fallback shows as empty text. It also forces a process-wide culture through
 * reflection and produces MD5 hex digests of strings. All members are static and keep no state.
 */
using System;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography;

namespace Helpers
{
   public class Commons
    {

        /// <summary>
        /// Sets the private static default-culture fields through reflection, trying two sets of
        /// field names in separate try blocks so that a missing field in one set does not stop the
        /// other. It then sets the public thread defaults, and every failure is silently ignored.
        /// </summary>
        public static void SetDefaultCulture(CultureInfo culture)
        {
            Type type = typeof(CultureInfo);
            try
            {
                type.InvokeMember("s_userDefaultCulture",
                      BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static,
                      null,
                      culture,
                      new object[] { culture });

                type.InvokeMember("s_userDefaultUICulture",
                      BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static,
                      null,
                      culture,
                      new object[] { culture });
            
            }
            catch
            { }

            try
            {
                type.InvokeMember("m_userDefaultCulture",
                BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static,
                null,
                culture,
                new object[] { culture });

                type.InvokeMember("m_userDefaultUICulture",
                      BindingFlags.SetField | BindingFlags.NonPublic | BindingFlags.Static,
                      null,
                      culture,
                      new object[] { culture });

            }
            catch { }

            try
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
            catch { }

        }

        /// <summary>
        /// A DBNull or text such as "abc" throws inside Convert and comes back as null, while a
        /// plain null reference converts to 0.
        /// </summary>
        public static decimal? GetNullableDecimalFromDb(object p)
        {
            try
            {
                return Convert.ToDecimal(p);
            }
            catch
            {
                return null;
            }
        }
        public static string GetStringFromDb(object p)
        {
            try
            {
               return Convert.ToString(p).Trim();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Convert rounds fractional numbers to the nearest even integer, so 2.5 gives 2. The
        /// string "3.7" throws and gives 0, as does DBNull.
        /// </summary>
        public static int GetIntFromDb(object p)
        {
            try
            {
                return Convert.ToInt32(p);
            }
            catch
            {
                return 0;
            }
        }

        public static DateTime GetDateTimeFromDb(object p)
        {
            try
            {

                return Convert.ToDateTime(p);
            }
            catch
            {
                return DateTime.MinValue;
            }

        }
        public static decimal GetDecimalFromDb(object p)
        {
            try
            {
                return Convert.ToDecimal(p);
            }
            catch
            {
                return 0;
            }

        }
        /// <summary>
        /// MinValue, the fallback of GetDateTimeFromDb, shows as empty text, and other dates use
        /// the current culture's short date pattern.
        /// </summary>
        public static string ShowDateTime(DateTime t)
        {
            if (t == DateTime.MinValue)
            {
                return "";
            }
            return t.ToShortDateString();

        }
        public static string ShowDateTime(DateTime t,string format)
        {
            if (t == DateTime.MinValue)
            {
                return "";
            }
            return t.ToString(format);

        }
        /// <summary>
        /// NumberStyles.Any also accepts the current culture's currency symbols, thousands
        /// separators and parentheses. Only FormatException is caught, so a null value throws from
        /// ToString.
        /// </summary>
        public static bool IisNumeric(object value)
        {
            try
            {
                double.Parse(value.ToString(), System.Globalization.NumberStyles.Any);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
        public static bool GetBoolFromDb(object p)
        {
            try
            {
                // Going through an integer makes any non-zero number true, while text like "true"
                // fails the integer step and gives false. GetBoolFromDbStr accepts such text
                // instead.
                return Convert.ToBoolean(Convert.ToInt32(p));
            }
            catch
            {
                return false;
            }
        }

        public static bool GetBoolFromDbStr(object p)
        {
            try
            {
                return Convert.ToBoolean(p);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the input. Each of the 16 digest bytes becomes two lowercase
        /// hex digits, giving a 32-character string.
        /// </summary>
        public static string GetMD5Hash(string input)
        {
            
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(input);
            using (MD5CryptoServiceProvider x = new MD5CryptoServiceProvider())
            {
                bs = x.ComputeHash(bs);
            }
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs)
            {
                s.Append(b.ToString("x2"));
            }
            return s.ToString();
        }

                


    }
}
