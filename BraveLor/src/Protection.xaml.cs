using System.Windows.Controls;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for Protection.xaml
    /// </summary>
    public partial class Protection : UserControl
    {
        public Protection()
        {
            InitializeComponent();
        }
    }
}
