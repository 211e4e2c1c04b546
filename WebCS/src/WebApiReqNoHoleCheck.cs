/*
 * Hole check request carrying rectangles, an empty list rather than null by default.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqNoHoleCheck : WebApiReq
    {
        public List<WebRect> holes = new List<WebRect>();
    }
}
