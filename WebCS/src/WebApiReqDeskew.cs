/*
 * Deskew request built from line segments and an angle limit. The only constructor takes both and
 * keeps the list reference as passed, not a copy.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiReqDeskew : WebApiReq
    {
        public float maxAngle;
        public List<WebLine> lineSegList;

        public WebApiReqDeskew(float maxAngle, List<WebLine> lineSegList)
        {
            this.maxAngle = maxAngle;
            this.lineSegList = lineSegList;
        }
    }
}
