/*
 * Crop check request of widths, heights and thresholds grouped by the prefixes s, e and m. All of
 * them default to zero.
 */
namespace WebCS
{
    public class WebApiReqCropCheck : WebApiReq
    {
        public int sWidth;
        public int sHeight;
        public float sFillThresh;
        public float sSelMean;
        public float sMaskMean;
        public int eWidth;
        public int eHeight;
        public int eFillArea;
        public int mWidth;
        public int mHeight;
    }
}
