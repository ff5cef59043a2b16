/*
 * Abstract base that gives derived DTO types a shared, overridable integer Id.
 */
namespace DTO
{
    public abstract class AbstractCommonDTO
    {
        public virtual int Id { get; set; }

    }
}
