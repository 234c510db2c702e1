// Stands in for the application-feedback web service behind Melnolin.ApplicationFeedback.Sdk: it knows one
// application, whose id and secret it is started with (Feedback:ApplicationId, Feedback:ApplicationSecret),
// and keeps the feedback threads it is sent in memory.
namespace Melnolin.Stubs.Servers;

public static class FeedbackService
{
    record FeedbackThread(Guid Id, string Submitter, string Subject, string Text, byte? Rating);

    public static void Map(WebApplication app)
    {
        var applicationId = app.Configuration.GetValue<Guid>("Feedback:ApplicationId");
        var secret = app.Configuration.GetValue<Guid>("Feedback:ApplicationSecret");
        var threads = new List<FeedbackThread>();

        var sdk = app.MapGroup("feedback/api/v1/sdk").AddEndpointFilter(async (context, next) =>
            Guid.TryParse(context.HttpContext.Request.Headers["X-MelnolinApplicationSecret"], out var sent) && sent == secret
                ? await next(context) : Results.Unauthorized());

        sdk.MapGet("applicationExists/{id:guid}", (Guid id) => id == applicationId);
        sdk.MapGet("application/{id:guid}/feedback/", (Guid id) =>
        {
            if (id != applicationId) return Results.NotFound();
            lock (threads) return Results.Ok(threads.Select(t => t.Subject).Distinct().ToList());
        });
        sdk.MapPost("application/{id:guid}/feedback/", (Guid id, FeedbackThread thread) =>
        {
            if (id != applicationId) return Results.NotFound();
            thread = thread with { Id = Guid.NewGuid() };
            lock (threads) threads.Add(thread);
            return Results.Ok(thread.Id);
        });
    }
}
