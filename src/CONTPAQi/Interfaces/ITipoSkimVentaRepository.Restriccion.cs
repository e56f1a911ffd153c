namespace iVenta.CONTPAQi.Interfaces
{
    /// <summary>
    /// Lists every available skim type; the call takes no filter at all.
    /// </summary>
    public partial interface ITipoSkimVentaRepository<T> where T : class, new()
    {
    }
}
