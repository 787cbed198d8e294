/*
 * One edition of a cross, stored by SQLite.Net. The three medal rider ids are stored, and the
 * [Ignore] Season and Rider references are resolved in memory by CycloModel.
 */
using System;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class CrossDetail
    {
        public CrossDetail()
        {
        }

        [PrimaryKey]
        public int Id { get; set; }

        public int CrossId { get; set; }

        public int CountryId { get; set; }

        public int SeasonId { get; set; }

        [Ignore]
        public Season Season { get; set; }

        public DateTime Date { get; set; }

        public string Location { get; set; }

        public int Year { get; set; }

        /// <summary>
        /// 0 marks an edition with no winner yet; CycloModel's last-winner, first/last-edition and
        /// edition-count queries skip such rows.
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
