using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace BraveLor
{
    /// <summary>
    /// A message with OK and Cancel shown over its parent, which stays disabled until the user
    /// answers. ShowHandlerDialog waits for the answer and returns true for OK.
    /// </summary>
    public partial class ModalDialog : UserControl
    {
        private UIElement _parent;
        private DispatcherFrame _frame;
        private bool _result;

        public ModalDialog()
        {
            InitializeComponent();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        public bool ShowHandlerDialog(string message)
        {
            MessageTextBlock.Text = message;
            Visibility = Visibility.Visible;
            if (_parent != null)
                _parent.IsEnabled = false;

            // Runs the UI in a nested loop until OK or Cancel ends it.
            _frame = new DispatcherFrame();
            Dispatcher.PushFrame(_frame);
            return _result;
        }

        private void HideHandlerDialog(bool result)
        {
            _result = result;
            Visibility = Visibility.Collapsed;
            if (_parent != null)
                _parent.IsEnabled = true;
            if (_frame != null)
                _frame.Continue = false;
        }

        private void OkButton_Click_1(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog(true);
        }

        private void CancelButton_Click_1(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog(false);
        }
    }
}
