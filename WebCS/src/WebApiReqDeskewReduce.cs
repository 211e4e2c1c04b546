/*
 * Deskew request built from an image payload instead of line segments, with an angle limit and a
 * text direction. The constructor keeps the image reference as passed.
 */
namespace WebCS
{
    public class WebApiReqDeskewReduce : WebApiReq
    {
        public WebApiImg image;
        public float maxAngle;
        public WebApiDeskewTextDirect textDirect;

        public WebApiReqDeskewReduce(WebApiImg image, float maxAngle, WebApiDeskewTextDirect textDirect)
        {
            this.image = image;
            this.maxAngle = maxAngle;
            this.textDirect = textDirect;
        }
    }
}
