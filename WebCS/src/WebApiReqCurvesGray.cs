/*
 * Gray curves request with one point list, null until the caller sets it.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqCurvesGray : WebApiReq
    {
        public List<WebPoint> points = null;
    }
}
