/*
 * Cross (race) record mapped by SQLite.Net. Only the plain columns are stored; every [Ignore]
 * property is filled in memory by CycloModel.LoadFromDatabase from the country, trophy, detail and
 * rider lists.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Cross
    {
        public Cross()
        {
        }

        /// <summary>
        /// No AutoIncrement, so ids come from the imported data and must match CrossDetail.CrossId.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        public int CountryId { get; set; }

        public int TrophyId { get; set; }

        [Ignore]
        public Trophy Trophy { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stays default(DateTime) when the cross has no detail row for the current season.
        /// </summary>
        [Ignore]
        public DateTime NextDate { get; set; }

        [Ignore]
        public Country Country { get; set; }

        public string Location { get; set; }

        public string Website { get; set; }

        public string Info { get; set; }

        [Ignore]
        public List<CrossDetail> Details { get; set; }

        /// <summary>
        /// Holds the full "Last Winner: First Last" display text, not an id; stays null when no
        /// edition has a winner.
        /// </summary>
        [Ignore]
        public string LastWinner { get; set; }

        [Ignore]
        public string ImageUri { get; set; }
    }
}
