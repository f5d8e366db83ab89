using System.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class GenericUserControl : UserControl
    {
        /// <summary>
        /// Fallback control MainPage creates when a dropped name matches no known control.
        /// </summary>
        public GenericUserControl()
        {
            InitializeComponent();
        }
    }
}
