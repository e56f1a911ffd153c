/*
 * Sends JSON requests to a REST service chosen by the static Servicio and returns either the
 * parsed response or its raw text. Every verb method follows the same path: build the URL from
 * UrlBase, the route and optional query parameters; validate or renew the shared bearer token
 * through LogicaNegocios.Tokens.Validar; set process-wide TLS values; send; read the body; then
 * check the status code. Servicio and TokenActivo are static, so all instances and all service
 * wrappers share one target and one token, and Servicio must be set before a call. Failures are
 * rethrown as plain exceptions whose message is the response body or a fixed Spanish text.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net;
using iVenta.Models;
using iVenta.Models;


namespace iVenta.WebServices
{
    internal class WsBase
    {
        public static EServicioWeb Servicio { get; set; }
        /// <summary>
        /// Rebuilt on each read from the current Servicio, with the service name taken from its
        /// enum text, so changing Servicio redirects every later request.
        /// </summary>
        public static string UrlBase
        {
            get { return "https://www.servicios-api.example/" + Servicio.ToString() + "/api/"; } //Descarga
        }

        /// <summary>
        /// Passed to Validar before each authenticated request and replaced with the token Validar
        /// returns. Being static, it is shared by every instance.
        /// </summary>
        private static Token TokenActivo { get; set; }

        /// <summary>
        /// Serves as the process-wide certificate callback and accepts a server certificate only
        /// when the TLS check found no policy errors.
        /// </summary>
        public static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        public async Task<T> Post<T>(string Ruta, object Datos) where T : new()
        {
            T Entidad = Activator.CreateInstance<T>();
            string stringJSON = "";
            try
            {
                //INICIO | ENLACE RESTFULL
                string UrlCompuesta = UrlBase + Ruta;
                // A new handler and client are created for each call, so no headers or timeout
                // carry over between requests.
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);

                // Only Post sets a timeout, 120 seconds; the other verbs keep HttpClient's
                // default.
                HttpClient.Timeout = new TimeSpan(0, 0, 120);
                // Only the two login routes skip token validation and the Authorization header.
                // Every other route needs Validar to succeed first.
                if (Ruta != "SeguridadSW/Login" && Ruta != "Login") { 
                    var ValidacionToken = await LogicaNegocios.Tokens.Validar(TokenActivo, Servicio);
                    // A failed validation throws inside the try. Because stringJSON is still
                    // empty, the catch replaces it with the generic error text unless its message
                    // looks like a connection failure.
                    if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                    // The token returned by Validar replaces the shared one before the header is
                    // built, so later calls from any instance start from it.
                    TokenActivo = ValidacionToken.Item2;
                    HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_);
                }
          
                // Datos goes through Newtonsoft's JsonConvert with default settings and is sent as
                // UTF-8 bytes labelled application/json.
                string myContent = JsonConvert.SerializeObject(Datos);
                byte[] buffer = Encoding.UTF8.GetBytes(myContent);
                var byteContent = new ByteArrayContent(buffer);
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                Uri Url = new Uri(UrlCompuesta);

                // UrlBase starts with https, so this branch runs on every call. It sets
                // process-wide ServicePointManager values, forcing TLS 1.2 and installing
                // AcceptAllCertifications.
                if (UrlCompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                HttpResponseMessage response = await HttpClient.PostAsync(Url, byteContent);
                // The body is read before EnsureSuccessStatusCode so that, on an error status, the
                // catch can use the server's text as the exception message.
                stringJSON = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL

                //INICIO | PROCESO DE RESPUESTA

                Entidad = JsonConvert.DeserializeObject<T>(stringJSON);

                //FIN | PROCESO DE RESPUESTA
            }
            catch (Exception ex)
            {
                // When the inner exception reports a name-resolution failure, the request is
                // repeated with the same arguments, including a new token check.
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    Entidad = await this.Post<T>(Ruta, Datos);
                else
                {
                    // Only Post also treats messages containing connection abort or socket,
                    // compared in lower case, as connectivity errors. Other failures,
                    // deserialization errors included, keep the body text but lose the original
                    // exception.
                    if (ex.Message.Contains("Failed to connect") || ex.Message.ToLower().Contains("software caused connection abort") || ex.Message.ToLower().Contains("socket"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
            // Holds either the deserialized body or, after a name-resolution retry, whatever that
            // repeated call produced.
            return Entidad;
        }

        public async Task<T> GetAsync<T>(string Ruta, params WsParametro[] Parametros) where T : new()
        {
            // Returned unchanged when the server answers with the no-results text, so callers then
            // get a fresh new T() rather than an exception.
            T Entidad = Activator.CreateInstance<T>();
            string stringJSON = "";
            try
            {
                //INICIO | PARAMETROS DE LA URL
                String Urlcompuesta = UrlBase + Ruta + (Parametros.Count() > 0 ? "?" : "");
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);

                // Unlike Post and Put, every GET validates the token, with no login exemption.
                var ValidacionToken = await LogicaNegocios.Tokens.Validar(TokenActivo, Servicio);
                if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                TokenActivo = ValidacionToken.Item2;

                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_); 
                foreach (var Parametro in Parametros) Urlcompuesta += "&" + Parametro.Nombre + "=" + Parametro.Valor?.ToString();
                // Each parameter is prefixed with &, and this replace removes the first one: route
                // X with a=1 and b=2 becomes X?&a=1&b=2 and then X?a=1&b=2.
                Urlcompuesta = Urlcompuesta.Replace("?&", "?");
                //FIN | PARAMETROS DE LA URL

                //INICIO | ENLACE RESTFULL
                if (Urlcompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                // Query text goes straight into the Uri, so a malformed value makes the Uri
                // constructor throw before any request is sent. The catch then reports the generic
                // text because stringJSON is still empty.
                HttpResponseMessage response = await HttpClient.GetAsync(new Uri(Urlcompuesta));
                stringJSON = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL

                //INICIO | PROCESO DE RESPUESTA
      
                Entidad = JsonConvert.DeserializeObject<T>(stringJSON);
                //FIN | PROCESO DE RESPUESTA

            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    Entidad = await this.GetAsync<T>(Ruta, Parametros);
                else
                { 
                    if (ex.Message.Contains("Failed to connect"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else if(stringJSON != "No se encontraron resultados")
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
            return Entidad;
        }
        /// <summary>
        /// Blocking form of GetAsync that waits on each task through .Result. Unlike GetAsync, it
        /// rethrows a no-results body as an error.
        /// </summary>
        public T GetSync<T>(string Ruta, params WsParametro[] Parametros) where T : new()
        {
            T Entidad = Activator.CreateInstance<T>();
            string stringJSON = "";
            try
            {
                //INICIO | PARAMETROS DE LA URL
                String Urlcompuesta = UrlBase + Ruta + (Parametros.Count() > 0 ? "?" : "");
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);
      

                var ValidacionToken = LogicaNegocios.Tokens.Validar(TokenActivo, Servicio).Result;
                if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                TokenActivo = ValidacionToken.Item2;
                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_);

                foreach (var Parametro in Parametros) Urlcompuesta += "&" + Parametro.Nombre + "=" + Parametro.Valor?.ToString();
                //FIN | PARAMETROS DE LA URL

                //INICIO | ENLACE RESTFULL
                if (Urlcompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                // Both the send and the body read block. The status is checked only after the body
                // is in hand, as in the async methods.
                HttpResponseMessage response = HttpClient.GetAsync(new Uri(Urlcompuesta)).Result;
                stringJSON = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL

                //INICIO | PROCESO DE RESPUESTA

                Entidad = JsonConvert.DeserializeObject<T>(stringJSON);
                //FIN | PROCESO DE RESPUESTA

            }
            catch (Exception ex)
            {
                // The retry recurses synchronously, blocking again on each attempt.
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    Entidad = this.GetSync<T>(Ruta, Parametros);
                else
                {
                    if (ex.Message.Contains("Failed to connect"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
            return Entidad;
        }

        /// <summary>
        /// Sends Datos as a JSON PUT body and returns the raw response text instead of a
        /// deserialized object.
        /// </summary>
        public async Task<string> Put(string Ruta, object Datos)
        {
            string stringJSON = "";
            try
            {
                //INICIO | ENLACE RESTFULL
                string UrlCompuesta = UrlBase + Ruta;
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);
                // Only SeguridadSW/Login is exempt here; unlike in Post, the bare Login route
                // still requires a valid token.
                if (Ruta != "SeguridadSW/Login")
                {
                    var ValidacionToken = await LogicaNegocios.Tokens.Validar(TokenActivo, Servicio);
                    if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                    TokenActivo = ValidacionToken.Item2;
                    HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_);
                }

                string myContent = JsonConvert.SerializeObject(Datos);
                byte[] buffer = Encoding.UTF8.GetBytes(myContent);
                var byteContent = new ByteArrayContent(buffer);
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                // Put has no query string, so the URL is UrlBase plus the route alone.
                Uri Url = new Uri(UrlCompuesta);
                if (UrlCompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                HttpResponseMessage response = await HttpClient.PutAsync(Url, byteContent);
                stringJSON = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    stringJSON = await this.Put(Ruta, Datos);
                else
                {
                    if (ex.Message.Contains("Failed to connect"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
            return stringJSON;
        }

        /// <summary>
        /// Combines a JSON body with query parameters built the same way as in GetAsync, and
        /// returns the raw response text.
        /// </summary>
        public async Task<string> PutParams(string Ruta, object datos, params WsParametro[] Parametros)
        {
            string stringJSON = "";
            try
            {
                //INICIO | PARAMETROS DE LA URL
                String Urlcompuesta = UrlBase + Ruta + (Parametros.Count() > 0 ? "?" : "");
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);
                var ValidacionToken = await LogicaNegocios.Tokens.Validar(TokenActivo, Servicio);
                if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                TokenActivo = ValidacionToken.Item2;
                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_);

                string myContent = JsonConvert.SerializeObject(datos);
                byte[] buffer = Encoding.UTF8.GetBytes(myContent);
                var byteContent = new ByteArrayContent(buffer);
                byteContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                // Example: route R with id=5 gives R?id=5 after the replace below.
                foreach (var Parametro in Parametros) Urlcompuesta += "&" + Parametro.Nombre + "=" + Parametro.Valor?.ToString();
                Urlcompuesta = Urlcompuesta.Replace("?&", "?");
                //FIN | PARAMETROS DE LA URL

                //INICIO | ENLACE RESTFULL

                Uri Url = new Uri(Urlcompuesta);
                if (Urlcompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                HttpResponseMessage response = await HttpClient.PutAsync(new Uri(Urlcompuesta), byteContent);
                stringJSON = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    stringJSON = await this.PutParams(Ruta, datos, Parametros);
                else
                {
                    if (ex.Message.Contains("Failed to connect"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
            return stringJSON;
        }

        /// <summary>
        /// Sends a DELETE with query parameters and returns the response text. A body equal to the
        /// no-results text is returned as the result instead of being thrown.
        /// </summary>
        public async Task<string> Delete(string Ruta, params WsParametro[] Parametros)
        {
            string stringJSON = "";
            try
            {
                //INICIO | PARAMETROS DE LA URL
                String Urlcompuesta = UrlBase + Ruta + (Parametros.Count() > 0 ? "?" : "");
                HttpClientHandler clientHandler = new HttpClientHandler();

                HttpClient HttpClient = new HttpClient(clientHandler);
                var ValidacionToken = await LogicaNegocios.Tokens.Validar(TokenActivo, Servicio);
                if (!ValidacionToken.Item1.Exito) throw new Exception(ValidacionToken.Item1.Mensaje + " " + ValidacionToken.Item1.Valor.ToString());
                TokenActivo = ValidacionToken.Item2;
                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenActivo.Token_);

                foreach (var Parametro in Parametros) Urlcompuesta += "&" + Parametro.Nombre + "=" + Parametro.Valor?.ToString();
                Urlcompuesta = Urlcompuesta.Replace("?&", "?");
                //FIN | PARAMETROS DE LA URL

                //INICIO | ENLACE RESTFULL
                if (Urlcompuesta.StartsWith("https"))
                {
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(AcceptAllCertifications);
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                }

                HttpResponseMessage response = await HttpClient.DeleteAsync(new Uri(Urlcompuesta));
                stringJSON = await response.Content.ReadAsStringAsync();
                response.EnsureSuccessStatusCode();
                //FIN | ENLACE RESTFULL
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null && ex.InnerException.Message == "Error: NameResolutionFailure")
                    stringJSON = await this.Delete(Ruta, Parametros);
                else
                {
                    // The no-results check compares the whole body exactly, so a body with extra
                    // whitespace or quotes still throws.
                    if (ex.Message.Contains("Failed to connect"))
                        throw new Exception("No se puede conectar, revise su conexión a internet", ex);
                    else if(stringJSON != "No se encontraron resultados")
                        throw new Exception(stringJSON != "" ? stringJSON : "Ocurrió un error al procesar la solicitud.");
                }
            }
	
            return stringJSON;
        }
    }
}
