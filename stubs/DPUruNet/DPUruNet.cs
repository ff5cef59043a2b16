// Stand-in for DPUruNet, the DigitalPersona U.are.U SDK (a device SDK no registry serves). It
// holds the members that DAO.Biometric.UareU calls and simulates one reader: the finger "on
// the reader" is whatever a caller puts in SimulatedReader.FingerOnReader, a capture returns that
// image and a template made from it, and templates match only when they are identical.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace DPUruNet
{
    public static class SimulatedReader
    {
        public static string SerialNumber = "UAREU-SIM-0001";
        public static bool Connected = true;
        // One grey byte per pixel, width x height of the reader's image.
        public static byte[] FingerOnReader;

        internal static byte[] TemplateOf(byte[] image)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The template is the SHA-256 hash of the raw image, so templates match only for
                // byte-identical images; the SDK extracts a minutiae template, so two captures of
                // one finger can match.
                return sha.ComputeHash(image);
            }
        }
    }

    public static class Constants
    {
        public enum ResultCode { DP_SUCCESS, DP_FAILURE, DP_INVALID_PARAMETER, DP_DEVICE_FAILURE, DP_ENROLLMENT_INVALID_SET }
        public enum CaptureProcessing { DP_IMG_PROC_DEFAULT }
        public enum CapturePriority { DP_PRIORITY_COOPERATIVE, DP_PRIORITY_EXCLUSIVE }
        public enum ReaderStatuses { DP_STATUS_READY, DP_STATUS_BUSY, DP_STATUS_NEED_CALIBRATION, DP_STATUS_FAILURE }
        public enum CaptureQuality { DP_QUALITY_GOOD, DP_QUALITY_CANCELED, DP_QUALITY_NO_FINGER }

        public static class Formats
        {
            public enum Fid { ANSI, ISO }
            public enum Fmd { ANSI, ISO }
        }
    }

    public class DataResult<T>
    {
        public Constants.ResultCode ResultCode { get; set; }
        public T Data { get; set; }
    }

    public class Fmd
    {
        public byte[] Bytes { get; set; }
    }

    public class Fiv
    {
        public byte[] RawImage { get; set; }
    }

    public class Fid
    {
        public List<Fiv> Views { get; set; }
    }

    public class CaptureResult
    {
        public Constants.ResultCode ResultCode { get; set; }
        public Constants.CaptureQuality Quality { get; set; }
        public Fid Data { get; set; }
    }

    public class CompareResult
    {
        public Constants.ResultCode ResultCode { get; set; }
        public int Score { get; set; }
    }

    public class IdentifyResult
    {
        public Constants.ResultCode ResultCode { get; set; }
        public int[][] Indexes { get; set; }
    }

    public class ReaderDescription
    {
        public string SerialNumber { get; set; }
    }

    public class Capabilities
    {
        public int[] Resolutions { get; set; }
    }

    public class ReaderStatus
    {
        public Constants.ReaderStatuses Status { get; set; }
    }

    public class Reader : IDisposable
    {
        private bool open;
        public ReaderDescription Description { get; } = new ReaderDescription { SerialNumber = SimulatedReader.SerialNumber };
        public Capabilities Capabilities { get; } = new Capabilities { Resolutions = new[] { 500 } };
        public ReaderStatus Status { get; } = new ReaderStatus();

        public Constants.ResultCode Open(Constants.CapturePriority priority)
        {
            open = SimulatedReader.Connected;
            return open ? Constants.ResultCode.DP_SUCCESS : Constants.ResultCode.DP_DEVICE_FAILURE;
        }

        public Constants.ResultCode GetStatus()
        {
            Status.Status = open ? Constants.ReaderStatuses.DP_STATUS_READY : Constants.ReaderStatuses.DP_STATUS_FAILURE;
            return Constants.ResultCode.DP_SUCCESS;
        }

        public Constants.ResultCode Calibrate()
        {
            return Constants.ResultCode.DP_SUCCESS;
        }

        public CaptureResult Capture(Constants.Formats.Fid format, Constants.CaptureProcessing processing, int timeout, int resolution)
        {
            // Capture ignores format, processing, timeout and resolution and answers at once,
            // where the SDK waits up to the timeout for a finger; with no finger set it fails
            // instead of waiting.
            byte[] finger = SimulatedReader.FingerOnReader;
            if (!open || finger == null)
            {
                return new CaptureResult { ResultCode = Constants.ResultCode.DP_DEVICE_FAILURE, Quality = Constants.CaptureQuality.DP_QUALITY_NO_FINGER };
            }
            Fid fid = new Fid { Views = new List<Fiv> { new Fiv { RawImage = (byte[])finger.Clone() } } };
            return new CaptureResult { ResultCode = Constants.ResultCode.DP_SUCCESS, Quality = Constants.CaptureQuality.DP_QUALITY_GOOD, Data = fid };
        }

        /// <summary>
        /// An empty body here, where the SDK ends a capture that is still waiting.
        /// </summary>
        public void CancelCapture()
        {
        }

        public void Dispose()
        {
            open = false;
        }
    }

    public class ReaderCollection : IEnumerable<Reader>
    {
        private readonly List<Reader> readers = new List<Reader>();

        public static ReaderCollection GetReaders()
        {
            ReaderCollection collection = new ReaderCollection();
            if (SimulatedReader.Connected)
            {
                collection.readers.Add(new Reader());
            }
            return collection;
        }

        public IEnumerator<Reader> GetEnumerator()
        {
            return readers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return readers.GetEnumerator();
        }
    }

    public static class FeatureExtraction
    {
        public static DataResult<Fmd> CreateFmdFromFid(Fid fid, Constants.Formats.Fmd format)
        {
            if (fid == null || fid.Views == null || fid.Views.Count == 0)
            {
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER };
            }
            return new DataResult<Fmd> { Data = new Fmd { Bytes = SimulatedReader.TemplateOf(fid.Views[0].RawImage) } };
        }
    }

    public static class Importer
    {
        public static DataResult<Fmd> ImportFmd(byte[] data, Constants.Formats.Fmd from, Constants.Formats.Fmd to)
        {
            if (data == null || data.Length == 0)
            {
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER };
            }
            // The bytes are copied as given, with no parsing and no conversion between the from
            // and to formats, unlike the SDK's importer.
            return new DataResult<Fmd> { Data = new Fmd { Bytes = (byte[])data.Clone() } };
        }
    }

    public static class Comparison
    {
        // Dissimilarity score: 0 for identical templates, int.MaxValue for different ones.
        private static int Score(Fmd a, Fmd b)
        {
            // Only 0 or int.MaxValue here, where the SDK gives a graded dissimilarity, so any
            // threshold between them separates identical templates from all others.
            return a.Bytes.SequenceEqual(b.Bytes) ? 0 : int.MaxValue;
        }

        public static CompareResult Compare(Fmd first, int firstView, Fmd second, int secondView)
        {
            if (first == null || second == null)
            {
                return new CompareResult { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER };
            }
            return new CompareResult { Score = Score(first, second) };
        }

        public static IdentifyResult Identify(Fmd probe, int probeView, IEnumerable<Fmd> candidates, int threshold, int candidateCount)
        {
            if (probe == null || candidates == null || candidates.Any(c => c == null))
            {
                return new IdentifyResult { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER };
            }
            int[][] indexes = candidates.Select((fmd, index) => new { fmd, index })
                .Where(c => Score(probe, c.fmd) < threshold)
                .Take(candidateCount)
                .Select(c => new[] { c.index, 0 })
                .ToArray();
            return new IdentifyResult { Indexes = indexes };
        }
    }

    public static class Enrollment
    {
        // The enrolment template is the one all captures agree on; captures of different fingers
        // are an invalid set.
        public static DataResult<Fmd> CreateEnrollmentFmd(Constants.Formats.Fmd format, IEnumerable<Fmd> fmds)
        {
            List<Fmd> list = fmds == null ? new List<Fmd>() : fmds.ToList();
            if (list.Count == 0 || list.Any(f => f == null || !f.Bytes.SequenceEqual(list[0].Bytes)))
            {
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_ENROLLMENT_INVALID_SET };
            }
            return new DataResult<Fmd> { Data = new Fmd { Bytes = (byte[])list[0].Bytes.Clone() } };
        }
    }
}
