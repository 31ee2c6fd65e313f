/*
 * Verifies the object mappings a host gets after starting the module. Each service edit form turns
 * a service of its own kind into a form of its own type and back, the base forms map nothing, and
 * an operator maps to a list row with its user's full name and phone. All tests share one mapper,
 * built when the class is first used, so module start-up runs once for the whole class.
 */
using System;
using Abp;
using Abp.ObjectMapping;
using Xunit;
using ZalbeTor.DoLI.Authorization.Users;
using ZalbeTor.DoLI.Operators;
using ZalbeTor.DoLI.Senders.Dto;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Tests
{
    public class MappingTests
    {
        // The object mapper as an ABP host gets it: configured from the library's [AutoMap] attributes.
        private static readonly IObjectMapper Mapper = StartAbp();

        /// <summary>
        /// The mapper is resolved only after Initialize has set up the module and the mappings from
        /// its attributes.
        /// </summary>
        private static IObjectMapper StartAbp()
        {
            var bootstrapper = AbpBootstrapper.Create<DoLIModule>();
            bootstrapper.Initialize();
            return bootstrapper.IocManager.Resolve<IObjectMapper>();
        }

        /// <summary>
        /// Each pair links an edit form to the one service type it handles, and the theory below
        /// runs the full round trip for every pair.
        /// </summary>
        public static TheoryData<Type, Type> EditDtos => new TheoryData<Type, Type>
        {
            { typeof(EmailServiceEditDto), typeof(EmailService) },
            { typeof(MailevaServiceEditDto), typeof(MailevaService) },
            { typeof(MailevaDigiposteServiceEditDto), typeof(MailevaDigiposteService) },
            { typeof(MailevaChorusServiceEditDto), typeof(MailevaChorusService) },
            { typeof(MailevaEmailServiceEditDto), typeof(MailevaEmailService) },
            { typeof(MailevaArchivingServiceEditDto), typeof(MailevaArchivingService) },
            { typeof(ProvideSenderServiceEditDto), typeof(ProvideSenderService) },
        };

        [Theory, MemberData(nameof(EditDtos))]
        public void EditDto_MapsItsOwnKindOfServiceBothWays(Type dtoType, Type serviceType)
        {
            var service = (SendingsService)Activator.CreateInstance(serviceType);
            service.Id = 3;
            service.Name = "Courrier";
            // The blank form only chooses the mapping, so the checks are on the returned form,
            // which must have the same type as the blank one.
            var dto = ((SendingsServiceEditDto)Activator.CreateInstance(dtoType)).GetDto(Mapper, service);
            Assert.IsType(dtoType, dto);
            Assert.Equal((3, "Courrier"), (dto.Id, dto.Name));

            dto.Name = "Recommandé";
            // Map with no target builds a fresh service, while Map with a target, below, writes
            // into the existing one, so the rename reaches the original object.
            var created = dto.Map(Mapper);
            Assert.IsType(serviceType, created);
            Assert.Equal((3, "Recommandé"), (created.Id, created.Name));

            dto.Map(Mapper, service);
            Assert.Equal("Recommandé", service.Name);
        }

        [Fact]
        public void EditDto_BaseFormsMapNothingAndAnotherKindOfServiceIsRefused()
        {
            var service = new EmailService { Name = "Courriel" };
            // The three base forms, even with a changed name, return null from both calls and
            // leave the service's name as it was.
            foreach (var dto in new SendingsServiceEditDto[] { new SendingsServiceEditDto(), new DeliveryServiceEditDto(), new ArchivingServiceEditDto() })
            {
                dto.Name = "Autre";
                Assert.Null(dto.GetDto(Mapper, service));
                Assert.Null(dto.Map(Mapper));
                dto.Map(Mapper, service);
                Assert.Equal("Courriel", service.Name);
            }

            // A form given a service of another kind fails with a cast error instead of mapping.
            Assert.Throws<InvalidCastException>(() => new EmailServiceEditDto().Map(Mapper, new ProvideSenderService()));
            // The digiposte form updates through MailevaServiceEditDto's Map, so any MailevaService is taken.
            var maileva = new MailevaService();
            new MailevaDigiposteServiceEditDto { Name = "Coffre" }.Map(Mapper, maileva);
            Assert.Equal("Coffre", maileva.Name);
        }

        [Fact]
        public void OperatorListDto_GivesTheMappedUsersFullNameAndPhone()
        {
            var user = new User { Name = "Ann", Surname = "Lee", PhoneNumber = "0102030405" };
            var dto = Mapper.Map<OperatorListDto>(new Operator { Id = 1, UserId = 2, User = user });
            Assert.Equal(("Ann Lee", "0102030405", 2L), (dto.FullName, dto.PhoneNumber, dto.UserId));

            // An operator with no user gives empty strings, not null, for both the name and the
            // phone.
            var alone = Mapper.Map<OperatorListDto>(new Operator());
            Assert.Equal(("", ""), (alone.FullName, alone.PhoneNumber));
        }
    }
}
