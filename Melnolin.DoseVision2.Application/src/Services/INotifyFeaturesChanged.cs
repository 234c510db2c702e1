/*
 * A single parameterless callback, OnFeaturesChanged, with no return value.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    public interface INotifyFeaturesChanged
    {
        void OnFeaturesChanged();
    }
}
