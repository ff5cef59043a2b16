/*
 * Stands in for a fingerprint reader with no hardware behind it: every method returns a fixed
 * result (null, false, an empty list or a size of 1) and ignores its arguments, so callers of
 * IReaderDAO run without a device.
 */
using System.Collections.Generic;
using IDAO.Biometric;
using DTO;

namespace DAO.Biometric.EmptyReader
{
    public class ReaderDAO : IReaderDAO
    {
        public FingerPrint Capture(string readerId)
        {
            // Callers get null instead of a print and must handle it.
            return null;
        }

        public void Close(Device device)
        {
        }

        public FingerPrint Enrollment(ICollection<FingerPrint> fingerList)
        {
            return null;
            
        }

        public int getFingerprintHeight()
        {
            // With width also 1, width times height is 1, never 0.
            return 1;
        }

        public int getFingerprintWidth()
        {
            return 1;
        }

        public ICollection<Device> GetReadersList()
        {
            // A fresh empty list each call, so no device is ever offered.
            return new List<Device>();
        }

        public ICollection<FingerPrint> Identify(FingerPrint finger, ICollection<FingerPrint> fingerList)
        {
            return new List<FingerPrint>();
        }

        public bool Verify(FingerPrint firstFinger, FingerPrint secondFinger)
        {
            // No two prints ever match, not even a print with itself.
            return false;
        }

        public bool VerifyOnline(string IdentificadorUsuario)
        {
            return false;
        }
    }
}
