/*
 * Defines the main SQL Server model of six entity sets whose mappings live in separate
 * configuration classes. Connection setup follows the same order as the Azure context: options
 * supplied by the caller win, then a connection string passed to the constructor. Only when that
 * string is blank is DefaultConnection read from the user secrets of this assembly and the entry
 * assembly.
 */
using Valtatia.FoodBank.Domain;
using Valtatia.FoodBank.Domain.Configs;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System.Reflection;

namespace Valtatia.FoodBank;

public partial class FoodBankContext : DbContext
{
    public FoodBankContext()
    {

    }

    public FoodBankContext(string connectionString)
    {
        _connectionString = connectionString;
    }

    public FoodBankContext(DbContextOptions<FoodBankContext> options) : base(options)
    {

    }

    private readonly string _connectionString = string.Empty;

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        if (optionsBuilder.IsConfigured)
        {
            return;
        }

        // Blank or whitespace counts as missing, so both the parameterless constructor and an
        // empty string reach the secrets lookup.
        if (string.IsNullOrWhiteSpace(_connectionString))
        {
            var configurationBuilder = new ConfigurationBuilder();
            configurationBuilder.AddUserSecrets<FoodBankContext>();
            configurationBuilder.AddUserSecrets(Assembly.GetEntryAssembly());
            var config = configurationBuilder.Build();
            optionsBuilder.UseSqlServer(config["ConnectionStrings:DefaultConnection"]);
            return;
        }

        optionsBuilder.UseSqlServer(_connectionString);
    }

    public DbSet<Assessor> Assessors { get; set; }

    public DbSet<Client> Clients { get; set; }

    public DbSet<EmergencyReliefVoucher> EmergencyReliefVouchers { get; set; }

    public DbSet<IndividualReferralCard> IndividualReferralCards { get; set; }

    public DbSet<PickupLocation> PickupLocations { get; set; }

    public DbSet<VoucherRequest> VoucherRequests { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // WARNING: This setting will govern the underlying default database so will affect any newly created databases
        // If the database has already been created it will not change this setting.
        modelBuilder.UseCollation("SQL_Latin1_General_CP1_CI_AS");

        // Each config class carries the mapping for one entity; they are applied before the
        // partial hook so that hook can refine what they set.
        modelBuilder.ApplyConfiguration(new ClientConfig());
        modelBuilder.ApplyConfiguration(new EmergencyReliefVoucherConfig());
        modelBuilder.ApplyConfiguration(new IndividualReferralCardConfig());
        modelBuilder.ApplyConfiguration(new PickupLocationConfig());
        modelBuilder.ApplyConfiguration(new AssessorConfig());
        modelBuilder.ApplyConfiguration(new VoucherRequestConfig());

        // If no other part of this partial class implements the hook, this call does nothing.
        OnModelCreatingPartial(modelBuilder);
    }

    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
