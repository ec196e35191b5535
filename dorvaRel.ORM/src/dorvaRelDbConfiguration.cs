/*
 * When dorvaRelRepository.IsAzureDatabase is true, sets SqlAzureExecutionStrategy for
 * System.Data.SqlClient, so transient Azure SQL errors are retried; otherwise the default strategy
 * is used.
 */
using System.Data.Entity;
using System.Data.Entity.SqlServer;

namespace dorvaRel.ORM
{
    public class dorvaRelDbConfiguration : DbConfiguration
    {
        public dorvaRelDbConfiguration()
        {
            if (dorvaRelRepository.IsAzureDatabase)
            {
                SetExecutionStrategy(
                  "System.Data.SqlClient", () => new SqlAzureExecutionStrategy());
            }
        }
    }
}
