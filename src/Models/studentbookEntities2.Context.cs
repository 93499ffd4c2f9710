/*
 * Entity Framework context over the database named by the studentbookEntities2 connection string.
 * OnModelCreating throws UnintentionalCodeFirstException, so the model must come from the
 * database-first mapping, not code-first conventions. Each controller and repository creates its
 * own instance.
 */
namespace project_ead.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class studentbookEntities2 : DbContext
    {
        public studentbookEntities2()
            : base("name=studentbookEntities2")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<Account> Accounts { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<course> courses { get; set; }
        public DbSet<news> news { get; set; }
        public DbSet<scholarship> scholarships { get; set; }
        public DbSet<ImageGallery> ImageGalleries { get; set; }
        public DbSet<AdminTable> AdminTables { get; set; }
    }
}
