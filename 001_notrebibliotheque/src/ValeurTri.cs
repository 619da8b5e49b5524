namespace notre_bibliotheque
{
    /// <summary>
    /// The view that Items.LesItems gives.
    /// </summary>
    public enum ValeurTri
    {
        Nom,
        Date,
        Historique,
        Favoris,
        Génération,
        AucunTri
    }
}
