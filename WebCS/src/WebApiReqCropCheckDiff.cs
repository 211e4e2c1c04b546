/*
 * Difference crop check request carrying two sums, both starting at zero.
 */
namespace WebCS
{
    public class WebApiReqCropCheckDiff : WebApiReq
    {
        public double maskSrcOriInvSum = 0;
        public double diffSum = 0;
    }
}
