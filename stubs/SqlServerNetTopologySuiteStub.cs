// Stand-in for Microsoft.EntityFrameworkCore.SqlServer.NetTopologySuite, which NuGet does not serve
// here. It only lets TDTimetableLib's SQL Server options compile: it adds no spatial type mapping,
// so the geography column of TransportPoint is not usable on SQL Server through it.
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerNetTopologySuiteStub
    {
        public static SqlServerDbContextOptionsBuilder UseNetTopologySuite(this SqlServerDbContextOptionsBuilder optionsBuilder)
            => optionsBuilder;
    }
}
