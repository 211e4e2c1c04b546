/*
 * Manual crop request: the rectangle iRect plus four width/height pairs with the prefixes s, c, p
 * and m. The only constructor takes all nine values in field order, so adding a field means
 * updating the constructor and every caller.
 */
namespace WebCS
{
    public class WebApiReqManCrop : WebApiReq
    {
        public WebRect iRect;
        public int sWidth;
        public int sHeight;
        public int cWidth;
        public int cHeight;
        public int pWidth;
        public int pHeight;
        public int mWidth;
        public int mHeight;

        public WebApiReqManCrop(WebRect iRect, int sWidth, int sHeight, int cWidth, int cHeight, int pWidth, int pHeight, int mWidth, int mHeight)
        {
            this.iRect = iRect;
            this.sWidth = sWidth;
            this.sHeight = sHeight;
            this.cWidth = cWidth;
            this.cHeight = cHeight;
            this.pWidth = pWidth;
            this.pHeight = pHeight;
            this.mWidth = mWidth;
            this.mHeight = mHeight;
        }
    }
}
