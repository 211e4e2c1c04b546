/*
 * Crop check reply with a pass flag that is false by default.
 */
namespace WebCS
{
    public class WebApiRspCropCheck: WebApiRsp
    {
        public bool pass = false;
    }
}
