/*
 * Crop request with the point centert and a list of points. The constructor replaces the default
 * empty list with its argument, null included.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqCrop : WebApiReq
    {
        public WebPoint centert;
        public List<WebPoint> points = new List<WebPoint>();

        public WebApiReqCrop(WebPoint centert, List<WebPoint> points)
        {
            this.centert = centert;
            this.points = points;
        }
    }
}
