/*
 * A dialog that passes the typed text to applyStringByDialogEvent subscribers when the apply
 * button is clicked, then closes itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace pptGenerater
{
    /// <summary>
    /// InputTextWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InputTextWindow : Window
    {
        public delegate void applyStringByDialogHandler(string obj);
        public event applyStringByDialogHandler applyStringByDialogEvent;
        public InputTextWindow()
        {
            InitializeComponent();
        }

        private void applyText_Click(object sender, RoutedEventArgs e)
        {
            // Subscribers run before the window closes.
            applyStringByDialogEvent.Invoke(inputTextTbx.Text);
            this.Close();
        }
    }
}
