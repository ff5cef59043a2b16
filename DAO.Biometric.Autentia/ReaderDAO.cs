/*
 * Verifies a person online by posting a hand-built JSON command package to a biometric plugin
 * service; the local capture, enrollment and comparison members return new objects or false
 * without calling any device. VerifyOnline gets its body from jsonString, which fills a
 * PaqueteDatos with argumento entries in a fixed order and serializes them. The reply is read into
 * AutentiaResponseJson, whose ParamsGet properties carry the names the request asks for.
 */
using System;
using System.Collections.Generic;
using RestSharp;

namespace DAO.Biometric.Autentia
{
    public class ReaderDAO : IDAO.Biometric.IReaderDAO
    {
        DTO.FingerPrint IDAO.Biometric.IReaderDAO.Capture(string readerId)
        {
            return new DTO.FingerPrint();
        }

        void IDAO.Biometric.IReaderDAO.Close(DTO.Device device)
        {
        }

        DTO.FingerPrint IDAO.Biometric.IReaderDAO.Enrollment(ICollection<DTO.FingerPrint> fingerList)
        {
            return new DTO.FingerPrint();
        }

        ICollection<DTO.Device> IDAO.Biometric.IReaderDAO.GetReadersList()
        {
            List<DTO.Device> lista = new List<DTO.Device>();
            DTO.Device device = new DTO.Device();
            lista.Add(device);
            return lista;
        }

        ICollection<DTO.FingerPrint> IDAO.Biometric.IReaderDAO.Identify(DTO.FingerPrint finger, ICollection<DTO.FingerPrint> fingerList)
        {
            return new List<DTO.FingerPrint>();
        }

        bool IDAO.Biometric.IReaderDAO.Verify(DTO.FingerPrint firstFinger, DTO.FingerPrint secondFinger)
        {
            // This reader compares no prints itself: people are verified online only.
            return false;
        }

        bool IDAO.Biometric.IReaderDAO.VerifyOnline(string identificadorUsuario)
        {
            var client = new RestClient();
            // Reads the endpoint from the autentia.url app setting and uses a built-in address
            // only when that setting is missing or empty.
            client.BaseUrl = new Uri(!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["autentia.url"]) ? System.Configuration.ConfigurationManager.AppSettings["autentia.url"] : "https://plugin.autentia.mb:7777/json-handler/");
            var request = new RestRequest(Method.POST);
            request.RequestFormat = DataFormat.Json;

            var json = jsonString(identificadorUsuario);

            // The JSON is added as the raw request body under the application/json content type,
            // so RestSharp does not serialize it again.
            request.AddParameter("application/json", json, ParameterType.RequestBody);

            var response = client.Execute(request);
            
            var deserializer = new RestSharp.Serialization.Json.JsonSerializer();

            // An unreachable plugin or an answer without ParamsGet verifies nobody.
            if (response.IsSuccessful && deserializer.Deserialize<AutentiaResponseJson>(response)?.ParamsGet?.Erc == "0")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the package in the order the plugin runs it: declare parameter names, set the
        /// user identifier, run the transaction, then read back six results.
        /// </summary>
        private static string jsonString(string identificadorUsuario)
        {
            PaqueteDatos datosAVerificar = new PaqueteDatos();

            argumento arg1 = new argumento();
            arg1.comando = "ParamsInit";
            // Names are numbered from 1 in list order, so pRut is 1, Erc is 2 and oFchNac is 7.
            // The ParamsSet idx and the ParamsGet numbers below refer to these positions.
            arg1.param = "pRut,Erc,NroAudit,ErcDesc,oNombres,oSexo,oFchNac";
            datosAVerificar.Add(arg1);

            argumento arg2 = new argumento();
            arg2.comando = "ParamsSet";
            // Only the '[' in this text matters, because formatParam replaces the whole value with
            // an array whose valor is arg2.rut. The identifier passed in is therefore what gets
            // sent.
            arg2.param = "[{ 'idx':1, 'valor':'11111111-1' }]";
            arg2.rut = identificadorUsuario;
            datosAVerificar.Add(arg2);

            argumento arg3 = new argumento();
            arg3.comando = "Transaccion";
            arg3.param = "../JALRAVEL/verifasistencia";
            datosAVerificar.Add(arg3);

            argumento arg4 = new argumento();
            arg4.comando = "ParamsGet";
            arg4.param = "2";
            // Each paramName matches a property of ParamsGet, which is how the reply's values land
            // on the deserialized object.
            arg4.paramName = "Erc";
            datosAVerificar.Add(arg4);

            argumento arg5 = new argumento();
            arg5.comando = "ParamsGet";
            arg5.param = "3";
            arg5.paramName = "NroAudit";
            datosAVerificar.Add(arg5);

            argumento arg6 = new argumento();
            arg6.comando = "ParamsGet";
            arg6.param = "4";
            arg6.paramName = "ErcDesc";
            datosAVerificar.Add(arg6);

            argumento arg7 = new argumento();
            arg7.comando = "ParamsGet";
            arg7.param = "5";
            arg7.paramName = "oNombres";
            datosAVerificar.Add(arg7);

            argumento arg8 = new argumento();
            arg8.comando = "ParamsGet";
            arg8.param = "6";
            arg8.paramName = "oSexo";
            datosAVerificar.Add(arg8);

            argumento arg9 = new argumento();
            arg9.comando = "ParamsGet";
            arg9.param = "7";
            arg9.paramName = "oFchNac";
            datosAVerificar.Add(arg9);

            return datosAVerificar.toJsonString();
        }

        /// <summary>
        /// One command of the package. paramName is set only on read-back commands, and rut only on
        /// the ParamsSet command.
        /// </summary>
        public class argumento
        {
            public string comando { get; set; }
            public string param { get; set; }
            public string paramName { get; set; }
            public string rut { get; set; }
            
            public string ToJsonString()
            {
                string json;

                // paramName is written only when set, so commands without it produce just comando
                // and param.
                if (paramName != null)
                {
                    json = string.Format("{{ \"comando\":\"{0}\",\"param\":{1},\"paramName\":\"{2}\" }}", comando, formatParam(), paramName);
                }
                else
                {
                    json = string.Format("{{ \"comando\":\"{0}\",\"param\":{1} }}", comando, formatParam());
                }

                return json;
            }

            /// <summary>
            /// Chooses how param is written. An integer such as "2" goes out unquoted as 2, and
            /// text containing '[' becomes a one-element array built from rut. Anything else, such
            /// as the ParamsInit name list, is wrapped in quotes as it stands.
            /// </summary>
            public string formatParam()
            {

                int num;
                if (int.TryParse(param, out num))
                {
                    return num.ToString();
                }
                else
                {
                    if (param.Contains("["))
                    {
                        return string.Format("[{{\"idx\":1,\"valor\":\"{0}\"}}]", escapeJson(rut));
                    }
                    return string.Format("\"{0}\"", param);
                }
            }

            /// <summary>
            /// Escapes backslashes before quotes, so the backslash added before a quote is not
            /// doubled again. A null value passes through unchanged.
            /// </summary>
            private static string escapeJson(string value)
            {
                if (value == null)
                {
                    return null;
                }
                return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
            }
        }

        public class PaqueteDatos
        {
            private List<argumento> paquete { get; set; }

            public PaqueteDatos()
            {
                paquete = new List<argumento>();
            }

            public void Add(argumento arg)
            {
                paquete.Add(arg);
            }

            /// <summary>
            /// Joins each command's JSON with commas into the paquete array, then appends
            /// hookAutentia and a token. An empty package yields an empty array.
            /// </summary>
            public string toJsonString()
            {
                string json = "{\"paquete\":[";
                bool isFirst = true;

                foreach (argumento arg in paquete)
                {
                    if (!isFirst)
                    {
                        json += ",";
                    }
                    json += arg.ToJsonString();

                    isFirst = false;
                }

                json += "],\"hookAutentia\":true,";

                // A new GUID is drawn on every call, so the same package serializes with a
                // different token each time.
                json = json + "\"token\":\"" + Guid.NewGuid().ToString() + "\"";

                json += "}";

                return json;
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
    }
}
