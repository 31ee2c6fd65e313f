/*
 * Base edit shape shared by the sending service DTOs, plus the request that loads one by nullable
 * Id and type name. Subclasses override its three virtual hooks to map their own concrete entity.
 * The defaults here return null or do nothing, so a caller working through a base reference gets a
 * result only from an override.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.ObjectMapping;
using ZalbeTor.DoLI.Recipients;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.Sendings.Dto;
using ZalbeTor.DoLI.Operators;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    public class GetSendingsServiceForEditInput : NullableIdDto
    {
        public string TypeName { get; set; }
    }
    
    [AutoMap(typeof(SendingsService))]
    public class SendingsServiceEditDto : NullableIdDto
    {
        /// <summary>
        /// TypeName is capped at Constants.MaxLength64 but not required; Name is both.
        /// </summary>
        [MaxLength(Constants.MaxLength64)]
        public string TypeName { get; set; }
        [Required]
        [MaxLength(Constants.MaxLength64)]
        public string Name { get; set; }

        /// <summary>
        /// Default returns null rather than mapping.
        /// </summary>
        public virtual SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return null;
        }

        /// <summary>
        /// Default returns null, so no entity is created without an override.
        /// </summary>
        public virtual SendingsService Map(IObjectMapper mapper)
        {
            return null;
        }

        /// <summary>
        /// Default leaves service unchanged.
        /// </summary>
        public virtual void Map(IObjectMapper mapper, SendingsService service)
        {
        }
    }
}
