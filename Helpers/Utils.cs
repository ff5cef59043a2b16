/*
 * Static string helpers for formatting and stripping rut values, building random codes, and
 * checking membership in fixed lists of company ids and identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Helpers
{
	public static class Utils
	{
	    public static string FormatRut(string rut)
		{
			// Only 8- or 9-character inputs are formatted: "123456789" becomes "12.345.678-9" and
			// "12345678" becomes "1.234.567-8". Other lengths come back unchanged.
			if (rut.Length == 9 || rut.Length == 8) {
				string[] format = new string[5];

				if (rut.Length == 9) {				
					format [0] = rut.Substring (0, 2);
					format [1] = rut.Substring (2, 3);
					format [2] = rut.Substring (5, 3);
					format [3] = rut.Substring (8, 1);
				}
			
				if (rut.Length == 8) {				
					format [0] = rut.Substring (0, 1);
					format [1] = rut.Substring (1, 3);
					format [2] = rut.Substring (4, 3);
					format [3] = rut.Substring (7, 1);
				}
				return format [0] + "." + format [1] + "." + format [2] + "-" + format [3];
	        }
	        return rut;
		}

		public static string SplitInParts(string s, int partLength)
		{
			string res = "";

			if (s != null && partLength > 0)
			{
				// The last part may be shorter, so "ABCDEFG" with length 3 gives "ABC-DEF-G". The
				// trailing dash is removed afterwards, and an empty string gives an empty result.
				for (int i = 0; i < s.Length; i += partLength)
				{
					res += s.Substring(i, Math.Min(partLength, s.Length - i)) + "-";
				}

				if (res.Length > 0)
					res = res.Remove(res.Length - 1);
			}
			else
			{
				return s;
			}

			return res;
		}
		public static string RandomString(int length)
		{
			Random random = new Random();
			// Each character is drawn independently from the 26 capital letters and 10 digits.
			return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", length).Select(s => s[random.Next(s.Length)]).ToArray());
		}
		public static string GetStableHash(string s)
		{
			Random random = new Random();

			string rand1 =  random.Next(100,999).ToString();
			string rand2 =  random.Next(100,999).ToString();
			string rand3 =  random.Next(100,999).ToString();

			return rand1 + rand2 + rand3;
		}

		public static string ReplaceDotsDash(string rut)
		{
			if (string.IsNullOrEmpty (rut)) {
				return string.Empty;
			} else {
				// Undoes FormatRut, so "12.345.678-9" becomes "123456789".
				return rut.Replace (".", string.Empty).Replace ("-", string.Empty);
			}
		}

        public static List<int> CompanyIdsAttendancePos()
        {
            return new List<int> { 1435, 1575 };
        }

        public static List<string> IdentifiersUsesAttendancePos()
        {
            return new List<string> { "12333123", "133131" };
        }

        /// <summary>
        /// Each check builds a fresh list and tests for exact membership.
        /// </summary>
        public static bool UseAttendancePos(int idCompany)
        {
            return CompanyIdsAttendancePos().Contains(idCompany);
        }

        public static bool IdentifierUseAttendancePos(string identifier)
        {
            return IdentifiersUsesAttendancePos().Contains(identifier);
        }

	}
}
