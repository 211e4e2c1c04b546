/*
 * Brightness/contrast reply for colour images, holding a byte lookup table sized 256 × 3.
 */
namespace WebCS
{
    public class WebApiRspBCColor : WebApiRsp
    {
        public byte[] table = new byte[256 * 3];
    }
}
