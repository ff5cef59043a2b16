/*
 * Checks the helper and data-object rules the rest of the program depends on. These cover bitmap
 * building from grey bytes, list-view sorting, Rut and text formatting, and database-value
 * conversion. They also cover the default thread culture, equality of user, group and supervisor
 * objects, and the XML and INI settings files. Most tests are self-contained. The culture test and
 * the XML test touch process-wide or on-disk state.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Consts;
using DTO;
using Helpers;
using Xunit;

namespace Tests
{
    public class HelpersTests
    {
        [Fact]
        public void CreateBitmapLaysGreyValuesInRowsOfWidth()
        {
            // Six bytes at width 3 make two rows, so index 2 is pixel (2,0) and index 3 starts row
            // 1 at (0,1); each grey byte becomes equal red, green and blue.
            byte[] grey = { 10, 20, 30, 40, 50, 60 };
            using (Bitmap bitmap = ImageGenerator.CreateBitmap(grey, 3, 2))
            {
                Assert.Equal(Color.FromArgb(30, 30, 30).ToArgb(), bitmap.GetPixel(2, 0).ToArgb());
                Assert.Equal(Color.FromArgb(40, 40, 40).ToArgb(), bitmap.GetPixel(0, 1).ToArgb());
            }
        }

        [Fact]
        public void ListViewItemComparerSortsTextBothWaysAndNumbersByValue()
        {
            // Column 0 sorts "a" before "b" as text; column 1 holds "9" and "10", which as text
            // would put "10" first ('1' < '9'), so only the numeric mode puts 9 first.
            ListViewItem nine = new ListViewItem(new[] { "b", "9" });
            ListViewItem ten = new ListViewItem(new[] { "a", "10" });
            ListViewItemComparer comparer = new ListViewItemComparer(0) { Orden = SortOrder.Ascending };
            Assert.True(comparer.Compare(ten, nine) < 0);
            // Descending flips the sign of the same comparison.
            comparer.Orden = SortOrder.Descending;
            Assert.True(comparer.Compare(ten, nine) > 0);
            comparer = new ListViewItemComparer(1) { Numeric = true };
            Assert.True(comparer.Compare(nine, ten) < 0);
            // A null item sorts before a real one.
            Assert.True(comparer.Compare(null, ten) < 0);
        }

        [Fact]
        public void UtilsRules()
        {
            // Nine and eight digits are grouped in threes from the right with a dash before the
            // last character; "1234-5", which already has a dash, comes back as given.
            Assert.Equal("12.345.678-9", Utils.FormatRut("123456789"));
            Assert.Equal("1.234.567-8", Utils.FormatRut("12345678"));
            Assert.Equal("1234-5", Utils.FormatRut("1234-5"));
            // Eight characters in parts of 3 leave a shorter last part: ABC, DEF, GH.
            Assert.Equal("ABC-DEF-GH", Utils.SplitInParts("ABCDEFGH", 3));
            Assert.Null(Utils.SplitInParts(null, 3));
            Assert.Equal("123456789", Utils.ReplaceDotsDash("12.345.678-9"));
            // Null yields an empty string here, while SplitInParts returns null for it.
            Assert.Equal("", Utils.ReplaceDotsDash(null));
            Assert.True(Utils.UseAttendancePos(1435));
            Assert.False(Utils.UseAttendancePos(1));
        }

        [Fact]
        public void CommonsConversionsFallBack()
        {
            // DBNull, null and unparsable values fall back to 0, "", DateTime.MinValue or null,
            // and strings are trimmed.
            Assert.Equal(0, Commons.GetIntFromDb(DBNull.Value));
            Assert.Equal("", Commons.GetStringFromDb(null));
            Assert.Equal("x", Commons.GetStringFromDb(" x "));
            Assert.Equal(DateTime.MinValue, Commons.GetDateTimeFromDb("not a date"));
            // GetBoolFromDb treats a long 1 as true but not the text "True", while
            // GetBoolFromDbStr is the reverse: "True" is true and "1" is false.
            Assert.False(Commons.GetBoolFromDb("True"));
            Assert.True(Commons.GetBoolFromDb(1L));
            Assert.True(Commons.GetBoolFromDbStr("True"));
            Assert.False(Commons.GetBoolFromDbStr("1"));
            Assert.Null(Commons.GetNullableDecimalFromDb("abc"));
            // The digest is expected as 32 lower-case hex digits.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Commons.GetMD5Hash("abc"));
        }

        [Fact]
        public void SetDefaultCultureReachesNewThreads()
        {
            CultureInfo seen = null;
            // SetDefaultCulture must set the process-wide default, since only that reaches a newly
            // started thread; the finally block clears both defaults so later tests run in the
            // usual culture.
            Commons.SetDefaultCulture(new CultureInfo("es-CL"));
            try
            {
                Thread thread = new Thread(() => seen = Thread.CurrentThread.CurrentCulture);
                thread.Start();
                thread.Join();
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
                CultureInfo.DefaultThreadCurrentUICulture = null;
            }
            Assert.Equal("es-CL", seen.Name);
        }

        private static User Employee(string password)
        {
            // Every field but the password is fixed, so the equality test can vary just the
            // password and the enrolment state.
            return new User { FullName = "Ana", Rut = "1", Code = "101", password = password, Group = new Group { Code = "10" }, Enrolled = UserConsts.NOT_ENROLLED, FingerPrints = new FingerPrint[0] };
        }

        [Fact]
        public void DtoEqualityRules()
        {
            // User equality takes in the password and the enrolment state, and gives the same
            // answer in both directions.
            Assert.True(Employee("x").Equals(Employee("x")));
            Assert.False(Employee("x").Equals(Employee("y")));
            User enrolled = Employee("x");
            enrolled.Enrolled = UserConsts.ENROLLED;
            Assert.False(enrolled.Equals(Employee("x")));
            Assert.False(Employee("x").Equals(enrolled));

            // Group equality ignores Local but takes in Name.
            Assert.True(new Group { Code = "10", Name = "A", Local = "true" }.Equals(new Group { Code = "10", Name = "A", Local = "false" }));
            Assert.False(new Group { Code = "10", Name = "A" }.Equals(new Group { Code = "10", Name = "B" }));

            Supervisor boss = new Supervisor { Rut = "1", password = "p", groups = "10", canMakeArtificialPunch = true };
            Assert.True(boss.Equals(new Supervisor { Rut = "1", password = "p", groups = "10", canMakeArtificialPunch = true }));
            // Supervisor equality compares the groups text as a whole, so "10" and "10,20" differ.
            Assert.False(boss.Equals(new Supervisor { Rut = "1", password = "p", groups = "10,20", canMakeArtificialPunch = true }));
        }

        [Fact]
        public void XmlFileWritesAndReadsBackAValue()
        {
            // The XML settings file lives under the data folder, which must exist before the first
            // write.
            Directory.CreateDirectory(SystemConsts.STORE_DATA_FOLDER + "/VictoriaID");
            XmlFile.XmlWriteValue("IMPRESORA", "Impresora", "Termica-80");
            Assert.Equal("Termica-80", XmlFile.XmlReadValue("IMPRESORA", "Impresora"));
            // The device ID must read as three groups of three upper-case letters or digits joined
            // by dashes.
            Assert.Matches("^[A-Z0-9]{3}-[A-Z0-9]{3}-[A-Z0-9]{3}$", XmlFile.XmlReadValue("DEVICE", "DeviceID"));
        }

        [Fact]
        public void IniReadValueReadsTheKeyOfTheSection()
        {
            string ini = Path.GetTempFileName();
            // The file mixes \n and \r\n line ends, uses a lower-case section and key, and pads
            // the key and value with spaces. It also has the same key in an earlier section, so
            // only the trimmed value under DEVICE may come back.
            File.WriteAllText(ini, "[OTHER]\nDeviceID=WRONG\n[device]\r\n  deviceid =  ABC-123-XYZ  \r\n");
            try
            {
                Assert.Equal("ABC-123-XYZ", IniFile.IniReadValue(ini, "DEVICE", "DeviceID"));
                // A missing key and a missing file both yield an empty string.
                Assert.Equal("", IniFile.IniReadValue(ini, "DEVICE", "Missing"));
                Assert.Equal("", IniFile.IniReadValue(ini + ".missing", "DEVICE", "DeviceID"));
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
