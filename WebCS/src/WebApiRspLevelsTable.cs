/*
 * Levels reply returning a single 256-entry byte lookup table.
 */
namespace WebCS
{
    public class WebApiRspLevelsTable : WebApiRsp
    {
        public byte[] table = new byte[256];
    }
}
