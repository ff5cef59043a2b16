/*
 * Exercises each fingerprint back end through IReaderDAO: capture, enrolment, identification and
 * verification. Devices are simulated, and the finger image for each capture is set through a
 * static field. Prints are built from a seed, so equal seeds act as the same finger and different
 * seeds as different fingers. The empty back end must return nothing from every call. The online
 * back end must verify only the Rut its plugin lists, and nothing once the plugin stops.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutentiaPluginStandIn;
using ContainerFacade;
using DTO;
using IDAO.Biometric;
using Xunit;

namespace Tests
{
    public class ReaderTests
    {
        private static byte[] Finger(int size, byte seed)
        {
            // Byte i is i times seed, wrapping past 255, so images with the same seed and size are
            // identical while the seeds used here give different images.
            return Enumerable.Range(0, size).Select(i => (byte)(i * seed)).ToArray();
        }

        private static FingerPrint CaptureUareU(IReaderDAO reader, string serial, byte seed)
        {
            // The image must be exactly the reader's width times height in bytes.
            DPUruNet.SimulatedReader.FingerOnReader = Finger(reader.getFingerprintWidth() * reader.getFingerprintHeight(), seed);
            return reader.Capture(serial);
        }

        [Fact]
        public void UareUCapturesEnrolsIdentifiesAndVerifies()
        {
            // Init sets up the container, which supplies the back end under test as IReaderDAO.
            DependencyFactory.Init();
            IReaderDAO reader = DependencyFactory.Resolve<IReaderDAO>();
            string serial = reader.GetReadersList().Single().SerialNumber;
            Assert.Equal(DPUruNet.SimulatedReader.SerialNumber, serial);

            FingerPrint first = CaptureUareU(reader, serial, 3);
            // The image is 357 by 392 bytes, and the print records its width of 357.
            Assert.Equal(357 * 392, first.ImageView.Length);
            Assert.Equal(357, first.width);
            // Two captures of one finger enrol, and so does a single capture; two captures of
            // different fingers give null.
            FingerPrint enrolledA = reader.Enrollment(new List<FingerPrint> { first, CaptureUareU(reader, serial, 3) });
            FingerPrint enrolledB = reader.Enrollment(new List<FingerPrint> { CaptureUareU(reader, serial, 5) });
            Assert.Null(reader.Enrollment(new List<FingerPrint> { first, CaptureUareU(reader, serial, 7) }));

            FingerPrint probe = CaptureUareU(reader, serial, 3);
            // Identify returns the stored print object itself, and only the one of the two that
            // matches.
            Assert.Same(enrolledA, reader.Identify(probe, new List<FingerPrint> { enrolledB, enrolledA }).Single());
            Assert.Empty(reader.Identify(CaptureUareU(reader, serial, 9), new List<FingerPrint> { enrolledB, enrolledA }));
            Assert.True(reader.Verify(probe, enrolledA));
            Assert.False(reader.Verify(probe, enrolledB));

            // With no finger on the reader, capture returns null, as it does for a serial that is
            // not attached.
            DPUruNet.SimulatedReader.FingerOnReader = null;
            Assert.Null(reader.Capture(serial));
            Assert.Null(reader.Capture("another reader"));
        }

        [Fact]
        public void Zk4500CapturesEnrolsIdentifiesAndVerifies()
        {
            IReaderDAO reader = new DAO.Biometric.ZK4500.ReaderDAO();
            string serial = reader.GetReadersList().Single().SerialNumber;
            FingerPrint capture(byte seed, string on = null)
            {
                // This back end works on 288 by 371 images.
                libzkfpcsharp.SimulatedZkReader.FingerOnReader = Finger(288 * 371, seed);
                // A capture that never ends fails here instead of hanging the run.
                Task<FingerPrint> captured = Task.Run(() => reader.Capture(on ?? serial));
                Assert.True(captured.Wait(10000), "the capture did not end");
                return captured.Result;
            }

            FingerPrint first = capture(3);
            Assert.Equal(288 * 371, first.ImageView.Length);
            // Enrolment here needs four captures of one finger; three captures, or four with one
            // from a different finger, give null.
            FingerPrint enrolledA = reader.Enrollment(new List<FingerPrint> { first, capture(3), capture(3), capture(3) });
            FingerPrint enrolledB = reader.Enrollment(new List<FingerPrint> { capture(5), capture(5), capture(5), capture(5) });
            Assert.NotNull(enrolledA);
            Assert.Null(reader.Enrollment(new List<FingerPrint> { capture(3), capture(3), capture(3) }));
            Assert.Null(reader.Enrollment(new List<FingerPrint> { capture(3), capture(5), capture(3), capture(3) }));

            Assert.Same(enrolledA, reader.Identify(capture(3), new List<FingerPrint> { enrolledB, enrolledA }).Single());
            Assert.Empty(reader.Identify(capture(9), new List<FingerPrint> { enrolledB, enrolledA }));
            // The first capture verifies against the template it helped build, and fails against
            // the other finger's.
            Assert.True(reader.Verify(first, enrolledA));
            Assert.False(reader.Verify(first, enrolledB));
            Assert.Null(reader.Capture("another reader"));

            // With two readers, a capture on the second leaves the first free.
            string[] attached = libzkfpcsharp.SimulatedZkReader.SerialNumbers;
            // The serial list is static, so it is saved and restored in finally; the capture runs
            // on the last listed reader, and both readers must still be listed afterwards.
            libzkfpcsharp.SimulatedZkReader.SerialNumbers = new[] { "ZK-A", "ZK-B" };
            try
            {
                Assert.NotNull(capture(3, reader.GetReadersList().Last().SerialNumber));
                Assert.Equal(2, reader.GetReadersList().Count);
            }
            finally
            {
                libzkfpcsharp.SimulatedZkReader.SerialNumbers = attached;
            }
        }

        [Fact]
        public void EmptyReaderHasNothing()
        {
            IReaderDAO reader = new DAO.Biometric.EmptyReader.ReaderDAO();
            Assert.Empty(reader.GetReadersList());
            Assert.Null(reader.Capture("any"));
            Assert.Null(reader.Enrollment(new List<FingerPrint>()));
            Assert.Empty(reader.Identify(new FingerPrint(), new List<FingerPrint> { new FingerPrint() }));
            Assert.False(reader.Verify(new FingerPrint(), new FingerPrint()));
            Assert.False(reader.VerifyOnline("12345678-5"));
            // Width times height is 1, so a buffer sized from it holds one byte.
            Assert.Equal(1, reader.getFingerprintWidth() * reader.getFingerprintHeight());
        }

        [Fact]
        public void AutentiaVerifiesOnlineOnlyListedRuts()
        {
            // The plugin verifies only this Rut; the back end is then asked about the same number
            // written without dots, and about a second Rut that must fail.
            AutentiaPlugin plugin = new AutentiaPlugin(new[] { "12.345.678-5" });
            // The plugin listens at the URL taken from the app settings.
            plugin.Start(System.Configuration.ConfigurationManager.AppSettings["autentia.url"]);
            IReaderDAO reader = new DAO.Biometric.Autentia.ReaderDAO();
            try
            {
                Assert.True(reader.VerifyOnline("12345678-5"));
                Assert.False(reader.VerifyOnline("9876543-K"));
            }
            finally
            {
                plugin.Stop();
            }
            // Unreachable, the plugin verifies nobody; two prints are never a match here.
            Assert.False(reader.VerifyOnline("12345678-5"));
            // Two prints with different minutiae bytes must not verify against each other on this
            // back end.
            Assert.False(reader.Verify(new FingerPrint { MinutiaeData = new byte[] { 1 } }, new FingerPrint { MinutiaeData = new byte[] { 2 } }));
        }
    }
}
