/*
 * Season row; its Id is matched by the SeasonId of cross and trophy details.
 */
using System;
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class Season
    {
        public Season()
        { 
        }
        
        [PrimaryKey]
        public int Id { get; set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }
    }
}
