/*
 * Curve request carrying control points, left null until the caller assigns a list.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqCurvesCurve : WebApiReq
    {
        public List<WebPoint> points = null;
    }
}
