using System.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class EllipseUserControl : UserControl
    {
        /// <summary>
        /// Loads the Ellipse layout from its markup; MainPage creates it for an "Ellipse" drop.
        /// </summary>
        public EllipseUserControl()
        {
            InitializeComponent();
        }
    }
}
