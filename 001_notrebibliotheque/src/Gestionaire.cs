namespace notre_bibliotheque
{
    /// <summary>
    /// Base of both managers: they load through the persistence set here.
    /// </summary>
    public abstract class Gestionaire
    {
        public static IPercistance Persistance { get; set; }
    }
}
