using Abp.AutoMapper;
using Abp.Modules;

namespace ZalbeTor.DoLI
{
    /// <summary>
    /// The library's ABP module: depending on AbpAutoMapperModule puts this assembly among the
    /// scanned ones, so the object mapper gets a map for each [AutoMap], [AutoMapFrom] and
    /// [AutoMapTo] type of the library.
    /// </summary>
    [DependsOn(typeof(AbpAutoMapperModule))]
    public class DoLIModule : AbpModule
    {
    }
}
