using notre_bibliotheque;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace PersDataContract
{
    /// <summary>
    /// Saves languages and accounts in one XML file. References are kept, so after a load the
    /// favourites and history of an account are the very languages of the "Langages" list.
    /// </summary>
    public class MyDataContract : IPercistance
    {
        private readonly string fichier;
        private Dictionary<string, List<Item>> données;
        private readonly DataContractSerializer serializer = new DataContractSerializer(
            typeof(Dictionary<string, List<Item>>),
            new DataContractSerializerSettings
            {
                KnownTypes = new[] { typeof(Langage), typeof(Compte) },
                PreserveObjectReferences = true
            });

        public MyDataContract(string fichier)
        {
            this.fichier = fichier;
        }

        /// <summary>
        /// Reads the file once, so both managers get the same objects. A missing file throws.
        /// </summary>
        public Dictionary<string, List<Item>> ChargerLesDonnées()
        {
            if (données == null)
            {
                using (FileStream flux = File.OpenRead(fichier))
                {
                    données = (Dictionary<string, List<Item>>)serializer.ReadObject(flux);
                }
            }
            return données;
        }

        public void SauvegarderLesDonnées(List<Langage> langages, List<Compte> comptes)
        {
            var àSauver = new Dictionary<string, List<Item>>
            {
                ["Langages"] = langages.Cast<Item>().ToList(),
                ["Comptes"] = comptes.Cast<Item>().ToList()
            };
            using (FileStream flux = File.Create(fichier))
            {
                serializer.WriteObject(flux, àSauver);
            }
        }
    }
}
