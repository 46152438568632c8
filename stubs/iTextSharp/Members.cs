// Stand-in: the two iTextSharp members that the code calls and that the iTextSharp.LGPLv2.Core port lacks,
// handing on to the port.
namespace iTextSharp.text
{
    public static class PortMembers
    {
        extension(BaseColor)
        {
            public static BaseColor WHITE => new BaseColor(255, 255, 255);
        }

        extension(Paragraph)
        {
            public static int ALIGN_CENTER => Element.ALIGN_CENTER;
        }
    }
}
