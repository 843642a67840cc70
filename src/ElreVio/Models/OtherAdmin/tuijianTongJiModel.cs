/*
 * Carries a list of per-user rows, each pairing a user name and real name with an integer
 * tuiCount; the outer model only holds the list and computes nothing.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.OtherAdmin
{
    public class tuijianTongJiModel
    {
        private List<tuijianList> _listTuiJian;

        public List<tuijianList> listTuiJian
        {
            get { return _listTuiJian; }
            set { _listTuiJian = value; }
        } 
    }

    public class tuijianList
    {
        private string _uName;

        public string uName
        {
            get { return _uName; }
            set { _uName = value; }
        }
        private string _uRealName;

        public string uRealName
        {
            get { return _uRealName; }
            set { _uRealName = value; }
        }
        /// <summary>
        /// Defaults to 0 when never set, so a missing count reads as zero.
        /// </summary>
        private int _tuiCount;

        public int tuiCount
        {
            get { return _tuiCount; }
            set { _tuiCount = value; }
        }
    }
}
