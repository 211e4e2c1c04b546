/*
 * Base reply whose code starts as fail, so a reply never filled in reads as failure.
 */
namespace WebCS
{
    public enum WebApiRspCode
    {
        fail = -1,
        success = 0
    }

    public class WebApiRsp
    {
        public WebApiRspCode code = WebApiRspCode.fail;
        public string msg = "";
    }
}
