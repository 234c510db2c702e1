/*
 * Tests sign-in, session restore, token refresh, sign-out, the single sign-on connectivity check
 * and licensed features against a CloudStandIn server. Each test adds users to the server, starts
 * the application and drives IDoseVisionUserManager, then inspects the token store, the user store
 * or the server's state. SignIn is bounded by CloudStandIn.Timeout, so a sign-in that never
 * completes fails the test instead of hanging it. Calling StartApplication again on the same
 * CloudStandIn sees what the first instance stored, and the restart test relies on that.
 */
using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.LicensedFeatures;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Tests.Application.Cloud;

public sealed class SignInTests
{
    [Fact]
    public async Task SignInSetsTheUserAndStoresTheToken()
    {
        await using var cloud = await CloudStandIn.Start();
        // AddUser returns the new user's id. The bool marks the user as invited, as the second
        // test shows, and the trailing values are permissions, as the theory below passes them.
        var ann = await cloud.AddUser("ann", false, 1);
        var services = await cloud.StartApplication();
        var userManager = services.GetRequiredService<IDoseVisionUserManager>();

        var user = await userManager.SignIn().WaitAsync(CloudStandIn.Timeout);

        Assert.Equal(ann, user.Id);
        Assert.Same(user, userManager.CurrentUser);
        var token = await services.GetRequiredService<IOpenIdConnectTokenStore>().Get();
        Assert.NotNull(token.RefreshToken);
        // The token must not already be expired straight after sign-in.
        Assert.True(token.ExpiresOn > DateTimeOffset.Now);
    }

    [Fact]
    public async Task AnInvitedUserIsSentToGettingStartedAndBecomesActive()
    {
        await using var cloud = await CloudStandIn.Start();
        await cloud.AddUser("ann", true);
        var services = await cloud.StartApplication();

        var user = await services.GetRequiredService<IDoseVisionUserManager>().SignIn().WaitAsync(CloudStandIn.Timeout);

        Assert.True(user.IsActive);
        // Signing in as an invited user activates the user locally and also clears the Invited
        // flag on the server.
        Assert.False((await cloud.State()).GetProperty("Users")[0].GetProperty("Invited").GetBoolean());
    }

    [Fact]
    public async Task ARestartRestoresTheSession()
    {
        await using var cloud = await CloudStandIn.Start();
        var ann = await cloud.AddUser("ann", false);
        var first = await cloud.StartApplication();
        await first.GetRequiredService<IDoseVisionUserManager>().SignIn().WaitAsync(CloudStandIn.Timeout);

        // The second instance restores the user and the same access token without signing in
        // again.
        var restarted = await cloud.StartApplication();

        var userManager = restarted.GetRequiredService<IDoseVisionUserManager>();
        Assert.Equal(ann, userManager.CurrentUser?.Id);
        Assert.Equal((await first.GetRequiredService<IOpenIdConnectTokenStore>().Get()).AccessToken, (await restarted.GetRequiredService<IOpenIdConnectTokenStore>().Get()).AccessToken);
        // Refresh on the restored session must still resolve to the same user.
        Assert.Equal(ann, (await userManager.Refresh())?.Id);
    }

    [Fact]
    public async Task TheTokenIsRefreshedByTimerAndOnRequestAndSignOutForgetsIt()
    {
        // Refreshes are due two minutes before expiry: here five seconds after each token.
        await using var cloud = await CloudStandIn.Start("--IdentityProvider:ExpiresIn", "125");
        await cloud.AddUser("ann", false);
        var services = await cloud.StartApplication();
        var userManager = services.GetRequiredService<IDoseVisionUserManager>();
        var tokens = services.GetRequiredService<IOpenIdConnectTokenStore>();
        await userManager.SignIn().WaitAsync(CloudStandIn.Timeout);
        var signedIn = await tokens.Get();

        // Polls until the store holds an access token other than the one from sign-in. Nothing
        // else refreshes in between, so the new token comes from the timer. Until returns that
        // non-null token.
        var byTimer = await CloudStandIn.Until(async () => await tokens.Get() is { } token && token.AccessToken != signedIn.AccessToken ? token : null);
        Assert.NotNull(await userManager.Refresh());
        // An explicit Refresh also replaces the token, so the one after it differs from the
        // timer's.
        Assert.NotEqual(byTimer.AccessToken, (await tokens.Get()).AccessToken);

        // Sign-out clears three places: the current user, the token store and the user store.
        await userManager.SignOut();
        Assert.Null(userManager.CurrentUser);
        Assert.Null(await tokens.Get());
        Assert.Null(await services.GetRequiredService<IDoseVisionUserStore>().Get());
    }

    [Fact]
    public async Task TheSingleSignOnCheckTellsAvailableUnauthorizedAndUnavailable()
    {
        await using var cloud = await CloudStandIn.Start();
        await cloud.AddUser("ann", false);
        var services = await cloud.StartApplication();
        var check = (MelnolinSingleSignOnConnectivityService)services.GetRequiredService<IMelnolinSingleSignOnConnectivityService>();
        // Before sign-in the check reports NotChecked.
        Assert.Equal(CloudConnectivityStatus.NotChecked, await check.CheckIfMelnolinSingleSignOnIsAvailable());
        await services.GetRequiredService<IDoseVisionUserManager>().SignIn().WaitAsync(CloudStandIn.Timeout);

        Assert.Equal(CloudConnectivityStatus.Available, await check.CheckIfMelnolinSingleSignOnIsAvailable());
        // This PUT makes the server answer with 401, which the check reports as Unauthorized.
        // Stopping the server then gives Unavailable.
        await cloud.Http.PutAsync(cloud.ApiUrl + "stand-in/status/401", null);
        Assert.Equal(CloudConnectivityStatus.Unauthorized, await check.CheckIfMelnolinSingleSignOnIsAvailable());
        await cloud.Server.StopAsync();
        Assert.Equal(CloudConnectivityStatus.Unavailable, await check.CheckIfMelnolinSingleSignOnIsAvailable());
    }

    /// <summary>
    /// Calibration needs both a subscription and permission 2. With no permissions, the paid
    /// licence alone leaves calibration off.
    /// </summary>
    [Theory]
    [InlineData(new int[0], false)]
    [InlineData(new[] { 2 }, true)]
    public async Task LicensedFeaturesFollowTheSubscriptionAndThePermissions(int[] permissions, bool calibration)
    {
        await using var cloud = await CloudStandIn.Start();
        await cloud.AddUser("ann", false, permissions);
        var services = await cloud.StartApplication();
        var userManager = services.GetRequiredService<IDoseVisionUserManager>();
        await userManager.SignIn().WaitAsync(CloudStandIn.Timeout);
        var features = services.GetRequiredService<IFeatureManagement>();
        // Without a subscription neither the licence nor calibration is on, whatever the
        // permissions.
        Assert.False(features.HasPaidLicense() || features.IsEnabled(Feature.Calibration));

        // The server-side subscription change is seen only after Refresh re-reads the user.
        await cloud.SetSubscription(1);
        await userManager.Refresh();

        Assert.True(features.HasPaidLicense());
        Assert.Equal(calibration, features.IsEnabled(Feature.Calibration));
    }
}
