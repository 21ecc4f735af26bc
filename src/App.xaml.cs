using System.Windows;

namespace BradaTra
{
    /// <summary>
    /// Starts BradaTra and opens its main window
    /// </summary>
    public partial class App : Application
    {
    }
}
