namespace iVenta.Models
{
    /// <summary>
    /// Define los tipos de servicios web disponibles para ser consumos
    /// </summary>
    public enum EServicioWeb
    {
        /// <summary>
        /// The value is set explicitly to 2, so it does not depend on member order.
        /// </summary>
        LicenciamientoWS = 2
    }
}
