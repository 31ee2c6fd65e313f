/*
 * Archiving branch of SendingsService, inheriting its Id, TypeName and Name.
 */
namespace ZalbeTor.DoLI.SendingsServices
{
    public class ArchivingService : SendingsService
    {
    }
}
