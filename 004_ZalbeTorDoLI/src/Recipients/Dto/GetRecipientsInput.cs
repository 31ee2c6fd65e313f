/*
 * Recipient list query whose constructor switches the CheckDigiposteState flag off. Its Normalize,
 * run by ABP on the input before the service method, supplies a default sort.
 */
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class GetRecipientsInput : GetRecipientsInputBase, IShouldNormalize
    {
        public GetRecipientsInput()
        {
            CheckDigiposteState = false;
        }

        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                // Null or empty Sorting becomes this user name then surname order; any value the
                // caller sent is kept.
                Sorting = "User.Name,User.Surname";
            }
        }
    }
}
