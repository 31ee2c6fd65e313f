/*
 * Runs the library once as a console program: it bootstraps the library's ABP module, resolves the
 * object mapper and passes it to each DTO call, printing what each step produced. The mapper can
 * be resolved only after Initialize, so the order of these steps matters.
 */
using System;
using Abp;
using Abp.ObjectMapping;
using ZalbeTor.DoLI;
using ZalbeTor.DoLI.Sendings.Dto;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.SendingsServices.Dto;

// ZalbeTor.DoLI example: the object mapper configured by ABP from the library's [AutoMap]
// attributes, a sendings service mapped to its edit DTO and back, a search input normalized.
using (var bootstrapper = AbpBootstrapper.Create<DoLIModule>())
{
    bootstrapper.Initialize();
    var mapper = bootstrapper.IocManager.Resolve<IObjectMapper>();

    var service = new MailevaService { Id = 7, TypeName = MailevaService.TypeNameValue, Name = "Courrier", DeliveryMethodName = "Lettre verte" };
    SendingsServiceEditDto dto = new MailevaServiceEditDto().GetDto(mapper, service);
    // The cast assumes GetDto returned a DeliveryServiceEditDto; any other type would throw
    // InvalidCastException here.
    Console.WriteLine($"{service.GetType().Name} -> {dto.GetType().Name}: Id={dto.Id} Name={dto.Name} DeliveryMethodName={((DeliveryServiceEditDto)dto).DeliveryMethodName}");

    dto.Name = "Courrier recommandé";
    SendingsService back = dto.Map(mapper);
    Console.WriteLine($"{dto.GetType().Name} -> {back.GetType().Name}: Id={back.Id} Name={back.Name} TypeName={back.TypeName}");

    // Unlike the call above, this passes the existing service as a target, and the next line reads
    // Name from that same object.
    dto.Map(mapper, service);
    Console.WriteLine($"{dto.GetType().Name} onto the {service.GetType().Name}: Name={service.Name}");

    var input = new GetSendingsInput();
    input.Normalize();
    Console.WriteLine($"{input.GetType().Name} normalized: Sorting=\"{input.Sorting}\" SkipCount={input.SkipCount} MaxResultCount={input.MaxResultCount}");
}
