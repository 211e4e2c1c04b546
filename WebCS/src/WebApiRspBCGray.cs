/*
 * Brightness/contrast reply for gray images, holding one 256-entry byte lookup table.
 */
namespace WebCS
{
    public class WebApiRspBCGray : WebApiRsp
    {
        public byte[] table = new byte[256];
    }
}
