/*
 * Handles licensing against a remote licensing web service and keeps the resulting keys in the
 * Windows registry. A machine identifier built from a disk serial number and the current user's
 * SID accompanies license requests and names the registry subkey, so keys saved under one machine
 * or account are not found under another. ValidaLicencia drives the usual check: read stored keys,
 * have the service confirm them, refresh the expiry date, and blank the stored keys when the
 * service rejects them. RegistrarLicencia and SolicitarLicencia obtain keys, and Login fetches a
 * service token.
 */
using iVenta.Models;
using System.IdentityModel.Tokens.Jwt;
using System.Management;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using iVenta.WebServices;
using Microsoft.Win32;

namespace iVenta.LogicaNegocios;

public static class Licenciamiento
{
    /// <summary>
    /// Credentials Login posts to the login endpoint; every new instance carries the fixed values
    /// set in its constructor.
    /// </summary>
    internal class UsuarioLicenciamiento
    {
        public string nickname { get; set; }
        public string correo { get; set; }
        public string password { get; set; }
        public UsuarioLicenciamiento()
        {
            nickname = "UsuarioServicio";
            correo = "usuario@licencias.example";
            password = "<PASSWORD>";
        }
    }

    /// <summary>
    /// Response shape for endpoints that issue a license key; an empty llave is how callers detect
    /// that none was issued.
    /// </summary>
    internal class RLlave
    {
        public string llave { get; set; }

        public RLlave()
        {
            llave = string.Empty;
        }
    }

    /// <summary>
    /// Response shape for the expiry endpoint; the date stays text and is stored in the registry
    /// without parsing.
    /// </summary>
    internal class RFechaVencimiento
    {
        public string FechaVencimiento { get; set; }

        public RFechaVencimiento()
        {
            FechaVencimiento = string.Empty;
        }
    }

    /// <summary>
    /// Request body for RegistrarLicencia; every field starts as an empty string, so unset values
    /// are empty rather than null.
    /// </summary>
    internal class LicenciaParametrosAgregar
    {
        public string Licencia1 { get; set; }
        public string Licencia2 { get; set; }
        public string Identificador { get; set; }
        public string RazonSocial { get; set; }
        public string CorreoElectronico { get; set; }
        public string Contacto { get; set; }
        public string Telefono { get; set; }
        public LicenciaParametrosAgregar()
        {
            Licencia1 = "";
            Licencia2 = "";
            Identificador = "";
            RazonSocial = "";
            CorreoElectronico = "";
            Contacto = "";
            Telefono = "";
        }
    }


    #region Autenticacion
    /// <summary>
    /// Success means the returned token text is non-empty. The token is returned even on failure:
    /// the service's own token when its text is empty, or the fresh empty Token when the call
    /// throws. On exception, Mensaje holds the message and Valor the full exception text.
    /// </summary>
    public static async Task<(Respuesta, Token)> Login()
    {
        var Respuesta = new Respuesta();
        var Credenciales = new UsuarioLicenciamiento();
        var TokenNuevo = new Token();
        try
        {
            TokenNuevo = await wsLicenciamiento.Post<Token>("SeguridadSW/Login", Credenciales);

            if (TokenNuevo.Token_ != "")
            {
                // Parsing the text as a JWT throws for malformed input, which lands in the catch
                // and turns the result into a failure even though a token arrived.
                var jwtSecurityTokenHandler = new JwtSecurityToken(TokenNuevo.Token_);
                var claims = jwtSecurityTokenHandler.Claims;

                Respuesta.Exito = true;
            }
            else
            {
                Respuesta.Exito = false;
                Respuesta.Mensaje = "Ocurrió un error al procesar la solicitud.";
            }
        }
        catch (Exception ex)
        {
            Respuesta.Exito = false;
            Respuesta.Mensaje = ex.Message;
            Respuesta.Valor = ex.ToString();
        }
        return (Respuesta, TokenNuevo);
    }
    #endregion

    #region Licencia on premise
    /// <summary>
    /// Valida una licencia de iVenta con base a dos llaves de licencia
    /// y un identificador de 128 bits. Devuelve la llave de licencia
    /// para ser almacenada localmente
    /// </summary>
    public static async Task<Respuesta> ValidarLicencia(DatosLicenciamiento Datos)
    {
        // Respuesta starts with Exito false and Valor false, so an empty key from the service
        // yields a failure with an empty message rather than error text.
        var Respuesta = new Respuesta();

        try
        {
            // Datos.Identificador must be filled before the call; ObtenerLlaves leaves it empty,
            // so ValidaLicencia sets it first.
            var llave = await wsLicenciamiento.GetAsync<RLlave>("LicenciaSW/ValidarLicencia",
                new WsParametro("licencia1", Datos.Licencia1),
                new WsParametro("licencia2", Datos.Licencia2),
                new WsParametro("identificador", Datos.Identificador));

            if (!string.IsNullOrEmpty(llave.llave))
            {
                Respuesta.Exito = true;
                Respuesta.Valor = llave.llave;
            }
        }
        catch (Exception ex)
        {
            Respuesta.Exito = false;
            Respuesta.Mensaje = ex.Message;
        }

        return Respuesta;
    }

    /// <summary>
    /// Devueleve la fecha de vigencia habilitada para la licencia en 
    /// base a dos llaves de licencia y un identificador de 128 bits
    /// </summary>
    public static async Task<Respuesta> ObtenerFechaVencimiento(DatosLicenciamiento Datos)
    {
        // Mirrors ValidarLicencia: a non-empty date sets Exito and is returned in Valor as
        // received, and an empty one leaves Exito false with no message.
        var Respuesta = new Respuesta();

        try
        {
            var Fecha = await wsLicenciamiento.GetAsync<RFechaVencimiento>("LicenciaSW/ObtenerFechaVencimiento",
                 new WsParametro("licencia1", Datos.Licencia1),
                 new WsParametro("licencia2", Datos.Licencia2),
                 new WsParametro("identificador", Datos.Identificador));

            if (!string.IsNullOrEmpty(Fecha.FechaVencimiento))
            {
                Respuesta.Exito = true;
                Respuesta.Valor = Fecha.FechaVencimiento;
            }
        }
        catch (Exception ex)
        {
            Respuesta.Exito = false;
            Respuesta.Mensaje = ex.Message;
        }

        return Respuesta;
    }

    /// <summary>
    /// Genera un hash de 128 bits como identificador único para el equipo en donde
    /// se ejecuta la aplicacion.
    /// </summary>
    public static string ObtenerIdentificador()
    {
        string Hash = "";
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        // With no user SID, sid?.Value adds nothing, so only the disk serial followed by "-" is
        // hashed.
        SecurityIdentifier sid = identity?.User;

        string serialNumber = "";
        // Each drive overwrites serialNumber, so only the last drive WMI returns counts. A null
        // serial adds nothing to the concatenation below.
        var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
        foreach (ManagementObject drive in searcher.Get())
        {
            serialNumber = drive["SerialNumber"]?.ToString();
        }

        using (MD5 md5 = MD5.Create())
        {
            // MD5 over the UTF-8 text gives 16 bytes, and each becomes two lowercase hex digits
            // (0x0A becomes "0a"), so the identifier is always 32 characters.
            byte[] inputBytes = Encoding.UTF8.GetBytes(serialNumber + "-" + sid?.Value);
            byte[] hashBytes = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                sb.Append(hashBytes[i].ToString("x2"));
            }

            Hash = sb.ToString();
        }
        return Hash;
    }

    /// <summary>
    /// Valida la licencia de iVenta para determinar si el periodo de vigencia no esta vencido
    /// el identificador y las llaves determinaran la vigencia
    /// </summary>
    public static async Task<Respuesta> ValidaLicencia()
    {
        var respuesta = new Respuesta();
        // Computed here and copied into Llaves because ObtenerLlaves does not fill Identificador
        // and ValidarLicencia sends it.
        string Identificador = ObtenerIdentificador();
        DatosLicenciamiento Llaves = await ObtenerLlaves();
        bool EliminarLlaves = false;

        // A registry read failure or an empty stored key returns a failure with an empty message
        // and leaves the registry unchanged, since EliminarLlaves stays false.
        if (Llaves.Respuesta.Exito && !string.IsNullOrEmpty(Llaves.LlaveLicencia))
        {
            //Valida que la licencia sea correcta                
            Llaves.Identificador = Identificador;
            var valida = await ValidarLicencia(Llaves);

            if (valida.Exito)
            {
                //Valida que la llave en registro sea igual a la obtenida desde el portal
                if (valida.Valor.ToString() == Llaves.LlaveLicencia)
                {
                    // Set before the expiry lookup, so a failed lookup still reports a valid
                    // license and only skips the registry rewrite.
                    respuesta.Exito = true;

                    var FechaVencimiento = await ObtenerFechaVencimiento(Llaves);

                    if (FechaVencimiento.Exito)
                    {
                        Llaves.FechaVencimiento = FechaVencimiento.Valor.ToString();
                        // Rewrites every stored value with the new date; the result is not
                        // checked, so a write failure does not change the answer.
                        await ActualizarLlaves(Llaves);
                    }
                }
                else
                {
                    respuesta.Exito = false;
                    respuesta.Mensaje = "La llave de licencia almacenada no coincide con la registrada en el portal";
                    EliminarLlaves = true;
                }
            }
            else
            {
                respuesta.Exito = false;
                // Removes an "Error:" prefix from the service message, e.g. "Error: vencida"
                // becomes " vencida", with the leading space kept.
                respuesta.Mensaje = valida.Mensaje.Replace("Error:", "");
                EliminarLlaves = true;
            }
        }
        else
        {
            respuesta.Exito = false;
            respuesta.Mensaje = "";
        }

        // Blanking writes empty strings instead of deleting values, so the next ObtenerLlaves
        // reads an empty LlaveLicencia and ValidaLicencia fails early with an empty message.
        if (EliminarLlaves)
        {
            Llaves.LlaveLicencia = "";
            Llaves.Licencia1 = "";
            Llaves.Licencia2 = "";
            Llaves.FechaVencimiento = "";
            await ActualizarLlaves(Llaves);
        }

        return respuesta;
    }

    /// <summary>
    /// Consulta la licencia registrada para el correo y el tipo de producto proporcionados
    /// </summary>
    public static async Task<LicenciaConsulta> SolicitarLicencia(string Correo, string TipoProducto)
    {
        LicenciaConsulta respuesta  = new LicenciaConsulta();

        try
        {
            respuesta = await wsLicenciamiento.GetAsync<LicenciaConsulta>("LicenciaSW/ConsultarLicenciaPorCorreoPorTipoProducto",
                new WsParametro("correo", Correo),
                new WsParametro("tipoproducto", TipoProducto));

            // Success is judged only by a non-empty Licencia1; Licencia2 is not checked. If the
            // call throws, the initial empty instance is returned carrying the error message.
            if (!string.IsNullOrEmpty(respuesta.Licencia1))
                respuesta.Respuesta.Exito = true;
            else
            {
                respuesta.Respuesta.Exito = false;
                respuesta.Respuesta.Mensaje = "Ocurrio un error al solicitar la licencia";
            }
        }
        catch (Exception ex)
        {
            respuesta.Respuesta.Exito = false;
            respuesta.Respuesta.Mensaje = ex.Message;
        }

        return respuesta;
    }

    /// <summary>
    /// Registra una licencia de periodo de pruebas con base a los datos de cliente
    /// proporcionados. Devuelve la llave de licencia que será guardada de 
    /// forma local en el equipo donde se ejecuta iVenta
    /// </summary>
    public static async Task<Respuesta> RegistrarLicencia(string Licencia1, string Licencia2, string RazonSocial, string Correo, string Contacto, string Telefono)
    {
        var respuesta = new Respuesta();
        string Identificador = ObtenerIdentificador();
        DatosLicenciamiento Llaves = new DatosLicenciamiento();

        try
        {
            LicenciaParametrosAgregar Datos = new LicenciaParametrosAgregar
            {
                Licencia1 = Licencia1,
                Licencia2 = Licencia2,
                RazonSocial = RazonSocial,
                CorreoElectronico = Correo,
                Contacto = Contacto,
                Telefono = Telefono,
                Identificador = Identificador
            };

            // An empty key leaves Exito false with an empty Mensaje, and nothing is written to the
            // registry.
            var llave = await wsLicenciamiento.Post<RLlave>("LicenciaSW/RegistrarLicencia", Datos);

            if (!string.IsNullOrEmpty(llave.llave))
            {
                //Guarda las llaves en el registro de windows
                respuesta.Exito = true; 
                Llaves.Licencia1 = Licencia1;
                Llaves.Licencia2 = Licencia2;
                Llaves.LlaveLicencia = llave.llave;
                Llaves.Identificador = Identificador;
                // The keys are stored even when the expiry lookup fails, leaving FechaVencimiento
                // empty. The write result is not checked, so Exito stays true either way.
                var FechaVencimiento = await ObtenerFechaVencimiento(Llaves); if (FechaVencimiento.Exito) Llaves.FechaVencimiento = FechaVencimiento.Valor.ToString(); await ActualizarLlaves(Llaves);
            }
        }
        catch (Exception ex)
        {
            respuesta.Exito = false;
            respuesta.Mensaje = ex.Message;
            respuesta.Valor = ex.ToString();
        }

        return respuesta;
    }

    /// <summary>
    /// Obtiene las llaves de licencia desde el registro de windows
    /// </summary>
    public static async Task<DatosLicenciamiento> ObtenerLlaves()
    {
        var Entidad = new DatosLicenciamiento();
        // Subkeys are this path plus the machine identifier in both HKEY_CURRENT_USER and
        // HKEY_LOCAL_MACHINE; ActualizarLlaves builds the same path, so both must change together.
        string nombreSubclave = @"Software\Fabricante\iVenta\";

        try
        {
            // CreateSubKey opens or creates the subkey, so a first run reads the empty defaults.
            // Opening the LocalMachine subkey for writing can be refused without administrator
            // rights; that lands in the catch with Exito false, while the user-hive values already
            // read stay set.
            string Identificador = ObtenerIdentificador();
            //Primary
            using (RegistryKey? subKey = Registry.CurrentUser.CreateSubKey(nombreSubclave + Identificador))
            {
                if (subKey is not null)
                {
                    Entidad.LlaveLicencia = subKey.GetValue("LlaveLicencia", "").ToString();
                    Entidad.Licencia1 = subKey.GetValue("Licencia1", "").ToString();
                    Entidad.Licencia2 = subKey.GetValue("Licencia2", "").ToString();
                }
            }

            //Backup
            using (RegistryKey? subKey = Registry.LocalMachine.CreateSubKey(nombreSubclave + Identificador))
            {
                // Whenever this subkey opens, its LlaveLicencia replaces the user-hive value, even
                // when empty here. FechaVencimiento comes only from this hive, and Licencia1 and
                // Licencia2 only from the user hive.
                if (subKey is not null)
                {
                    Entidad.LlaveLicencia = subKey.GetValue("LlaveLicencia", "").ToString();
                    Entidad.FechaVencimiento = subKey.GetValue("FechaVencimiento", "").ToString();
                }
            }
            
            Entidad.Respuesta.Exito = true;
        }
        catch (Exception ex)
        {
            Entidad.Respuesta.Exito = false;
            Entidad.Respuesta.Mensaje = ex.Message;
            Entidad.Respuesta.Valor = ex.ToString();
        }

        return Entidad;
    }

    /// <summary>
    /// Actualiza las llaves de licencia en el registro de windows
    /// </summary>
    public static async Task<Respuesta> ActualizarLlaves(DatosLicenciamiento Llaves)
    {
        var Entidad = new Respuesta();
        string nombreSubclave = @"Software\Fabricante\iVenta\";

        try
        {
            // Recomputed so writes land in the subkey ObtenerLlaves reads; Llaves.Identificador is
            // not used for the path.
            string Identificador = ObtenerIdentificador();

            //Primary
            using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(nombreSubclave + Identificador))
            {
                subKey.SetValue("LlaveLicencia", Llaves.LlaveLicencia, RegistryValueKind.String);
                subKey.SetValue("Licencia1", Llaves.Licencia1, RegistryValueKind.String);
                subKey.SetValue("Licencia2", Llaves.Licencia2, RegistryValueKind.String);
            }

            //Backup
            using (RegistryKey subKey = Registry.LocalMachine.CreateSubKey(nombreSubclave + Identificador))
            {
                // Same split as in ObtenerLlaves. If this hive cannot be opened, the user-hive
                // values are already written but the method reports failure.
                subKey.SetValue("LlaveLicencia", Llaves.LlaveLicencia, RegistryValueKind.String);
                subKey.SetValue("FechaVencimiento", Llaves.FechaVencimiento, RegistryValueKind.String);
            }

            Entidad.Exito = true;
        }
        catch (Exception ex)
        {
            Entidad.Exito = false;
            Entidad.Mensaje = ex.Message;
            Entidad.Valor = ex.ToString();
        }

        return Entidad;
    }

    
    #endregion
}
