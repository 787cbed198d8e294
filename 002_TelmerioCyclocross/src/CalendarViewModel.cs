/*
 * Fills an observable list of crosses from the loaded model, sorted by next date, either for the
 * whole season or from today on.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class CalendarViewModel
    {
        public ObservableCollection<Cross> Crosses { get; set; }

        public CalendarViewModel(bool fullSeason)
        {
            this.Crosses = new ObservableCollection<Cross>();
            if (fullSeason)
            {
                // The full season keeps every cross dated after a fixed cutoff date, using a
                // strict comparison.
                foreach (Cross c in (App.Model.Crosses.Where(c => c.NextDate > new DateTime(2013, 8, 1))).OrderBy(c => c.NextDate).ToList())
                {
                    Crosses.Add(c);
                }
            }
            else
            {
                // DateTime.Now.Date is today at midnight, so races happening later today still
                // count as upcoming.
                foreach (Cross c in (App.Model.Crosses.Where(c => c.NextDate >= DateTime.Now.Date)).OrderBy(c => c.NextDate).ToList())
                {
                    Crosses.Add(c);
                }
            }
        }
    }
}
