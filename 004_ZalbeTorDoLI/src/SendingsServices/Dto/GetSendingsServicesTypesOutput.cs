/*
 * One available sending service type: its type name, display name and category.
 */
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    public class GetSendingsServicesTypesOutput
    {
        public string TypeName { get; set; }
        public string DisplayTypeName { get; set; }
        public SendingServiceCategory Category { get; set; }
    }
}
