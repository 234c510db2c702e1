/*
 * Tests the feedback client against a stub feedback server started in-process. xUnit makes a class
 * instance per test and calls InitializeAsync before the test and DisposeAsync after it, so every
 * test talks to a fresh server with no stored feedback. Clients come either from configuration
 * through dependency injection or from the SDK's static factories.
 */
using Melnolin.ApplicationFeedback.ClientCore;
using Melnolin.ApplicationFeedback.Sdk;
using Melnolin.ApplicationFeedback.Sdk.Exceptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using FeedbackSdk = Melnolin.ApplicationFeedback.Sdk.ApplicationFeedback;

namespace Melnolin.Tests.Feedback;

public sealed class ApplicationFeedbackTests : IAsyncLifetime
{
    /// <summary>
    /// These are created once and shared by every test. Each server is started with this pair, so
    /// any other Guid is a mismatched secret.
    /// </summary>
    private static readonly Guid AppId = Guid.NewGuid(), Secret = Guid.NewGuid();
    private WebApplication server;
    private Uri endpoint;

    private static async Task<(WebApplication, Uri)> StartService()
    {
        // Port 0 lets the operating system choose a free port, so the endpoint is read from
        // app.Urls after start.
        var app = await Stubs.Servers.Program.StartAsync("--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default", "Warning",
            "--Feedback:ApplicationId", AppId.ToString(), "--Feedback:ApplicationSecret", Secret.ToString());
        return (app, new Uri(app.Urls.First() + "/feedback/api/v1/"));
    }

    public async Task InitializeAsync() => (server, endpoint) = await StartService();

    public async Task DisposeAsync() => await server.DisposeAsync();

    [Fact]
    public async Task ClientRegisteredFromConfigurationSubmitsFeedbackAndListsSubjects()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ApplicationFeedbackClient:ApiEndPoint"] = endpoint.ToString(),
            ["ApplicationFeedbackClient:ApplicationId"] = AppId.ToString(),
            ["ApplicationFeedbackClient:ApplicationSecret"] = Secret.ToString(),
        }).Build();
        var services = new ServiceCollection().AddSingleton<IConfiguration>(configuration);
        // The extension is given no settings directly. The endpoint, id and secret reach it only
        // through the IConfiguration singleton registered above.
        services.AddApplicationFeedbackClient();
        var sdk = services.BuildServiceProvider().GetRequiredService<IApplicationFeedbackSdk>();

        Assert.NotEqual(Guid.Empty, await sdk.SubmitFeedbackAsync("Ann", "Battery", "Lasts a week", 5));
        Assert.Equal(new[] { "Battery" }, await sdk.GetFeedbackThreadSubjectsAsync());
    }

    [Fact]
    public async Task CreateSdkInstanceAsyncChecksTheApplication()
    {
        var sdk = await FeedbackSdk.CreateSdkInstanceAsync(AppId, Secret, endpoint);

        Assert.Empty(await sdk.GetFeedbackThreadSubjectsAsync());
    }

    [Fact]
    public async Task AWrongSecretIsRefused()
    {
        var wrong = Guid.NewGuid();
        // The async factory checks the application with the server and throws on the wrong secret.
        // The synchronous factory below does no check, and its calls then return Guid.Empty and an
        // empty list instead of throwing.
        await Assert.ThrowsAsync<ApplicationDoesNotExistException>(() => FeedbackSdk.CreateSdkInstanceAsync(AppId, wrong, endpoint));

        var sdk = FeedbackSdk.CreateSdkInstance(AppId, wrong, endpoint);
        Assert.Equal(Guid.Empty, await sdk.SubmitFeedbackAsync("Ann", "Battery", "Lasts a week"));
        Assert.Empty(await sdk.GetFeedbackThreadSubjectsAsync());
    }

    [Theory]
    [InlineData("", "Battery", "Lasts a week", "submitter")]
    [InlineData("Ann", " ", "Lasts a week", "subject")]
    [InlineData("Ann", "Battery", null, "text")]
    public void EmptyFieldsAreRefusedBeforeSending(string submitter, string subject, string text, string parameter)
    {
        var sdk = FeedbackSdk.CreateSdkInstance(AppId, Secret, endpoint);

        // The returned task is discarded and Assert.Throws is used, so the ArgumentException must
        // be thrown when the method is called, not stored in the task.
        Assert.Equal(parameter, Assert.Throws<ArgumentException>(() => { _ = sdk.SubmitFeedbackAsync(submitter, subject, text); }).ParamName);
    }

    [Fact]
    public async Task InstancesOnTheDefaultClientKeepTheirOwnEndpoints()
    {
        var first = FeedbackSdk.CreateSdkInstance(AppId, Secret, endpoint);
        await first.SubmitFeedbackAsync("Ann", "First", "Text");
        var (other, otherEndpoint) = await StartService();
        await using (other)
        {
            var second = FeedbackSdk.CreateSdkInstance(AppId, Secret, otherEndpoint);
            await second.SubmitFeedbackAsync("Bob", "Second", "Text");

            // Only "First" is listed, which shows the first instance still uses its own server
            // after a second server was started and given feedback.
            Assert.Equal(new[] { "First" }, await first.GetFeedbackThreadSubjectsAsync());
        }
    }
}
