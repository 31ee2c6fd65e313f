using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Souhaite confirmer l'envoi et indiquer si les envelopes sont enregistrées ou mise en cours de constitution
    /// </summary>
    public class SaveSendingInput : EntityDto<string>
    {
        public SaveSendingInput()
        {
            // Equal to the bool default; approvers are only notified when asked.
            NotifyApprovers = false;
        }
        public bool NotifyApprovers { get; set; }
    }
}
