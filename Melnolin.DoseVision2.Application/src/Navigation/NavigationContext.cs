namespace Melnolin.DoseVision2.Application.Navigation {
  /// <summary>
  /// Represents a navigation context to use with an <see cref="INavigationService"/>
  /// as part of performing navigation to navigation routes. Depending on the
  /// route selected a parameter may also be passed to requested navigation routes.
  /// </summary>
  /// <param name="Route">The requested navigation route.</param>
  /// <param name="Parameter">Optional parameter related to the navigation request.</param>
  public sealed record NavigationContext
    (INavigationRoute Route, object Parameter = null)
    : INavigationContext {
  }
}
