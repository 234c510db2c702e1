using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Melnolin.Styles.Controls;
using Melnolin.Styles.DependencyInjection;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MelnolinWindow
    {
        /// <summary>
        /// Loads the layout defined in XAML and binds it to the MainViewModel that App.OnStartup's
        /// service provider registers.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            DataContext = DefaultServiceProvider.Current.GetRequiredService<MainViewModel>();
        }
    }
}
