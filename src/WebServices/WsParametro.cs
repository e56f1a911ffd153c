/*
 * Holds one query-string name and value for the web service calls.
 */
using System;

namespace iVenta.WebServices
{
    public class WsParametro
    {
        public string Nombre { get; set; }
        public object Valor { get; set; }
        public WsParametro(string nombre, Object valor)
        {
            Nombre = nombre;
            // DateTime values become text here, with milliseconds and no offset, so the URL
            // builders only call ToString.
            if (valor is DateTime)
            {
                valor = ((DateTime)valor).ToString("yyyy-MM-ddTHH:mm:ss.fff");
            }

            Valor = valor;
        }
    }
}
