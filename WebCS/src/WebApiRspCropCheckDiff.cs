/*
 * Difference crop check reply whose pass flag stays false until the service sets it.
 */
namespace WebCS
{
    public class WebApiRspCropCheckDiff : WebApiRsp
    {
        public bool pass = false;
    }
}
