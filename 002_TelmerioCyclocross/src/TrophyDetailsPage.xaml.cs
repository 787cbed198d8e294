/*
 * Assembles the tabbed detail view of a trophy. The first tab is the linked cross's details when
 * the trophy has one, and the trophy standings otherwise; the History and Info tabs always follow.
 */
using System.Linq;

using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public partial class TrophyDetailsPage : TabbedPage
    {
        public TrophyDetailsPage (Trophy t)
        {
            InitializeComponent();

            Title = "Trophies";

            if (t.CrossId > 0)
            {
                // First throws if no cross in App.Model has this CrossId.
                var cross = App.Model.Crosses.First(c => c.Id == t.CrossId);
                Children.Add(new CrossDetailDetailPage(cross));
            }
            else Children.Add(new TrophyDetailStandingPage(t));
            
            Children.Add(new TrophyDetailHistoryPage(t));
            Children.Add(new TrophyDetailInfoPage(t));
        }
    }
}
