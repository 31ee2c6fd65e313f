/*
 * View model that receives a message through a write-only property and reports whether the user is
 * prompted.
 */
using CALRITRA.Compagnons.VALMETOR.Events;

namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface IPrintProcessingMessageViewModel
    {
        IPrintProcessingMessage Message { set; }
        bool UserIsPrompted { get; }
    }
}
