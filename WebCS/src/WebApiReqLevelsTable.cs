/*
 * Levels request: input shadow, midtones and highlight, output shadow and highlight, plus a
 * 256-byte table. Highlights have no initializer, so they stay 0 unless set.
 */
namespace WebCS
{
    public class WebApiReqLevelsTable : WebApiReq
    {
        public int inputHighlight;
        public int inputShadow = 0;
        public float inputMidtones;
        public int outputHighlight;
        public int outputShadow = 0;
        public byte[] table = new byte[256];
    }
}
