// Stand-in for Microsoft.EntityFrameworkCore.SqlServer's UseSqlServer: no SQL Server runs on these machines,
// so the connection string is a SQLite one and the options are handed on to the SQLite provider.
namespace Microsoft.EntityFrameworkCore;

public static class SqlServerDbContextOptionsExtensions
{
    public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        => optionsBuilder.UseSqlite(connectionString);
}
