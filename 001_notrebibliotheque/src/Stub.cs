/*
 * Supplies the sample data used when the saved file cannot be read: four languages and two
 * accounts, one of them an administrator. Each load builds new objects under the same "Langages"
 * and "Comptes" keys that MyDataContract writes. Saving hands the lists to a new MyDataContract on
 * the stored path, so a session started from this data writes the file that later startups read.
 */
using notre_bibliotheque;
using System.Collections.Generic;

namespace données
{
    /// <summary>
    /// The sample data of a first start, when no saved file can be read. Saving goes to the
    /// given file through MyDataContract.
    /// </summary>
    public class Stub : IPercistance
    {
        /// <summary>
        /// The path is used only when saving; loading never reads it.
        /// </summary>
        private readonly string fichier;

        public Stub(string fichier)
        {
            this.fichier = fichier;
        }

        /// <summary>
        /// Unlike MyDataContract, nothing is cached here: each call returns a new dictionary with
        /// new Langage and Compte objects.
        /// </summary>
        public Dictionary<string, List<Item>> ChargerLesDonnées()
        {
            // The entries are typed as Item so the dictionary matches the interface's return type.
            return new Dictionary<string, List<Item>>
            {
                ["Langages"] = new List<Item>
                {
                    new Langage("C", 1972, new List<string> { "Dennis Ritchie" }, "https://www.iso.org/standard/74528.html", "c.png",
                        "#include <stdio.h>\nint main() { printf(\"Hello World\\n\"); return 0; }",
                        new List<string> { "Linux", "Git" }, "Programmation système", new List<string> { "Impératif", "Procédural" }, 3),
                    new Langage("Python", 1991, new List<string> { "Guido van Rossum" }, "https://docs.python.org", "python.png",
                        "print(\"Hello World\")",
                        new List<string> { "Blender", "Mercurial" }, "Scripts et science des données", new List<string> { "Impératif", "Objet", "Fonctionnel" }, 3),
                    new Langage("SQL", 1974, new List<string> { "Donald Chamberlin", "Raymond Boyce" }, "https://www.iso.org/standard/76583.html", "sql.png",
                        "SELECT 'Hello World';",
                        new List<string> { "PostgreSQL", "SQLite" }, "Interroger des bases de données", new List<string> { "Déclaratif" }, 4),
                    new Langage("Assembleur x86", 1978, new List<string> { "Intel" }, "https://www.intel.com/sdm", "asm.png",
                        "mov eax, 4\nmov ebx, 1\nint 0x80",
                        new List<string> { "MS-DOS", "BIOS" }, "Programmation au plus près du processeur", new List<string> { "Impératif" }, 2)
                },
                ["Comptes"] = new List<Item>
                {
                    new Compte("admin", "admin", true),
                    new Compte("utilisateur", "utilisateur")
                }
            };
        }

        /// <summary>
        /// The caller's lists are passed on unchanged, so the file holds whatever the managers have
        /// at save time.
        /// </summary>
        public void SauvegarderLesDonnées(List<Langage> langages, List<Compte> comptes)
        {
            // A new MyDataContract is created for each save; its read cache is never used because
            // only writing is called.
            new PersDataContract.MyDataContract(fichier).SauvegarderLesDonnées(langages, comptes);
        }
    }
}
