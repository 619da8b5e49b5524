using System.Collections.Generic;

namespace notre_bibliotheque
{
    public interface IPercistance
    {
        /// <summary>
        /// Gives the languages under "Langages" and the accounts under "Comptes".
        /// </summary>
        Dictionary<string, List<Item>> ChargerLesDonnées();

        void SauvegarderLesDonnées(List<Langage> langages, List<Compte> comptes);
    }
}
