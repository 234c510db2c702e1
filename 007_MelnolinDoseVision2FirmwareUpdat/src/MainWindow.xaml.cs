using System.Windows;
using Melnolin.Styles.Controls;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MelnolinWindow
    {
        /// <summary>
        /// Only loads the layout defined in XAML; this class adds no behaviour of its own.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
