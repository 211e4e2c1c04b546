/*
 * Colour curves reply holding a byte table of 3 rows with 256 entries each.
 */
namespace WebCS
{
    public class WebApiRspCurvesColor : WebApiRsp
    {
        public byte[,] table = new byte[3, 256];
    }
}
