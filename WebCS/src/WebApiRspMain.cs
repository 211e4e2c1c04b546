/*
 * Login reply: auth id, access token and token expiry, all empty strings until filled.
 */
namespace WebCS
{
    public class WebApiRspMain : WebApiRsp
    {
        public string authId = "";
        public string accToken = "";
        public string accExpire = "";
    }
}
