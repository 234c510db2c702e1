/*
 * Tests environment switching and feedback submission against a CloudStandIn server that each test
 * starts and disposes. The environment test switches twice, counts the change events, and checks
 * that the API client uses the custom URL both at once and in a service provider rebuilt over the
 * same data folder. The feedback tests check the server's recorded state and the single
 * notification, with the server running and then stopped.
 */
using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.OpenApi;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Tests.Application.Cloud;

public sealed class EnvironmentAndFeedbackTests
{
    [Fact]
    public async Task EnvironmentsAreListedSwitchedAndTheCustomAddressIsUsedAtOnceAndAfterARestart()
    {
        await using var cloud = await CloudStandIn.Start();
        var application = await cloud.StartApplication();
        var manager = application.GetRequiredService<IDoseVisionEnvironmentManager>();
        var changes = 0;
        // Counts change events so the test can show that each of the two switches below raises
        // exactly one.
        manager.ActiveEnvironmentChanged += (_, _) => changes++;
        Assert.Equal(new[] { "Production", "UAT", "Development", "Docker", "Custom" }, manager.GetEnvironments().Select(x => x.Name));

        // Index 1 is UAT in the order asserted above, because the environment is picked by its
        // position.
        manager.SetActiveEnvironment(manager.GetEnvironments()[1]);
        Assert.Equal("UAT", manager.GetActiveEnvironment()?.Name);
        // Setting a custom address also makes Custom the active environment, which is the second
        // counted change.
        manager.SetCustomEnvironment("http://127.0.0.1:1/");
        Assert.Equal(("Custom", "http://127.0.0.1:1/"), (manager.GetActiveEnvironment()?.Name, manager.GetActiveEnvironment()?.Url));

        Assert.Equal(2, changes);
        Assert.Equal("http://127.0.0.1:1/", application.GetRequiredService<IDoseVisionApi>().Url);
        // This provider is built afresh with the CloudStandIn URL, yet the custom address still
        // wins, so the choice must come from the data folder.
        await using var restarted = Examples.ApplicationExample.BuildServices(cloud.ApiUrl, "none", cloud.DataFolder);
        Assert.Equal("http://127.0.0.1:1/", restarted.GetRequiredService<IDoseVisionApi>().Url);
    }

    [Fact]
    public async Task FeedbackIsSentAndTheSuccessIsShown()
    {
        await using var cloud = await CloudStandIn.Start();
        var feedback = (await cloud.StartApplication()).GetRequiredService<IFeedbackService>();

        Assert.True(await feedback.Submit(new FeedbackItem { Name = "Ann", Email = "ann@example.org", Subject = "Battery", Details = "Lasts a week" }));

        Assert.Equal("Battery", (await cloud.State()).GetProperty("Feedback")[0].GetProperty("Subject").GetString());
        Assert.Equal((NotificationId.FeebackItemSuccessfullySubmitted, BootstrapAlertType.Info), cloud.Notifications.Single());
    }

    [Fact]
    public async Task FeedbackToAnUnreachableServiceFailsAndTheFailureIsShown()
    {
        await using var cloud = await CloudStandIn.Start();
        var feedback = (await cloud.StartApplication()).GetRequiredService<IFeedbackService>();
        // With the server stopped, Submit returns false and the notification uses the Danger alert
        // type.
        await cloud.Server.StopAsync();

        Assert.False(await feedback.Submit(new FeedbackItem { Name = "Ann", Subject = "Battery", Details = "Lasts a week" }));

        Assert.Equal((NotificationId.FeebackItemFailed, BootstrapAlertType.Danger), cloud.Notifications.Single());
    }
}
