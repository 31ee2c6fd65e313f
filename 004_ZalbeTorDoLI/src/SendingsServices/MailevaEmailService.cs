namespace ZalbeTor.DoLI.SendingsServices
{
    /// <summary>
    /// Service proposé par la société Maileva permettant l'envoi de mail en émettant via leur serveur mail. En complément permet un dépôt FTP 
    /// </summary>
    public class MailevaEmailService : MailevaService
    {
    }
}
