// Stand-in for the identity-verification plugin that DAO.Biometric.Autentia.ReaderDAO.VerifyOnline
// posts to: a small HTTP listener on loopback. It reads the posted packet, takes the rut from its
// ParamsSet entry and answers in the shape AutentiaResponseJson reads: Erc "0" for a rut in its
// own list of verified people (the "verified" setting), another code with a description
// otherwise. It verifies nobody by default.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace AutentiaPluginStandIn
{
    public class AutentiaPlugin
    {
        private readonly HashSet<string> verified;
        private readonly HttpListener listener = new HttpListener();

        public AutentiaPlugin(IEnumerable<string> verifiedRuts)
        {
            verified = new HashSet<string>(verifiedRuts.Select(Normalize).Where(r => r != ""));
        }

        private static string Normalize(string rut)
        {
            return new string((rut ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
        }

        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        // The rut is the "valor" of the ParamsSet entry's first parameter.
        private static string RutOf(string packet)
        {
            var json = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(packet);
            foreach (Dictionary<string, object> argument in ((IEnumerable)json["paquete"]).Cast<Dictionary<string, object>>())
            {
                if ((string)argument["comando"] == "ParamsSet")
                {
                    var parameters = ((IEnumerable)argument["param"]).Cast<Dictionary<string, object>>();
                    return parameters.Select(p => p["valor"] as string).FirstOrDefault();
                }
            }
            return null;
        }

        private string Answer(string packet)
        {
            string rut = RutOf(packet);
            bool ok = rut != null && verified.Contains(Normalize(rut));
            var paramsGet = new Dictionary<string, object>
            {
                { "Erc", ok ? "0" : "1" },
                { "ErcDesc", ok ? "Verificación exitosa" : "Persona no verificada" },
                { "NroAudit", Guid.NewGuid().ToString("N") }
            };
            Console.WriteLine("VerifyOnline {0}: {1}", rut, paramsGet["ErcDesc"]);
            return new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "ParamsGet", paramsGet }, { "signature", "" } });
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] reply;
                try
                {
                    reply = Encoding.UTF8.GetBytes(Answer(body));
                    context.Response.ContentType = "application/json";
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 400;
                    reply = Encoding.UTF8.GetBytes(e.Message);
                }
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings["address"];
            string[] ruts = (ConfigurationManager.AppSettings["verified"] ?? "").Split(',');
            AutentiaPlugin plugin = new AutentiaPlugin(ruts);
            plugin.Start(address);
            Console.WriteLine("Identity-plugin stand-in listening on {0}, verifying {1} rut(s)", address, plugin.verified.Count);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
