/*
 * View model pairing a consult id with a Consult object, exposed as two plain properties that are
 * not kept in step with each other.
 */
using ElreVio.ConsultService;
namespace welraria.evaluate.admin.Models.ConsultModel
{
    public class ConsultDetailModel
    {
        int _cid;
        Consult _consult;
        public int cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        public Consult consult
        {
            get { return _consult; }
            set { _consult = value; }
        }
    }
}
