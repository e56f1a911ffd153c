/*
 * Static entry point for the licensing service. Each method first points the shared WsBase at
 * LicenciamientoWS, then forwards its arguments unchanged to one WsBase instance created on first
 * use.
 */
using System.Threading.Tasks;
using iVenta.Models;

namespace iVenta.WebServices{
    public static class wsLicenciamiento
    {
        private static WsBase Base;
        /// <summary>
        /// Must run before every call because Servicio is static and another caller may have
        /// switched it. The WsBase instance itself is created once and reused.
        /// </summary>
        public static void VerificarInstancia()
        {
            Base = Base ?? new WsBase();
            WsBase.Servicio = EServicioWeb.LicenciamientoWS;
        }
        public static async Task<T> GetAsync<T>(string Ruta, params WsParametro[] Parametros) where T : new()
        {
            VerificarInstancia();
            // The await adds no handling, so errors from WsBase pass through as thrown.
            return await Base.GetAsync<T>(Ruta, Parametros);
        }

        public static T GetSync<T>(string Ruta, params WsParametro[] Parametros) where T : new()
        {
            VerificarInstancia();
            return Base.GetSync<T>(Ruta, Parametros);
        }

        public static async Task<T> Post<T>(string Ruta, object Datos) where T : new()
        {
            VerificarInstancia();
            return await Base.Post<T>(Ruta, Datos);
        }

        public static async Task<string> Put(string Ruta, object Datos)
        {
            VerificarInstancia();
            return await Base.Put(Ruta, Datos);
        }

        public static async Task<string> PutParams(string Ruta, object datos, params WsParametro[] Parametros)
        {
            VerificarInstancia();
            return await Base.PutParams(Ruta, datos, Parametros);
        }

        public static async Task<string> Delete(string Ruta, params WsParametro[] Parametros)
        {
            VerificarInstancia();
            return await Base.Delete(Ruta, Parametros);
        }
    }
}
