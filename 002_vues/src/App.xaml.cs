using System.Windows;

namespace vues
{
    public partial class App : Application
    {
    }
}
