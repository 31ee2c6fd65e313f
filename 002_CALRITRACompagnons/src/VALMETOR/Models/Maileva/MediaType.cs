/*
 * Delivery medium of a mailing request: paper or digital.
 */
namespace CALRITRA.Compagnons.VALMETOR.Models.Maileva
{
    public enum MediaType { Paper = 0, Digital = 1 }
}
