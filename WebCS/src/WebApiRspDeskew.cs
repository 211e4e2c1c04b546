/*
 * Deskew reply with one float angle, 0 until the service sets it.
 */
namespace WebCS
{
    public class WebApiRspDeskew : WebApiRsp
    {
        public float angle = 0;
    }
}
