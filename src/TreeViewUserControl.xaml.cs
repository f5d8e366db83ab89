using System.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class TreeViewUserControl : UserControl
    {
        /// <summary>
        /// Loads the TreeView layout from its markup; MainPage creates it for a "TreeView" drop.
        /// </summary>
        public TreeViewUserControl()
        {
            InitializeComponent();
        }
    }
}
