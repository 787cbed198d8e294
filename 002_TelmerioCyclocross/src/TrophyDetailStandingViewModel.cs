/*
 * Turns a trophy's current standing into display rows of position, flag, name and points.
 * App.Model fills the standing first, then the entries are sorted by Sequence. Free users get the
 * first three rows plus a final advert row.
 */
using System.Linq;
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class Standing
    {
        public string Position { get; set; }
        public string Flag { get; set; }
        public string Name { get; set; }
        public string Points { get; set; }
    }

    public class TrophyDetailStandingViewModel : BaseViewModel
    {
        public ObservableCollection<Standing> Standings { get; set; }

        public TrophyDetailStandingViewModel(Trophy t)
        {
            Standings = new ObservableCollection<Standing>();
            // Must run before t.Standing is read, so the standing data it loads is in place for
            // the sort below.
            App.Model.FillTrophyStanding(t);
            // Sorting by Sequence before Take(3) keeps the three best positions, for example
            // sequences 1, 2, 3.
            var result = t.Standing.OrderBy(ts => ts.Sequence).ToList();
            if (App.IsFree) result = result.Take(3).ToList();

            foreach (var ts in result)
            {
                Standings.Add(new Standing
                {
                    Position = ts.Sequence.ToString(),
                    Flag = ts.Rider.Flag.Substring(ts.Rider.Flag.Length - 7, 7),
                    Name = ts.Rider.Name,
                    Points = ts.Value
                });             
            }
            if (App.IsFree)
            {
                // Only Name is set, so Position, Flag and Points stay null on this advert row.
                Standings.Add(new Standing
                {
                    Name = "Top 10 in PRO version!"
                });
            }
            
        }
    }
}
