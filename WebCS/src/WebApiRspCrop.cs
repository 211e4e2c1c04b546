/*
 * Crop reply holding one rectangle, all zeros until set.
 */
namespace WebCS
{
    public class WebApiRspCrop : WebApiRsp
    {
        public WebRect rect;
    }
}
