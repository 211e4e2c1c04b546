/*
 * Curve reply holding 256 double values, unlike the byte tables of other replies.
 */
namespace WebCS
{
    public class WebApiRspCurvesCurve : WebApiRsp
    {
        public double[] table = new double[256];
    }
}
