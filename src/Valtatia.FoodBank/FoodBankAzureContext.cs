/*
 * Maps one keyless entity onto a SQL Server view and decides where the connection comes from.
 * Options passed to the constructor win, then a connection string passed to the constructor, and
 * with neither the FoodBankAzureConnection string is read from user secrets.
 */
using Valtatia.FoodBank.ExternalDomain;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Reflection;

namespace Valtatia.FoodBank;

public partial class FoodBankAzureContext : DbContext
{
    public FoodBankAzureContext()
    {

    }

    public FoodBankAzureContext(string connectionString)
    {
        _connectionString = connectionString;
    }

    public FoodBankAzureContext(DbContextOptions<FoodBankAzureContext> options) : base(options)
    {

    }

    private readonly string _connectionString = string.Empty;

    public virtual DbSet<UsersView> UserViews { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        if (optionsBuilder.IsConfigured)
        {
            return;
        }

        // A context built with the parameterless constructor reaches here with an empty string, so
        // it falls back to user secrets; the entry assembly's secrets are added last and win for a
        // shared key.
        if (string.IsNullOrWhiteSpace(_connectionString))
        {
            var configurationBuilder = new ConfigurationBuilder();
            configurationBuilder.AddUserSecrets<FoodBankAzureContext>();
            configurationBuilder.AddUserSecrets(Assembly.GetEntryAssembly());
            var config = configurationBuilder.Build();
            optionsBuilder.UseSqlServer(config["ConnectionStrings:FoodBankAzureConnection"]);
            return;
        }

        optionsBuilder.UseSqlServer(_connectionString);
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UsersView>(entity =>
        {
            // Without a key, EF Core can query the view but will not track or save changes to its
            // rows.
            entity.HasNoKey();

            entity.ToView("UsersView");

            entity.Property(e => e.Id).ValueGeneratedOnAdd();
            entity.Property(e => e.Password).HasMaxLength(50);
            entity.Property(e => e.UserName).HasMaxLength(50);
        });

        OnModelCreatingPartial(modelBuilder);
    }

    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
