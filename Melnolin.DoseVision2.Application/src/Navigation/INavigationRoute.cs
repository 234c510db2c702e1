namespace Melnolin.DoseVision2.Application.Navigation
{
    /// <summary>
    /// A place in the user interface; handed in by the program that uses this library.
    /// </summary>
    public interface INavigationRoute
    {
    }
}
