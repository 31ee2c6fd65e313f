/*
 * Generic entity contract exposing a settable identifier of any key type.
 */
namespace ZalbeTor.DoLI.AbpRepeats.Domain.Entities
{
    public interface IEntity<TPrimaryKey>
    {
        TPrimaryKey Id { get; set; }
    }
}
