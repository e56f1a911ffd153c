/*
 * Service token data; JsonProperty maps the JSON field "token" to Token_, which starts empty like
 * ServicioWeb.
 */
using Newtonsoft.Json;

namespace iVenta.Models;
public class Token
{
    public int ID { get; set; }
    public int IdUsuario { get; set; }
    public string ServicioWeb { get; set; }
    [JsonProperty("token")]
    public string Token_ { get; set; }
    public DateTime FechaCreacion { get; set; }
    public DateTime FechaCaduca { get; set; }    
    public int IdEmpresaEnUso { get; set; }
    
    public Token()
    {
        Token_ = "";
        ServicioWeb= "";
    }

}
