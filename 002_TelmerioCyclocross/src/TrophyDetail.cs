/*
 * One season's podium for a trophy; the stored rider ids are resolved to Rider objects by
 * CycloModel.FillTrophyDetails.
 */
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class TrophyDetail
    {
        public TrophyDetail()
        { 
        }
        
        [PrimaryKey]
        public int Id { get; set; }

        public int TrophyId { get; set; }

        public int SeasonId { get; set; }

        [Ignore]
        public Season Season { get; set; }

        /// <summary>
        /// When this id has no matching rider, FillTrophyDetails leaves GoldRider null.
        /// </summary>
        public int GoldRiderId { get; set; }

        [Ignore]
        public Rider GoldRider { get; set; }

        public int SilverRiderId { get; set; }

        [Ignore]
        public Rider SilverRider { get; set; }

        public int BronzeRiderId { get; set; }

        [Ignore]
        public Rider BronzeRider { get; set; }
    }
}
