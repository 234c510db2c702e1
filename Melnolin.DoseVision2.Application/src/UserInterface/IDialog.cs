/*
 * A dialog exposes its outcome only as an untyped object, so callers must cast it.
 */
namespace Melnolin.DoseVision2.Application.UserInterface
{
    public interface IDialog
    {
        object Result { get; }

    }
}
