/*
 * Manual crop reply returning the rectangle cRect, zero-filled by default.
 */
namespace WebCS
{
    public class WebApiRspManCrop : WebApiRsp
    {
        public WebRect cRect;
    }
}
