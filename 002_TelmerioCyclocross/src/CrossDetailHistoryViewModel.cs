/*
 * Builds the list of past winners of one cross, newest year first, as simple rows of year, winner
 * name and flag for a list view. Free users see only the three most recent editions, followed by
 * an extra row that advertises the paid version.
 */
using System.Linq;
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class CrossHistory
    {
        public string Year { get; set; }
        public string Flag { get; set; }        
        public string GoldName { get; set; }
    }


    public class CrossDetailHistoryViewModel : BaseViewModel
    {
        public ObservableCollection<CrossHistory> CrossDetailHistory { get; set; }

        public CrossDetailHistoryViewModel(Cross c)
        {
            CrossDetailHistory = new ObservableCollection<CrossHistory>();
            // Sorting happens before the free cut, so Take(3) keeps the three latest years.
            var result = c.Details.OrderByDescending(cd => cd.Year).ToList();
            if (App.IsFree) result = result.Take(3).ToList();
             
            foreach (var cd in result)
            {
                // Years without a winner id are skipped but still count toward the three, so a
                // free user may see fewer than three winner rows.
                if (cd.GoldRiderId > 0) 
                    CrossDetailHistory.Add(new CrossHistory
                    {
                        GoldName = cd.GoldRider.FirstName + " " + cd.GoldRider.LastName,
                        Year = cd.Year.ToString(),
                        Flag = cd.GoldRider.Flag.Substring(cd.GoldRider.Flag.Length - 7, 7)
                    });
            }
            // The advert row has empty Year and Flag so it displays as text only.
            if (App.IsFree)
            {
                CrossDetailHistory.Add(new CrossHistory
                {
                    GoldName = "Buy Pro version for full statistics!",
                    Year = string.Empty,
                    Flag = string.Empty
                });
            }
            
        }
    }
}
