/*
 * Hole check reply returning rectangles, an empty list unless the service fills it.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiRspNoHoleCheck : WebApiRsp
    {
        public List<WebRect> holes = new List<WebRect>();
    }
}
