using System.Configuration;
using System.Data.SqlClient;

namespace MoadianApplication.DataAccess
{
    /// <summary>
    /// Connection to the accounting database named in App.config.
    /// </summary>
    public class AccountantContext
    {
        /// <summary>
        /// A new, closed connection on each call; Dapper opens and closes it around each query.
        /// </summary>
        public SqlConnection GetConnection()
        {
            return new SqlConnection(ConfigurationManager.ConnectionStrings["AccountantConnection"].ConnectionString);
        }
    }
}
