/*
 * Downloads a file's bytes in one unauthenticated request with a 15-second timeout, returning null
 * instead of throwing.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace iVenta.WebServices
{
    public class WsHelpers
    {
        public static async Task<byte[]> DescargarArchivoAsync(string Url)
        {
            int TimeOut = 15;
            HttpClientHandler clientHandler = new HttpClientHandler();
            HttpClient HttpClient = new HttpClient(clientHandler)
            {
                Timeout = TimeSpan.FromSeconds(TimeOut)
            };

            try
            {
                // ResponseHeadersRead lets the status be checked as soon as headers arrive. Only a
                // 200 answer reads the body; any other status gives null.
                using (HttpResponseMessage HttpResponse = await HttpClient.GetAsync(Url, HttpCompletionOption.ResponseHeadersRead))
                {
                    if (HttpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        return await HttpResponse.Content.ReadAsByteArrayAsync();
                    }
                    else
                        return null;
                }
            }
            catch (Exception ex)
            {

                // Timeouts and network errors also end in null, so callers cannot tell them apart
                // from a non-200 answer.
                string error = ex.Message;
                return null;
            }
        }
    }
}
