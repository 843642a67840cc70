/*
 * Reservers is a plain record for one product line: a code, a name, two quantities and a date kept
 * as text, with no logic of its own.
 */
namespace welraria.member.admin.Models
{
    public class Reservers
    {
        private string _goodSN;//商品编码

        public string GoodSN
        {
            get { return _goodSN; }
            set { _goodSN = value; }
        }
        private string _goodName;//商品名称

        public string GoodName
        {
            get { return _goodName; }
            set { _goodName = value; }
        }
        private int _goodNum;//商品购买数量

        public int GoodNum
        {
            get { return _goodNum; }
            set { _goodNum = value; }
        }
        private int _memberNum;//商品理论数量

        public int MemberNum
        {
            get { return _memberNum; }
            set { _memberNum = value; }
        }
        /// <summary>
        /// Stored as a string rather than a DateTime, so any formatting or parsing happens wherever
        /// it is set or read.
        /// </summary>
        private string _dateTime;

        public string dateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }
    }
}
