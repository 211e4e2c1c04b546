/*
 * Area crop check request: a mask mean, src and ext sizes, and a fill area.
 */
namespace WebCS
{
    public class WebApiReqCropCheckArea : WebApiReq
    {
        public double maskSrcOriMean;
        public int srcWidth;
        public int srcHeight;
        public int extWidth;
        public int extHeight;
        public double fillArea;
    }
}
