/*
 * Holds a list of items with a current item and a link to a second Items instance of the other
 * kind. LesItems is read through Filtre: languages come back sorted by name, date or generation,
 * or the list is built from the other instance's current account as its history or its favourites.
 * Ajouter, Supprimer and any change of Filtre raise PropertyChanged for LesItems, so bound views
 * read the getter again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;


namespace notre_bibliotheque
{
    public class Items : IEquatable<Items>, INotifyPropertyChanged
    {
        private ValeurTri filtre;
        public ValeurTri Filtre 
        { 
            get => filtre;
            // Signals LesItems rather than Filtre, because a new filter changes what the LesItems
            // getter returns.
            set {  filtre = value; OnPropertyChanged(nameof(LesItems)); }
        }
        private IList<Item> lesItems;
        public Item ItemCourant { get; set; }
        /// <summary>
        /// Supprimer reads it unconditionally, so it must be set before any removal.
        /// </summary>
        public Items ItemsDeLAutreType { get;  set;  }

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<Item> LesItems 
        { 
            get
            {
                // The sorted cases return a new list built by ToList; adding to or removing from
                // that list leaves the stored list untouched, which is why Ajouter and Supprimer
                // use the field.
                try
                {
                    switch (Filtre)
                    {
                        case ValeurTri.Date:
                            return (from it in lesItems
                                    orderby (it as Langage).DateDuLangage
                                    select it).ToList();
                        case ValeurTri.Historique:
                            List<Item> historique = new List<Item>();
                            // With no current account in the other instance, history and
                            // favourites are empty lists.
                            if (ItemsDeLAutreType.ItemCourant == null) return historique;
                            foreach (Item it in (ItemsDeLAutreType.ItemCourant as Compte).HistoriqueDuCompte)
                            {
                                historique.Add(it);
                            }
                            // Reversed so the latest history entry comes first, e.g. A, B, C reads
                            // C, B, A.
                            historique.Reverse();
                            return historique;
                        case ValeurTri.Favoris:
                            if (ItemsDeLAutreType.ItemCourant == null) return new List<Item>();
                            IList<Item> favoris = new List<Item>();
                            // Favourites come from the account itself, not from the stored list,
                            // ordered by Nom.
                            foreach (Item it in (from lang in (ItemsDeLAutreType.ItemCourant as Compte).LesLangagesFavoris
                                            orderby lang.Nom
                                            select lang))
                            {
                                favoris.Add(it);
                            }
                            return favoris;
                        case ValeurTri.Génération:
                            return (from it in lesItems
                                    orderby (it as Langage).Generation
                                    select it).ToList();
                        default:
                            return (from it in lesItems
                                    orderby (it as Langage).Nom
                                    select it).ToList();
                    }
                }
                catch (InvalidCastException)
                {
                    // Either exception returns the stored list itself, in insertion order. A
                    // NullReferenceException comes, for example, from an item that is not a
                    // Langage (as gives null) or from a null ItemsDeLAutreType.
                    return lesItems;
                }
                catch (NullReferenceException)
                {
                    return lesItems;
                }
            }
            private set
            {
                this.lesItems = value;
            } 
        }
        public Items(IList<Item> items)
        {
            // Filtre is set first so the first read of LesItems sorts by name; the given items are
            // copied into a new ObservableCollection.
            this.Filtre = ValeurTri.Nom;
            this.LesItems = new ObservableCollection<Item>(items);
        }

        public Items()
        {
            this.Filtre = ValeurTri.Nom;
            this.LesItems = new ObservableCollection<Item>();
        }

        public void Supprimer(Item it)
        {
            // Remove matches with Equals, which for a Langage means its name, and returns false
            // when nothing matched.
            if (!lesItems.Remove(it))
            {
                throw new ArgumentException(string.Format("{0} n'existe pas :/", it));
            }
            // The current item is cleared in both instances when it is the one removed.
            if (ItemsDeLAutreType.ItemCourant == it)
            {
                ItemsDeLAutreType.ItemCourant = null;
            }
            if (ItemCourant == it)
            {
                ItemCourant = null;
            }
            OnPropertyChanged(nameof(LesItems));
        }

        public void Ajouter(Item it)
        {
            // Duplicates are judged by Equals, so for languages a name already present is refused.
            if (lesItems.Contains(it))
            {
                throw new Exception("L'item existe déja");
            }
            this.lesItems.Add(it);
            OnPropertyChanged(nameof(LesItems));
        }

        public bool Exists(Item it)
        {
            return lesItems.Contains(it);
        }
        public bool Equals(Items other)
        {
            // Equal when both hold the same items, in any order. The other side's filter is set
            // to Nom to read its whole list and then restored. Each of the two sets raises
            // PropertyChanged on it.
            ValeurTri filtreDeLAutre = other.Filtre;
            other.Filtre = ValeurTri.Nom;
            IList<Item> lesAutres = other.LesItems;
            // Counts are compared first, so lists of 2 and 3 items differ without a scan;
            // otherwise each of the other's items must be found here.
            bool mêmesItems = lesItems.Count == lesAutres.Count && lesAutres.All(lesItems.Contains);
            other.Filtre = filtreDeLAutre;
            return mêmesItems;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj == this)
            {
                return true;
            }
            // Exact type match, so an instance of a subclass never equals an Items.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals(obj as Items);
        }

        void OnPropertyChanged([CallerMemberName] string prop = null)
        {
            // Each notified property name is also written to the debug output.
            Debug.WriteLine(prop);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
