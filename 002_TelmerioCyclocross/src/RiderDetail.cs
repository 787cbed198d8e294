/*
 * Titled info line for a rider; CycloModel groups these rows by RiderId into Rider.Details.
 */
using SQLite.Net.Attributes;

namespace Telmerio.Cyclocross
{
    public class RiderDetail
    {
        public RiderDetail()
        {
        }

        [PrimaryKey]
        public int Id { get; set; }

        public int RiderId { get; set; }

        public int Sequence { get; set; }

        public string Title { get; set; }

        public string Info { get; set; }
    }
}
