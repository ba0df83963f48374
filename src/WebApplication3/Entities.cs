/*
 * Entity Framework context exposing VallaliaPost rows, configured by the config connection string
 * named Entities.
 */
namespace WebApplication3
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class Entities : DbContext
    {
        public Entities()
            : base("name=Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Stops EF from building the model from classes; the model must come from
            // connection-string metadata.
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<VallaliaPost> VallaliaPosts { get; set; }
    }
}
