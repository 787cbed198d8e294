/*
 * Trophy (series) record. The stored columns come from the database, and Details, Standing and
 * MostWinsString are in-memory only.
 */
using System;
using System.Collections.Generic;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Trophy
    {
        public Trophy()
        {
        }

        [PrimaryKey]
        public int Id { get; set; }

        public int CrossId { get; set; }

        public string Name { get; set; }

        public string Info { get; set; }

        public int Group { get; set; }

        /// <summary>
        /// Holds a key such as "bpost" on load, and CycloModel replaces it with the image file
        /// name.
        /// </summary>
        public string Icon { get; set; }

        public int MostWinsNumber { get; set; }

        public string MostWinsRiderIds { get; set; }

        [Ignore]
        public List<TrophyDetail> Details { get; set; }

        [Ignore]
        public List<TrophyStanding> Standing { get; set; }

        [Ignore]
        public List<int> MostWinsRiderIdsList
        {
            // Builds a new list on each read. Commas split the ids and empty entries are dropped,
            // so "3,,7," gives [3, 7]; surrounding spaces parse, but any non-numeric entry throws
            // FormatException.
            get
            {
                List<int> ids = new List<int>();
                if (!string.IsNullOrEmpty(MostWinsRiderIds))
                {
                    string[] riders = MostWinsRiderIds.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string id in riders)
                    {
                        ids.Add(Convert.ToInt32(id));
                    }
                }

                return ids;
            }
        }

        [Ignore]
        public string MostWinsString { get; set; }
    }
}
