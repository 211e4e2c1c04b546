/*
 * Text direction for image deskewing: Row, Column or AutoDetect, numbered 0, 1 and 2.
 */
namespace WebCS
{
    public enum WebApiDeskewTextDirect
    {
        Row,
        Column,
        AutoDetect
    }
}
