/*
 * Declares listing readers, capturing from a reader by id, enrolling from several prints, and
 * matching a print against a list or another print. It also declares an online check by user
 * identifier, closing a device and the image size.
 */
using System.Collections.Generic;
using DTO;

namespace IDAO.Biometric
{
    /// <summary>
    /// A fingerprint reader driver.
    /// </summary>
    public interface IReaderDAO
    {
        ICollection<Device> GetReadersList();
        FingerPrint Capture(string readerId);
        FingerPrint Enrollment(ICollection<FingerPrint> fingerList);
        ICollection<FingerPrint> Identify(FingerPrint finger, ICollection<FingerPrint> fingerList);
        bool Verify(FingerPrint firstFinger, FingerPrint secondFinger);
        bool VerifyOnline(string identificadorUsuario);
        void Close(Device device);
        int getFingerprintWidth();
        int getFingerprintHeight();
    }
}
