namespace iVenta.Shared
{
    /// <summary>
    /// The version of the program that the licence covers.
    /// </summary>
    public class LicenciaInfo<T>
    {
        public LicenciaInfo(T version)
        {
            Version = version;
        }

        public T Version { get; }
    }
}
