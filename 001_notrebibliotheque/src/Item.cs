using System.Runtime.Serialization;

namespace notre_bibliotheque
{
    /// <summary>
    /// Base of every entry of Items: Langage and Compte. Marked DataContract so that the
    /// DataContractSerializer accepts the types built on it.
    /// </summary>
    [DataContract]
    public abstract class Item
    {
    }
}
