/*
 * Area crop check reply: a pass flag, false by default, and an integer area threshold.
 */
namespace WebCS
{
    public class WebApiRspCropCheckArea : WebApiRsp
    {
        public bool pass = false;
        public int areaThreshold = 0;
    }
}
