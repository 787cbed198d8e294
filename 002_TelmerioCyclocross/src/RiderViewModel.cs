/*
 * Builds list rows for a fixed set of riders, sorted by name, each with a shortened flag and a
 * title count.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Telmerio.Cyclocross
{
    public class RiderDto
    {
        public RiderDto()
        {

        }
        public int Id { get; set; }
        public string Flag { get; set; }
        public string Name { get; set; }
        public string Info { get; set; }
    }

    public class RiderViewModel : BaseViewModel
    {
        public RiderViewModel()
        {
            Riders = new ObservableCollection<RiderDto>();

            // Only riders whose ids are in this set appear; ids missing from the model just give
            // fewer rows.
            var riders = App.Model.Riders.Where(r => new int[] { 1, 2, 10, 12, 64, 9, 28, 46}.Contains(r.Id)).OrderBy(r => r.Name).ToList();
            foreach (var r in riders)
            {
                // Flag keeps its last seven characters, so it must be at least seven characters
                // long.
                RiderDto riderInfo = new RiderDto()
                {
                    Id = r.Id,
                    Name = r.Name,
                    Flag = r.Flag.Substring(r.Flag.Length - 7, 7)
                };

                // Counts gold-rider entries in cross 14: three entries give "3x World Champion",
                // and none leaves Info null.
                var cross = App.Model.Crosses.First(c => c.Id == 14);
                var titles = cross.Details.Where(h => h.GoldRiderId == r.Id);
                if (titles.Count() > 0)
                {
                    riderInfo.Info = titles.Count().ToString() + "x World Champion";
                }

                Riders.Add(riderInfo);
            }
        }

        public ObservableCollection<RiderDto> Riders { get; set; }
    }

}
