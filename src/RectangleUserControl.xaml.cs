using System.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class RectangleUserControl : UserControl
    {
        /// <summary>
        /// Loads the Rectangle layout from its markup; MainPage creates it for a "Rectangle" drop.
        /// </summary>
        public RectangleUserControl()
        {
            InitializeComponent();
        }
    }
}
