/*
 * Brightness and contrast request whose only constructor takes both values, so there is no
 * parameterless one.
 */
namespace WebCS
{
    public class WebApiReqBC : WebApiReq
    {
        public int brightness = 0;
        public int contrast = 0;

        public WebApiReqBC(int brightness, int contrast)
        {
            this.brightness = brightness;
            this.contrast = contrast;
        }
    }
}
