/*
 * Licensing data carriers. DatosLicenciamiento holds the registry-stored keys and the machine
 * identifier, and LicenciaConsulta the two keys a lookup returns. Both JsonIgnore Respuesta, and
 * their strings start empty.
 */
using Newtonsoft.Json;

namespace iVenta.Models;
public class DatosLicenciamiento
{
    [JsonIgnore]
    public Respuesta Respuesta { get; set; }
    /// <summary>
    /// Also kept out of JSON; Licenciamiento fills it before service calls.
    /// </summary>
    [JsonIgnore]
    public string Identificador {get;set;}
    public string LlaveLicencia { get; set; }
    public string Licencia1 { get; set; }
    public string Licencia2 { get; set; }
    public string FechaVencimiento { get; set; }
    public DatosLicenciamiento()
    {
        Respuesta = new Respuesta();
        Identificador = "";
        LlaveLicencia = "";
        Licencia1 = "";
        Licencia2 = "";
        FechaVencimiento = "";
    }
}

public class LicenciaConsulta
{
    [JsonIgnore]
    public Respuesta Respuesta { get; set; }    

    public string Licencia1 { get;set; }
    public string Licencia2 { get; set; }
    public LicenciaConsulta()
    {
        Respuesta = new Respuesta();        
        Licencia1 = "";
        Licencia2 = "";
    }    
}
