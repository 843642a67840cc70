/*
 * Carries a list of order numbers, a message and a barcode together.
 */
using System.Collections.Generic;

namespace ElreVio.Models.Allot
{
    public class FindOrderModel
    {
        public List<int> listOrderSN { get; set; }
        public string msg { get; set; }
        public string BarCode { get; set; }
    }
}
