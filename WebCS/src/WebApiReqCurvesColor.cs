/*
 * Colour curves request with point lists for rgb, red, green and blue, each null until set.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqCurvesColor : WebApiReq
    {
        public List<WebPoint> rgb = null;
        public List<WebPoint> red = null;
        public List<WebPoint> green = null;
        public List<WebPoint> blue = null;
    }
}
