namespace ZalbeTor.DoLI.SendingsServices
{
    /// <summary>
    /// Sera utilisé lors de la considération d'un envoi à réaliser par votre application. Par exemple le paramétrage d'un serveur de fax sortant.
    /// </summary>
    public class ProvideSenderService : DeliveryService
    {
    }
}
