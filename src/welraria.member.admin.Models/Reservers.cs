namespace welraria.member.admin.Models
{
    public class Reservers
    {
        private string _gb;//商品编码

        public string GoodSN
        {
            get { return _gb; }
            set { _gb = value; }
        }
        private string _gn;//商品名称

        public string GoodName
        {
            get { return _gn; }
            set { _gn = value; }
        }
        private int _gnu;//商品购买数量

        public int GoodNum
        {
            get { return _gnu; }
            set { _gnu = value; }
        }
        private int _mnu;//商品理论数量

        public int MemberNum
        {
            get { return _mnu; }
            set { _mnu = value; }
        }
        private string _dt;

        public string dateTime
        {
            get { return _dt; }
            set { _dt = value; }
        }
    }
}
