/*
 * One ranked line in a trophy standing; CycloModel sorts lines by Sequence and resolves Rider from
 * RiderId. Value is kept as free text.
 */
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class TrophyStanding
    {
        public TrophyStanding()
        { 
        }

        [PrimaryKey]
        public int Id { get; set; }

        public int TrophyId { get; set; }

        public int Sequence { get; set; }

        public int RiderId { get; set; }

        [Ignore]
        public Rider Rider { get; set; }

        public string Value { get; set; }
    }
}
