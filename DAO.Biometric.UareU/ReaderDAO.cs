/*
 * Wraps the DPUruNet fingerprint SDK behind the reader DAO interface. It lists connected readers
 * by serial number, captures one fingerprint as ANSI minutiae bytes plus a raw image, and
 * compares, identifies or enrolls prints that were stored earlier. FingerPrint objects carry
 * minutiae only as bytes, so every matching call first turns those bytes back into Fmd objects
 * through GetFingerprintMinutiaeData. Readers are looked up again by serial number on each call; a
 * capture opens its reader exclusively, checks its status, captures, then disposes it. Most public
 * methods catch exceptions, log them and return false, an empty list or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DPUruNet;
using Consts;
using DTO;

namespace DAO.Biometric.UareU
{
    public class ReaderDAO : IDAO.Biometric.IReaderDAO
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ReaderDAO));
        /// <summary>
        /// Passed unchanged as the timeout argument of every reader.Capture call.
        /// </summary>
        private Int32 TIMEOUT = -1;

        //  busca lista de leitores conectados ao PC
        public ICollection<Device> GetReadersList()
        {
            // Stays empty when the SDK returns null or finds no readers; only the serial number is
            // copied into each Device.
            ICollection<Device> readersList = new List<Device>();

            ReaderCollection readers = ReaderCollection.GetReaders();
            if (readers != null)
            {
                foreach (Reader read in readers)
                {
                    Device device = new Device();
                    device.SerialNumber = read.Description.SerialNumber;

                    readersList.Add(device);
                }
            }

            return readersList;
        }

        public FingerPrint Enrollment(string readerId, Int32 attempts)
        {
            return null;
        }

        //  compara dois Fmds
        public bool Verify(FingerPrint firstFinger, FingerPrint secondFinger)
        {
            Boolean isEqual = false;
            try
            {
                Fmd firstFmd = GetFingerprintMinutiaeData(firstFinger);
                Fmd secondFmd = GetFingerprintMinutiaeData(secondFinger);

                // Both prints are compared on their first view (index 0). An import failure leaves
                // an Fmd null instead of throwing, so any exception from the comparison lands in
                // the catch and the result stays false.
                CompareResult fmdResult = Comparison.Compare(firstFmd, 0, secondFmd, 0);
                if (fmdResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                    throw new Exception(fmdResult.ResultCode.ToString());

                // The score measures difference, so lower means closer. A match needs a score
                // strictly below DPFJ_PROBABILITY_ONE / 100000. If that constant were
                // 1,000,000,000, the threshold would be 10,000: a score of 9,999 matches and
                // 10,000 does not.
                if (fmdResult.Score < SystemConsts.DPFJ_PROBABILITY_ONE / 100000)
                    isEqual = true;

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            return isEqual;
        }

        //  recebe um Fmd e retorna a lista dos Fmds do Array passado por parametro que correspondem a ele
        public ICollection<FingerPrint> Identify(FingerPrint finger, ICollection<FingerPrint> fingerList)
        {
            ICollection<FingerPrint> matchedFingerList = new List<FingerPrint>();

            try
            {
                Fmd fmdPrint = GetFingerprintMinutiaeData(finger);
                // Uses the same threshold as Verify so both methods accept the same pairs.
                var score = SystemConsts.DPFJ_PROBABILITY_ONE / 100000;

                // Asks for at most 2 candidates within the threshold, searched across the Fmds
                // built from fingerList in its enumeration order.
                IdentifyResult identifyResult = Comparison.Identify(fmdPrint, 0, GetFingerprintMinutiaeDataArray(fingerList), score, 2);
                if (identifyResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                {
                    throw new Exception(identifyResult.ResultCode.ToString());
                }

                for (Int32 i = 0; i < identifyResult.Indexes.Length; i++)
                {
                    // The first element of each index pair is the position of the candidate in the
                    // Fmd array. ElementAt maps it back to fingerList, which relies on the list
                    // enumerating in the same order as when the array was built. For example,
                    // indexes {{3,0},{0,0}} return the fourth and then the first print.
                    Int32 iFingerResult = identifyResult.Indexes[i][0];
                    matchedFingerList.Add(fingerList.ElementAt(iFingerResult));
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return matchedFingerList;
        }

        //  recebws um array de Fmds e cria um Fmd baseado nesse array
        public FingerPrint Enrollment(ICollection<FingerPrint> fingerList)
        {
            FingerPrint enrolledFinger = null;

            try
            {
                // Merges all the given prints into a single ANSI enrollment Fmd.
                DataResult<Fmd> dataResult = DPUruNet.Enrollment.CreateEnrollmentFmd(Constants.Formats.Fmd.ANSI, GetFingerprintMinutiaeDataArray(fingerList));

                // A non-success code is not logged; the method just returns null.
                if (dataResult.ResultCode == Constants.ResultCode.DP_SUCCESS)
                {
                    enrolledFinger = new FingerPrint();
                    enrolledFinger.MinutiaeData = dataResult.Data.Bytes;
                    // The enrolled print reuses the image of the first input print; width and
                    // height are not set.
                    enrolledFinger.ImageView = fingerList.ElementAt(0).ImageView;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return enrolledFinger;
        }

        public FingerPrint Capture(string readerId)
        {
            Reader reader = GetReader(readerId);
            FingerPrint returnFingerPrint = null;
            if (OpenReader(reader))
            {
                try
                {
                    // GetStatus logs problems instead of throwing, so the capture below is
                    // attempted even when the status check failed.
                    GetStatus(reader);

                    //Capture a finger
                    CaptureResult captureResult = reader.Capture(Constants.Formats.Fid.ANSI, Constants.CaptureProcessing.DP_IMG_PROC_DEFAULT, TIMEOUT, reader.Capabilities.Resolutions[0]);
                    // The reader is disposed right after capturing, before either result is
                    // checked, so a successful open always ends with the reader closed.
                    CloseReader(reader);

                    // Extraction runs before any result code is checked. The capture code is
                    // tested first, so a failed capture is logged with its own code rather than
                    // the extraction's.
                    DataResult<Fmd> fmdResult = FeatureExtraction.CreateFmdFromFid(captureResult.Data, Constants.Formats.Fmd.ANSI);
                    if (captureResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                    {
                        throw new Exception(captureResult.ResultCode.ToString());
                    }
                    if (fmdResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                    {
                        throw new Exception(fmdResult.ResultCode.ToString());
                    }

                    returnFingerPrint = new FingerPrint();
                    returnFingerPrint.MinutiaeData = fmdResult.Data.Bytes;
                    returnFingerPrint.ImageView = captureResult.Data.Views[0].RawImage;
                    // Width and height come from the fixed 357 by 392 values, not from the
                    // captured image.
                    returnFingerPrint.width = getFingerprintWidth();
                    returnFingerPrint.height = getFingerprintHeight();
                }
                catch (Exception e)
                {
                    Log.Error(e);
                }
            }

            return returnFingerPrint;
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IReaderDAO
        /// reference; it always returns false.
        /// </summary>
        bool IDAO.Biometric.IReaderDAO.VerifyOnline(string IdentificadorUsuario)
        {
            return false;
        }

        public void Close(Device device)
        {
            try
            {
                // Looks the reader up again by serial number instead of keeping a handle from
                // Capture, so an unknown serial does nothing.
                Reader reader = GetReader(device.SerialNumber);
                if (reader != null)
                {
                    reader.CancelCapture();
                    reader.Dispose();
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }
        }

        public int getFingerprintWidth()
        {
            return 357;
        }

        public int getFingerprintHeight()
        {
            return 392;
        }

        /// <summary>
        /// Keeps the input order and adds a null entry for each print whose import fails, so
        /// positions still line up with the source list.
        /// </summary>
        private ICollection<Fmd> GetFingerprintMinutiaeDataArray(ICollection<FingerPrint> fingerPrintList)
        {
            ICollection<Fmd> fmdList = new List<Fmd>();

            foreach (FingerPrint finger in fingerPrintList)
            {
                fmdList.Add(GetFingerprintMinutiaeData(finger));
            }

            return fmdList;
        }

        private Fmd GetFingerprintMinutiaeData(FingerPrint fingerPrint)
        {
            Fmd fmdData = null;

            try
            {
                // Importing ANSI bytes as ANSI wraps the stored bytes in an Fmd object and checks
                // that the SDK accepts them.
                DataResult<Fmd> importFmd = Importer.ImportFmd(fingerPrint.MinutiaeData, Constants.Formats.Fmd.ANSI, Constants.Formats.Fmd.ANSI);
                if (importFmd.ResultCode != Constants.ResultCode.DP_SUCCESS)
                    throw new Exception(importFmd.ResultCode.ToString());

                fmdData = importFmd.Data;
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return fmdData;
        }

        private Reader GetReader(string readerId)
        {
            ReaderCollection readers = ReaderCollection.GetReaders();
            if (readers != null)
            {
                foreach (Reader reader in readers)
                {
                    // Exact, case-sensitive match; the first reader with that serial wins. A null
                    // readerId throws here: Close catches this, but Capture calls GetReader
                    // outside its try, so the exception reaches Capture's caller.
                    if (readerId.Equals(reader.Description.SerialNumber))
                    {
                        return reader;
                    }
                }
            }

            return null;
        }

        private Boolean OpenReader(Reader currentReader)
        {
            try
            {
                // Exclusive priority. A non-success code or any exception, including a null reader
                // from GetReader, yields false, and Capture then returns null without capturing.
                if (currentReader.Open(Constants.CapturePriority.DP_PRIORITY_EXCLUSIVE) != Constants.ResultCode.DP_SUCCESS)
                    return false;
            }
            catch(Exception e)
            {
                Log.Error(e);
                return false;
            }

            return true;
        }

        private void CloseReader(Reader currentReader)
        {
            try
            {
                // Cancels any pending capture before disposing, the same order Close uses.
                currentReader.CancelCapture();
                currentReader.Dispose();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

        }

        private void GetStatus(Reader currentReader)
        {
            try
            {
                Constants.ResultCode getStatusResult = currentReader.GetStatus();
                if (getStatusResult != Constants.ResultCode.DP_SUCCESS)
                {
                    throw new Exception(getStatusResult.ToString());
                }

                // A busy reader gets one 50 ms pause and is not checked again. A reader that needs
                // calibration is calibrated. Any other status that is not ready is logged through
                // the catch below, not passed to the caller.
                if (currentReader.Status.Status == Constants.ReaderStatuses.DP_STATUS_BUSY)
                {
                    System.Threading.Thread.Sleep(50);
                }
                else if (currentReader.Status.Status == Constants.ReaderStatuses.DP_STATUS_NEED_CALIBRATION)
                {
                    currentReader.Calibrate();
                }
                else if (currentReader.Status.Status != Constants.ReaderStatuses.DP_STATUS_READY)
                {
                    throw new Exception("Reader Status - " + currentReader.Status.Status);
                }
            }
            catch(Exception e)
            {
                Log.Error(e);
            }   
        }

        private Boolean CheckCaptureResult(CaptureResult captureResult)
        {
            try
            {
                if (captureResult.Data == null)
                {
                    if (captureResult.ResultCode != Constants.ResultCode.DP_SUCCESS)
                    {
                        throw new Exception(captureResult.ResultCode.ToString());
                    }

                    // Check quality- a warning. Even if not a good fingerprint you may want to skip to another finger before aborting.
                    if (captureResult.Quality != Constants.CaptureQuality.DP_QUALITY_CANCELED)
                    {
                        throw new Exception("Quality - " + captureResult.Quality);
                    }

                    return false;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

            return true;
        }
    }
}
