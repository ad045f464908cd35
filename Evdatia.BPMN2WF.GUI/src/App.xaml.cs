using System.Windows;

namespace Evdatia.BPMN2WF.GUI
{
    /// <summary>
    /// Interaction logic for App.xaml: the program starts with MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
