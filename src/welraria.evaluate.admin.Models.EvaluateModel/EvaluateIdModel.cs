
/*
 * Pairs an integer id with an Evaluate service record.
 */
namespace welraria.evaluate.admin.Models.EvaluateModel
{
    public class  EvaluateIdModel
    {
        public int eid { get; set; }
        public ElreVio.EvaluateService.Evaluate evaluate { get; set; }
    }
}
