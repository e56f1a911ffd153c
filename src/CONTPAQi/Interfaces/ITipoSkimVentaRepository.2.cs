namespace iVenta.CONTPAQi.Interfaces
{
    public interface ITipoSkimVentaRepository<T> where T : class, new()
    {
        /// <summary>
        /// Lists every available skim type; the call takes no filter at all.
        /// </summary>
        public List<T> ObtenerTiposSkim();
    }
}
