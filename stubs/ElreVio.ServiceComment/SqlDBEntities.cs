// Stand-in client of the shop's numbering service (ProduceDataService.svc), which cannot be had
// here: its SqlTableGrowth set (the next number of each table) is a table of the program's database
// (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.ServiceComment
{
    public class SqlDBEntities : ServiceContext
    {
        public SqlDBEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<SqlTableGrowth> SqlTableGrowth { get { return CreateQuery<SqlTableGrowth>("SqlTableGrowth"); } }
    }

    /// <summary>表的流水号</summary>
    [DataServiceKey("TableName")]
    public class SqlTableGrowth
    {
        public string TableName { get; set; }
        public int? Number { get; set; }
    }
}
