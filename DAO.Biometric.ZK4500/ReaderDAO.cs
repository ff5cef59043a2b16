using DTO;
using IDAO.Biometric;
using libzkfpcsharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace DAO.Biometric.ZK4500
{
    public class ReaderDAO : IReaderDAO
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(ReaderDAO));
        private static int state = -1;

        public ReaderDAO() {
            init();
        }

        //Este método inicia el lector
        private bool init()
        {
            // On failure the SDK is terminated right away and state keeps its earlier value, so
            // callers retry init.
            if (zkfp2.Init() != zkfp.ZKFP_ERR_OK)
            {
                zkfp2.Terminate();
                return false;
            }
            state = 1;
            return true;
        }

        //Este método obtiene los huelleros disponibles
        public ICollection<Device> GetReadersList() {
            ICollection<Device> deviceList = new List<Device>();

            // Init is retried up to three times. state is static, so a successful init in one
            // instance is shared by all.
            for (int i = 0; i < 3; i++)
            {
                if (state == 1 || init()) break;
            }

            if (state == 1) {
                int readersCount = zkfp2.GetDeviceCount();
                if (readersCount > 0)
                {
                    for (int i = 0; i < readersCount; i++)
                    {
                        Device device = new Device();
                        device.SerialNumber = getSnReader(i);
                        if (device.SerialNumber != null) deviceList.Add(device);
                    }
                }
                else
                {
                    zkfp2.Terminate();
                    state = 0;
                }
            }
            return deviceList;
        }

        public FingerPrint Enrollment(string readerId, int attempts)
        {
           return null;
        }

        public bool Verify(FingerPrint firstFinger, FingerPrint secondFinger)
        {
           return Identify(firstFinger, new List<FingerPrint> { secondFinger }).Count > 0;
        }

        public ICollection<FingerPrint> Identify(FingerPrint finger, ICollection<FingerPrint> fingerList)
        {
            ICollection<FingerPrint> IDList = new List<FingerPrint>();

            IntPtr DBCache = IntPtr.Zero;
            for (int i = 0; i < 3; i++)
            {
                DBCache = zkfp2.DBInit();
                if (DBCache != IntPtr.Zero && zkfp2.DBClear(DBCache) == zkfp.ZKFP_ERR_OK) break;
            }

            int FID = 0, Score = 0, address = 1;
            // FP2 is a copy of the probe's minutiae, so the caller's array is never passed to
            // DBIdentify.
            byte[] FP2 = new byte[finger.MinutiaeData.Length];
            System.Array.Copy(finger.MinutiaeData, FP2, FP2.Length);
            List<FingerPrint> FingerprintList = fingerList.ToList();
            foreach (FingerPrint f in FingerprintList)
            {
                // Addresses start at 1 and follow list order, so a cache id maps back to index
                // id-1. With three stored prints at ids 1, 2 and 3, FID 2 returns
                // FingerprintList[1].
                zkfp2.DBAdd(DBCache, address, f.MinutiaeData);
                address++;
            }
            // FID stays 0 when nothing matches, so both branches below are skipped and the list
            // comes back empty.
            zkfp2.DBIdentify(DBCache, FP2, ref FID, ref Score);
            //Solo si la puntuación es mayor queu 75, ya que aunque el Id sea positivo la huella es poco fiable
            if (Score > 75 && FID > 0)
            {
                IDList.Add(FingerprintList[FID-1]);

            }

            //Sino se informa de dicha anomalia en el fichero de trazas (se devolverá una lista vacía)
            else if (FID > 0) {
                Log.Info("Huella poco fiable:" + Score.ToString());
            }

            //Se libera la cache de huellas
            zkfp2.DBFree(DBCache);
            return IDList;
        }

        public FingerPrint Enrollment(ICollection<FingerPrint> fingerList)
        {
            FingerPrint previousFinger = null;

            IntPtr DBCache = IntPtr.Zero;

            for (int i = 0; i < 3; i++)
            {
                DBCache = zkfp2.DBInit();
                if (DBCache != IntPtr.Zero && zkfp2.DBClear(DBCache) == zkfp.ZKFP_ERR_OK) break;
            }

            // At least four prints are needed. The first three are merged into the template and
            // the fourth is used to check it.
            if (fingerList != null && fingerList.Count > 3 && DBCache!= IntPtr.Zero)
            {
                List<FingerPrint> fprintList = fingerList.ToList();

                int RegTmpLen = 0;
                // The merged template is written into this 2048-byte buffer. Only the first
                // RegTmpLen bytes are copied out.
                byte[] RegTemp = new byte[2048];

                if (zkfp2.DBMerge(DBCache, fprintList[0].MinutiaeData, fprintList[1].MinutiaeData, fprintList[2].MinutiaeData, RegTemp, ref RegTmpLen) == zkfp.ZKFP_ERR_OK)
                { 
                    if(zkfp2.DBAdd(DBCache, 1, RegTemp) == zkfp.ZKFP_ERR_OK) {
                        previousFinger = new FingerPrint();
                        previousFinger.MinutiaeData = new byte[RegTmpLen];
                        // The image and its size are taken from the first scan, not from the
                        // merged template.
                        previousFinger.ImageView = fprintList[0].ImageView;

                        System.Array.Copy(RegTemp, previousFinger.MinutiaeData, RegTmpLen);
                        previousFinger.width = fprintList[0].width;
                        previousFinger.height = fprintList[0].height;

                        //La nueva huella se comprueba contra las 3 anteriores.
                        ICollection<FingerPrint> identifications = Identify(fprintList[3], new List<FingerPrint>{previousFinger});
                        zkfp2.DBFree(DBCache);

                        //Se comprueba si la identificacion contra el enrrolado es no nulo (debe coincidir)
                        if (identifications != null && identifications.Count > 0)
                        {
                            return previousFinger;
                        }
   
                        //Si en laidentificación es null el proceso se aborta ya que la huella que ha generado la plantilla no es fiable.
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            // Reached when the prints are too few or the merge or the add failed, so the result
            // is null.
            zkfp2.DBFree(DBCache);
            return previousFinger;
        }

        //Este método toma un solo escaneo y lo devuelve
        public FingerPrint Capture(string readerId)
        {
            FingerPrint capturedFinger = null;
            IntPtr foundReader = IntPtr.Zero;

            try { 
                for (int i = 0; i < 3; i++)
                {
                    if (state == 1 || init()) break;
                }

                if (state == 1) {
                    foundReader = getReader(readerId);
                    if (foundReader == IntPtr.Zero){
                        return null;
                    }            
                    byte[] paramValue = new byte[4];
                    int size = 4;
                    int fpWidth = 0, fpHeight = 0;

                    zkfp2.GetParameters(foundReader, 1, paramValue, ref size);
                    zkfp2.ByteArray2Int(paramValue, ref fpWidth);

                    // size is an in/out argument and may have been changed by the previous call,
                    // so it is set back to the 4-byte buffer length.
                    size = 4;
                    zkfp2.GetParameters(foundReader, 2, paramValue, ref size);
                    zkfp2.ByteArray2Int(paramValue, ref fpHeight);
                    
                    capturedFinger = new FingerPrint();

                    byte[] imgView = new byte[fpWidth * fpHeight];
                    byte[] imgFingerprint = new byte[2048];
                    // size goes in as the template buffer's capacity.
                    size = imgFingerprint.Length;

                    //Captura de huella dactilar digital
                    while (zkfp2.AcquireFingerprint(foundReader, imgView, imgFingerprint, ref size) != zkfp.ZKFP_ERR_OK)
                    {
                        Thread.Sleep(100);
                    }

                    //Liberación de la captura.
                    beep(foundReader);
                    // size now holds the template length written by AcquireFingerprint.
                    capturedFinger.MinutiaeData = new byte[size];

                    //Se pasan los datos a la clase serializable.
                    Array.Copy(imgFingerprint, capturedFinger.MinutiaeData, size);
                    capturedFinger.ImageView = imgView;
                    capturedFinger.height = fpHeight;
                    capturedFinger.width = fpWidth;
                    return capturedFinger;
                }
            } catch (Exception e) {
                Log.Error(e);
                return null;
            } finally {
                if (foundReader != IntPtr.Zero) zkfp2.CloseDevice(foundReader);
            }
            return capturedFinger;
        }

        //Método solo stand by para la interfaz.
        bool IReaderDAO.VerifyOnline(string IdentificadorUsuario)
        {
            return false;
        }

        public void Close(Device device){
           try{
           }
           catch (Exception e) { 
               Log.Error(e);
           }
        }

        public int getFingerprintWidth() {
            // These are fixed values, not read from the device as Capture does.
            return 288;
        }

        public int getFingerprintHeight()
        {
            return 371;
        }

        /**
         *Método devuelve el número de serie del huellero
         */
        private String getSnReader(int i) {

            byte[] snBytes = new byte[1024 / 2];
            int snBytesLength = -1;

            IntPtr reader = zkfp2.OpenDevice(i);
            if (reader == IntPtr.Zero) return null;

            zkfp2.GetParameters(reader, 1103, snBytes, ref snBytesLength);            
            zkfp2.CloseDevice(reader);

            // The whole 512-byte buffer is decoded, not only the bytes the device reported.
            // getReader compares strings made the same way, so both sides match.
            return System.Text.Encoding.UTF8.GetString(snBytes);      
        }

        private String getSnReader(IntPtr huellero)
        {
            byte[] snBytes = new byte[1024 / 2];
            int snBytesLength = -1;
            zkfp2.GetParameters(huellero, 1103, snBytes, ref snBytesLength);
            return System.Text.Encoding.UTF8.GetString(snBytes);
        }

        /**
         *Este método devuelve el IPtr de un huellero determinado por su número de serie.
         */
        private IntPtr getReader(String snReader)
        {
            int readersCount = zkfp2.GetDeviceCount();
            if (readersCount > 0)
            {
                for (int i = 0; i < readersCount; i++)
                {
                    IntPtr foundReader = zkfp2.OpenDevice(i);
                    // Readers that do not match are closed again. The matching handle is returned
                    // still open, and Capture closes it.
                    if (getSnReader(foundReader) == snReader)
                    {
                        return foundReader;
                    }
                    zkfp2.CloseDevice(foundReader);
                }
            }
            return IntPtr.Zero;
        }

        /**
         *Este método activa la interrupción del lector emitiendo un pitido.
         */
        private void beep(IntPtr huellero)
        {  
            byte[] paramValue = new byte[16];
            zkfp2.Int2ByteArray(1, paramValue);
            zkfp2.SetParameters(huellero, 104, paramValue, paramValue.Length);

            Thread.Sleep(200);

            zkfp2.Int2ByteArray(0, paramValue);
            zkfp2.SetParameters(huellero, 104, paramValue, paramValue.Length);
        }
    }
}
