/*
 * Builds the list of past winners of a trophy, ordered by the end of each season with the latest
 * first. Each row has the season's end year, the gold rider's name and a flag. Free users get only
 * the three latest seasons plus an advert row at the end.
 */
using System.Linq;
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class History
    {
        public string Year { get; set; }
        public string Flag { get; set; }        
        public string GoldName { get; set; }
    }


    public class TrophyDetailHistoryViewModel : BaseViewModel
    {
        public ObservableCollection<History> History { get; set; }

        public TrophyDetailHistoryViewModel(Trophy t)
        {
            History = new ObservableCollection<History>();
            // Every detail needs a non-null Season, because both the sort and the Year text use
            // Season.End.
            var result = t.Details.OrderByDescending(td => td.Season.End).ToList();
            if (App.IsFree) result = result.Take(3).ToList();
             
            foreach (var td in result)
            {
                // Seasons without a winner id add no row but still use one of the three free
                // slots.
                if (td.GoldRiderId > 0) 
                    History.Add(new History
                    {
                        GoldName = td.GoldRider.Name,
                        Year = td.Season.End.Year.ToString(),
                        Flag = td.GoldRider.Flag.Substring(td.GoldRider.Flag.Length - 7, 7)
                    });
            }
            // The advert row has empty Year and Flag so only its text shows.
            if (App.IsFree)
            {
                History.Add(new History
                {
                    GoldName = "Buy Pro version for full statistics!",
                    Year = string.Empty,
                    Flag = string.Empty
                });
            }
            
        }
    }
}
