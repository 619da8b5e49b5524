using System.Windows;
using System.Windows.Controls;

namespace vues
{
    /// <summary>
    /// Logique d'interaction pour SupprimerLangage.xaml
    /// </summary>
    public partial class SupprimerLangage : Window
    {
        /// <summary>
        /// This window has no code-behind logic, only its XAML content.
        /// </summary>
        public SupprimerLangage()
        {
            this.InitializeComponent();
        }
    }
}
