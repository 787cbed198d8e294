/*
 * Builds a tabbed detail view for one cross, adding three child pages that all receive the same
 * cross.
 */
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class CrossDetailsPage : TabbedPage
    {
        public CrossDetailsPage(Cross c)
        {
            InitializeComponent();
            this.Title = "Cross details";
            this.Children.Add(new CrossDetailDetailPage(c));
            this.Children.Add(new CrossDetailHistoryPage(c));
            this.Children.Add(new CrossDetailInfoPage(c));
        }
    }
}
