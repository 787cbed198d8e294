/*
 * Prepares the trophy list shown on the trophies page. It keeps only trophies with a positive
 * Group, sorted by Group and then Name, and has App.Model fill each trophy. It then writes a "Most
 * win" summary string onto each Trophy object itself, so the list rows can show it. The winner
 * comes from the trophy's precomputed most-wins data when present; otherwise it is counted from
 * the trophy's own details, or from its linked cross's details when the trophy belongs to a cross.
 */
using System.Linq;
using System.Collections.ObjectModel;

namespace Telmerio.Cyclocross
{
    public class TrophyViewModel : BaseViewModel
    {
        public ObservableCollection<Trophy> Trophies{ get; set; }
        
        public TrophyViewModel()
        {       
            Trophies = new ObservableCollection<Trophy>();
                        
            // Trophies with Group zero or below never appear; ThenBy sorts by name only within the
            // same group.
            var result = App.Model.Trophies.Where(t => t.Group > 0).OrderBy(t => t.Group).ThenBy(t => t.Name).ToList();

           
            foreach (var t in result)
            {                
                // Runs before MostWinsNumber, MostWinsRiderIdsList and Details are read below, so
                // the data it loads is in place for them.
                App.Model.FillTrophyDetails(t);                

                var mostWinsName = string.Empty;
                var mostWinsValue = 0;

                // A positive precomputed count wins over counting details. Only the first id in
                // MostWinsRiderIdsList is shown, and First throws if no rider has that id.
                if (t.MostWinsNumber > 0)
                {
                    mostWinsName = App.Model.Riders.First(c => c.Id == t.MostWinsRiderIdsList[0]).Name;
                    mostWinsValue = t.MostWinsNumber;
                }
                else
                { 
                    // CrossId 0 means the trophy stands alone, so its own details are counted; any
                    // other value points at a cross whose details are used.
                    if (t.CrossId == 0)
                    {
                        var mostWins = t.Details
                            .Where(h => h.GoldRider != null)
                            .GroupBy(h => h.GoldRider)
                            .Select(x  => new { 
                                Rider = x.Key, 
                                Frequency = x.Count()
                            });
                        
                        if (mostWins.Any())
                        {
                            var maxWins = mostWins.Max(x => x.Frequency);
                            // On a tie, the rider whose first win comes earliest in Details is
                            // chosen, because GroupBy keeps first-appearance order.
                            var tmp = mostWins.Where(x => x.Frequency == maxWins).ToList();
                            mostWinsName = tmp[0].Rider.Name;
                            mostWinsValue = maxWins;
                        }
                    }
                    else
                    {
                        var r = App.Model.Crosses.First(c => c.Id == t.CrossId);
                        // The cross is filled here as well, since its Details are read right
                        // after.
                        App.Model.FillCrossDetails(r);
                        var mostWins = r.Details
                            .Where(h => h.GoldRider != null)
                            .GroupBy(h => h.GoldRider)
                            .Select(x  => new { 
                                Rider = x.Key, 
                                Frequency = x.Count()
                            });
                        
                        if (mostWins.Any())
                        {
                            var maxWins = mostWins.Max(x => x.Frequency);
                            var tmp = mostWins.Where(x => x.Frequency == maxWins).ToList();
                            mostWinsName = tmp[0].Rider.Name;
                            mostWinsValue = maxWins;
                        }
                    }                    
                }
                
                // For example, rider "X" with 3 wins gives "Most win: X (3 x)". With no winners at
                // all, the name stays empty and the count 0.
                t.MostWinsString = string.Format("Most win: {0} ({1} x)", mostWinsName, mostWinsValue);
                Trophies.Add(t);                
            }                        
        }
    }
}
