/*
 * Reads single values from Windows INI files through the kernel32 profile API.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Helpers
{
    public static class IniFile
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section,string key,string val,string filePath); 
         [DllImport("kernel32",EntryPoint = "GetPrivateProfileString")]
         private static extern int GetPrivateProfileString(string section,  string key,  string def,  StringBuilder retVal,  int size,  string filePath);
         public static  string IniReadValue(string INIPath, string Section, string Key)   
    {
        try
        {
            StringBuilder temp = new StringBuilder(255);  
            // Values longer than 254 characters are cut to fit the 255-character buffer, and a
            // missing section, key or file yields the empty default.
            GetPrivateProfileString(Section, Key, "", temp,255,INIPath);  
            return temp.ToString();
        }
        catch
        {
            return "";
        }
    }  

    }

   
}
