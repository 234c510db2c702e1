/*
 * Keeps track of which stored environment is active and caches its URL in BaseUrl. Each method
 * opens a new context from the factory. The constructor and GetActiveEnvironment fall back to the
 * first stored environment when none is flagged active. The two setters clear the old flag, flag
 * the new entry, update BaseUrl and save, then raise ActiveEnvironmentChanged.
 */
namespace Melnolin.DoseVision2.Application.OpenApi;

using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

public sealed class DoseVisionEnvironmentManager : IDoseVisionEnvironmentManager
{
    private readonly IDoseVisionDbContextFactory _doseVisionDbContextFactory;
    public DoseVisionEnvironmentManager(IDoseVisionDbContextFactory doseVisionDbContextFactory)
    {
        _doseVisionDbContextFactory = doseVisionDbContextFactory;
        var context = doseVisionDbContextFactory.Create();
        // With no row flagged active, the first row is used; with no rows at all, BaseUrl stays
        // null.
        EnvironmentEntity? activeEnv = context.Environments.FirstOrDefault(x => x.Active) ?? context.Environments.FirstOrDefault();
        // Set here at startup and updated by SetActiveEnvironment and SetCustomEnvironment.
        BaseUrl = activeEnv?.Url;
    }
    public string? BaseUrl { get; private set; }
    public DoseVisionEnvironment[] GetEnvironments() =>
        _doseVisionDbContextFactory.Create().Environments.Select(x => new DoseVisionEnvironment { Name = x.Name, Url = x.Url, Colour = x.Colour }).ToArray();

    public DoseVisionEnvironment? GetActiveEnvironment()
    {
        var context = _doseVisionDbContextFactory.Create();

        var activeEnvironment = context.Environments.FirstOrDefault(x => x.Active) ?? context.Environments.FirstOrDefault();
        return activeEnvironment is null
            ? null
            : new DoseVisionEnvironment { Name = activeEnvironment.Name, Url = activeEnvironment.Url, Colour = activeEnvironment.Colour };
    }

    public void SetActiveEnvironment(DoseVisionEnvironment environment)
    {
        var context = _doseVisionDbContextFactory.Create();

        var previousActiveEnvironment = context.Environments.FirstOrDefault(x => x.Active);
        // The cleared flag is only saved by the SaveChanges call below, so it persists only when a
        // new entry is found.
        if (previousActiveEnvironment is not null) previousActiveEnvironment.Active = false;

        // Matches on Name alone; if several rows share a name, the first one found is activated.
        var newActiveEnvironment = context.Environments.FirstOrDefault(x => x.Name == environment.Name);

        if (newActiveEnvironment is not null) 
        {
            newActiveEnvironment.Active = true;
            BaseUrl = newActiveEnvironment.Url;
            context.SaveChanges();
        }

        this.ActiveEnvironmentChanged?.Invoke(this, EventArgs.Empty);
    }

    public void SetCustomEnvironment(string url)
    {
        var context = _doseVisionDbContextFactory.Create();
        var previousActiveEnvironment = context.Environments.FirstOrDefault(x => x.Active);
        if (previousActiveEnvironment is not null) previousActiveEnvironment.Active = false;

        // The custom entry is one stored row found by a fixed Id. Its Url is overwritten with the
        // given value.
        var customEnvironment = context.Environments.FirstOrDefault(x => x.Id == Guid.Parse("6e64d346-8707-43b5-b415-0b7f741f6797"));

        if (customEnvironment is not null)
        {
            customEnvironment.Active = true;
            customEnvironment.Url = url;
            BaseUrl = url;
            context.SaveChanges();
        }

        // Raised even when no row matched, in which case BaseUrl is left as it was.
        this.ActiveEnvironmentChanged?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler? ActiveEnvironmentChanged;
}
