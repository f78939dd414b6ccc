using System.Windows;

namespace pptGenerater
{
    /// <summary>
    /// The splash that App.OnStartup shows while the data files are fetched.
    /// </summary>
    public partial class LoadingWindowInStart : Window
    {
        public LoadingWindowInStart()
        {
            InitializeComponent();
        }
    }
}
