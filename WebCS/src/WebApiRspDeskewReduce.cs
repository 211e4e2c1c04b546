/*
 * Image deskew reply: a validity flag, false by default, and the angle.
 */
namespace WebCS
{
    public class WebApiRspDeskewReduce : WebApiRsp
    {
        public bool valid = false;
        public float angle = 0;
    }
}
