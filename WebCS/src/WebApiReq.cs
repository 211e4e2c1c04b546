/*
 * Base request fields every request inherits: version, app id, auth id and token, all empty.
 */
namespace WebCS
{
    public class WebApiReq
    {
        public string version = "";
        public string appId = "";
        public string authId = "";
        public string accToken = "";
    }
}
