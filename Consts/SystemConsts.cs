using System.Configuration;
using System;

namespace Consts
{
    /// <summary>
    /// Values read from AppSettings once, when the class is first used; later config edits need a
    /// restart.
    /// </summary>
    public sealed class SystemConsts
    {
        private SystemConsts() { }

        // Maximum tolerance when registering using the fingerprint reader.
        // The closer it is to 0, the more exact must the fingerprint be in order to register.
        // The closer it is to 2147483647, the less exact the fingerprint reader must be.
        public static readonly int DPFJ_PROBABILITY_ONE = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["reader.probability"]) ? int.Parse(ConfigurationManager.AppSettings["reader.probability"]) : int.MaxValue;

        // How many documents are sent every time the attendance synchronizes with the cloud.
        public static readonly int ATTENDANCE_SYNCRONIZE_RECORD_NUMBER = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["attendance.number_of_records_to_synchronize"]) ? int.Parse(ConfigurationManager.AppSettings["attendance.number_of_records_to_synchronize"]) : 5;

        // Number of times the attendance trie to synchronize if something failed during the process.
        public static readonly int ATTENDANCE_ATTEMPTS = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["attendance.attempts"]) ? int.Parse(ConfigurationManager.AppSettings["attendance.attempts"]) : 2;

        // How much time in seconds does the system wait to download from cloud to local.
        public static readonly int DATA_SYNCHRONIZE_INTERVAL = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["data.synchronize_interval_seconds"]) ? int.Parse(ConfigurationManager.AppSettings["data.synchronize_interval_seconds"]) : 60;
       
        // How much time in seconds does the system wait to upload from local to cloud.
        public static readonly int ATTENDANCE_SYNCHRONIZE_INTERVAL = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["attendance.synchronize_interval_seconds"]) ? int.Parse(ConfigurationManager.AppSettings["attendance.synchronize_interval_seconds"]) : 60;
        
        // How much time in milliseconds does the system provide to the user between attendances.
        public static readonly int RESET_ATTENDANCE_FLOW_INTERVAL = 6000;

        /// <summary>
        /// Machine-wide data folder shared by all users, not a per-user profile folder.
        /// </summary>
        public static readonly string STORE_DATA_FOLDER = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Defaults to 10 when the key is missing or empty; same parse rule as the settings above.
        /// </summary>
        public static readonly int DATA_LOCK_FORM = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["data.lock.form"]) ? int.Parse(ConfigurationManager.AppSettings["data.lock.form"]) : 10;
        
        // Url in which the cloud is hosted.
        public static readonly string urlVictoria = "https://clients.timecloud.example";
    }
}
