// Stand-in for libzkfpcsharp, the ZKTeco fingerprint SDK (a device SDK no registry serves). It
// holds the members that DAO.Biometric.ZK4500 calls and simulates the readers named in
// SimulatedZkReader.SerialNumbers: the finger "on the reader" is whatever a caller puts in
// SimulatedZkReader.FingerOnReader, a capture returns that image and a template made from it, and
// templates match only when they are identical. A reader open once can't be opened again until
// it is closed, and a template longer than the capacity a caller gives is not acquired.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace libzkfpcsharp
{
    public static class SimulatedZkReader
    {
        // One serial number per attached reader.
        public static string[] SerialNumbers = { "ZK4500-SIM-0001" };
        public static int Width = 288;
        public static int Height = 371;
        // One grey byte per pixel, Width x Height.
        public static byte[] FingerOnReader;
    }

    public class zkfp
    {
        public const int ZKFP_ERR_OK = 0;
        public const int ZKFP_ERR_FAIL = -1;
        public const int ZKFP_ERR_INVALID_HANDLE = -7;
        public const int ZKFP_ERR_CAPTURE = -8;
        public const int ZKFP_ERR_MERGE = -22;
        public const int ZKFP_ERR_NOT_FOUND = -17;
    }

    public static class zkfp2
    {
        private const int PARAM_WIDTH = 1;
        private const int PARAM_HEIGHT = 2;
        private const int PARAM_SERIAL = 1103;
        private static bool initialised;
        private static int nextCache = 1;
        private static readonly HashSet<IntPtr> open = new HashSet<IntPtr>();
        private static readonly Dictionary<IntPtr, Dictionary<int, byte[]>> caches = new Dictionary<IntPtr, Dictionary<int, byte[]>>();

        public static int Init()
        {
            initialised = true;
            return zkfp.ZKFP_ERR_OK;
        }

        public static int Terminate()
        {
            initialised = false;
            return zkfp.ZKFP_ERR_OK;
        }

        public static int GetDeviceCount()
        {
            return initialised ? SimulatedZkReader.SerialNumbers.Length : 0;
        }

        public static IntPtr OpenDevice(int index)
        {
            IntPtr device = new IntPtr(index + 1);
            return initialised && index >= 0 && index < SimulatedZkReader.SerialNumbers.Length && open.Add(device) ? device : IntPtr.Zero;
        }

        public static int CloseDevice(IntPtr device)
        {
            return open.Remove(device) ? zkfp.ZKFP_ERR_OK : zkfp.ZKFP_ERR_INVALID_HANDLE;
        }

        public static int GetParameters(IntPtr device, int code, byte[] value, ref int size)
        {
            if (!open.Contains(device))
            {
                return zkfp.ZKFP_ERR_INVALID_HANDLE;
            }
            byte[] data;
            switch (code)
            {
                case PARAM_WIDTH: data = BitConverter.GetBytes(SimulatedZkReader.Width); break;
                case PARAM_HEIGHT: data = BitConverter.GetBytes(SimulatedZkReader.Height); break;
                case PARAM_SERIAL: data = Encoding.UTF8.GetBytes(SimulatedZkReader.SerialNumbers[device.ToInt32() - 1]); break;
                default: return zkfp.ZKFP_ERR_FAIL;
            }
            int length = Math.Min(data.Length, value.Length);
            Array.Copy(data, value, length);
            size = length;
            return zkfp.ZKFP_ERR_OK;
        }

        public static int SetParameters(IntPtr device, int code, byte[] value, int size)
        {
            // Unlike the SDK, whose SetParameters writes the given value to the device, this stub
            // ignores value and size and only checks that the handle is open.
            return open.Contains(device) ? zkfp.ZKFP_ERR_OK : zkfp.ZKFP_ERR_INVALID_HANDLE;
        }

        public static bool ByteArray2Int(byte[] buffer, ref int value)
        {
            if (buffer == null || buffer.Length < 4)
            {
                return false;
            }
            value = BitConverter.ToInt32(buffer, 0);
            return true;
        }

        public static bool Int2ByteArray(int value, byte[] buffer)
        {
            if (buffer == null || buffer.Length < 4)
            {
                return false;
            }
            Array.Copy(BitConverter.GetBytes(value), buffer, 4);
            return true;
        }

        public static int AcquireFingerprint(IntPtr device, byte[] image, byte[] template, ref int size)
        {
            byte[] finger = SimulatedZkReader.FingerOnReader;
            if (!open.Contains(device) || finger == null)
            {
                return zkfp.ZKFP_ERR_CAPTURE;
            }
            Array.Copy(finger, image, Math.Min(finger.Length, image.Length));
            byte[] made;
            using (SHA256 sha = SHA256.Create())
            {
                made = sha.ComputeHash(finger);
            }
            if (made.Length > size)
            {
                return zkfp.ZKFP_ERR_FAIL;
            }
            Array.Copy(made, template, made.Length);
            size = made.Length;
            return zkfp.ZKFP_ERR_OK;
        }

        public static IntPtr DBInit()
        {
            IntPtr handle = new IntPtr(nextCache++);
            caches[handle] = new Dictionary<int, byte[]>();
            return handle;
        }

        public static int DBClear(IntPtr cache)
        {
            if (!caches.ContainsKey(cache))
            {
                return zkfp.ZKFP_ERR_INVALID_HANDLE;
            }
            caches[cache].Clear();
            return zkfp.ZKFP_ERR_OK;
        }

        public static int DBFree(IntPtr cache)
        {
            return caches.Remove(cache) ? zkfp.ZKFP_ERR_OK : zkfp.ZKFP_ERR_INVALID_HANDLE;
        }

        public static int DBAdd(IntPtr cache, int fid, byte[] template)
        {
            if (!caches.ContainsKey(cache) || template == null)
            {
                return zkfp.ZKFP_ERR_INVALID_HANDLE;
            }
            caches[cache][fid] = template;
            return zkfp.ZKFP_ERR_OK;
        }

        // A template padded with zeros (as in a 2048-byte merge buffer) matches its unpadded form.
        private static bool Same(byte[] a, byte[] b)
        {
            return a.Reverse().SkipWhile(x => x == 0).SequenceEqual(b.Reverse().SkipWhile(x => x == 0));
        }

        public static int DBIdentify(IntPtr cache, byte[] template, ref int fid, ref int score)
        {
            if (!caches.ContainsKey(cache))
            {
                return zkfp.ZKFP_ERR_INVALID_HANDLE;
            }
            foreach (KeyValuePair<int, byte[]> entry in caches[cache])
            {
                if (Same(entry.Value, template))
                {
                    fid = entry.Key;
                    // The SDK reports a score that varies with how closely the templates agree;
                    // here a matching template always scores 100.
                    score = 100;
                    return zkfp.ZKFP_ERR_OK;
                }
            }
            return zkfp.ZKFP_ERR_NOT_FOUND;
        }

        // Three captures of the same finger merge into that finger's template.
        public static int DBMerge(IntPtr cache, byte[] first, byte[] second, byte[] third, byte[] merged, ref int length)
        {
            if (first == null || second == null || third == null || !Same(first, second) || !Same(first, third))
            {
                return zkfp.ZKFP_ERR_MERGE;
            }
            Array.Copy(first, merged, first.Length);
            length = first.Length;
            return zkfp.ZKFP_ERR_OK;
        }
    }
}
