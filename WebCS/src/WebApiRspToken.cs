/*
 * Token reply holding a new access token and its expiry, both strings.
 */
namespace WebCS
{
    public class WebApiRspToken : WebApiRsp
    {
        public string accToken = "";
        public string accExpire = "";
    }
}
