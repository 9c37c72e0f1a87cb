using System.Data.Entity;

namespace BookKeeping
{
    /// <summary>
    /// Entity Framework context over a LocalDB connection string; it only creates the database.
    /// </summary>
    class EFSampleContext : DbContext
    {
        public EFSampleContext(string connectionString) : base(connectionString)
        {
        }
    }
}
