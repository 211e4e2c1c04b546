/*
 * Gray curves reply holding one 256-entry byte lookup table.
 */
namespace WebCS
{
    public class WebApiRspCurvesGray : WebApiRsp
    {
        public byte[] table = new byte[256];
    }
}
