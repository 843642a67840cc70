// Stand-in of the helper that reads the shop's area service (see stubs/ElreVio.PSAService).
using System;
using System.Linq;
using ElreVio.PSAService;

namespace ServiceHelper
{
    public static class PSAEntityManager
    {
        public static IQueryable<T> GetList<T>(string entitySetName) where T : class
        {
            return new PSAEntities(new Uri("http://127.0.0.1:8080/PSAService.svc/")).CreateQuery<T>(entitySetName);
        }
    }
}
