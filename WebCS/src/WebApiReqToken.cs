/*
 * Token request that adds nothing to the shared request fields.
 */
namespace WebCS
{
    public class WebApiReqToken : WebApiReq
    {
    }
}
