/*
 * Delivery branch of SendingsService, adding DeliveryMethodName and a 64-character limit constant
 * for it.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class DeliveryService : SendingsService
    {
        public const int MaxDeliveryMethodNameLength = 64;

        public string DeliveryMethodName { get; set; }
    }
}
