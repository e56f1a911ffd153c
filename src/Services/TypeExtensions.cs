namespace iVenta.Services
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The concrete classes of the type's assembly that derive from it.
        /// </summary>
        public static IEnumerable<Type> FindSubClassesOf(this Type tipo)
        {
            return tipo.Assembly.GetTypes().Where(t => t.IsSubclassOf(tipo) && !t.IsAbstract);
        }

        /// <summary>
        /// Puts the list's elements in random order, in place.
        /// </summary>
        public static void Shuffle<T>(this List<T> lista)
        {
            Random.Shared.Shuffle(System.Runtime.InteropServices.CollectionsMarshal.AsSpan(lista));
        }
    }
}
