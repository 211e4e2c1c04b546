/*
 * Login request that adds a user name and password to the shared request fields.
 */
namespace WebCS
{
    public class WebApiReqMain : WebApiReq
    {
        public string user = "YOUR_USER";
        public string password = "YOUR_PASSWORD";
    }
}
