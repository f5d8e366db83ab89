/*
 * Loads the Book layout from its markup; MainPage creates it for a "Book" drop.
 */
using System.Windows.Controls;

namespace SilverlightApplication1
{
    public partial class BookUserControl : UserControl
    {
        public BookUserControl()
        {
            InitializeComponent();
        }
    }
}
