using System.Text;
using Melnolin.DoseVision2.Application.Services;
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// The DoseVision cloud API over HTTP, JSON through Newtonsoft.Json, for the operations the application calls;
    /// their routes lie under "api/" of the environment's address. A non-success status throws
    /// <see cref="HttpRequestException"/>. The operations the application never calls throw <see cref="NotSupportedException"/>.
    /// </summary>
    public sealed class OpenApiClient : IOpenApiClient
    {
        private readonly HttpClient _httpClient;
        private readonly string _baseUrl;
        private readonly Func<CancellationToken, Task<string?>> _bearerToken;

        /// <param name="bearerToken">Gives the token sent with each request, or null to send none.</param>
        public OpenApiClient(HttpClient httpClient, string baseUrl, Func<CancellationToken, Task<string?>> bearerToken)
        {
            _httpClient = httpClient;
            _baseUrl = baseUrl;
            _bearerToken = bearerToken;
        }

        private async Task<HttpResponseMessage> Send(HttpMethod method, string route, object? body, CancellationToken cancellationToken)
        {
            using var request = new HttpRequestMessage(method, $"{_baseUrl.TrimEnd('/')}/api/{route}")
            {
                Content = body as HttpContent ?? (body is null ? null : new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"))
            };
            var token = await _bearerToken(cancellationToken).ConfigureAwait(false);
            if (token is not null) request.UseBearerAuthentication(token);
            var response = await _httpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
            return response.EnsureSuccessStatusCode();
        }

        private async Task<T> Send<T>(HttpMethod method, string route, object? body, CancellationToken cancellationToken)
        {
            using var response = await Send(method, route, body, cancellationToken).ConfigureAwait(false);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false))!;
        }

        public Task<OpenIdClientConfiguration> GetOpenidClientConfigurationAsync() => GetOpenidClientConfigurationAsync(CancellationToken.None);
        public Task<OpenIdClientConfiguration> GetOpenidClientConfigurationAsync(CancellationToken cancellationToken) => Send<OpenIdClientConfiguration>(HttpMethod.Get, "openid-client-configuration", null, cancellationToken);
        public Task<WebUIRoutes> GetWebUiRoutesAsync() => GetWebUiRoutesAsync(CancellationToken.None);
        public Task<WebUIRoutes> GetWebUiRoutesAsync(CancellationToken cancellationToken) => Send<WebUIRoutes>(HttpMethod.Get, "web-ui-routes", null, cancellationToken);
        public Task<UserProfile> GetCurrentUserProfileAsync() => GetCurrentUserProfileAsync(CancellationToken.None);
        public Task<UserProfile> GetCurrentUserProfileAsync(CancellationToken cancellationToken) => Send<UserProfile>(HttpMethod.Get, "users/me", null, cancellationToken);
        public Task SubmitFeedbackAsync(SendFeedbackCommand body) => SubmitFeedbackAsync(body, CancellationToken.None);
        public Task SubmitFeedbackAsync(SendFeedbackCommand body, CancellationToken cancellationToken) => Send(HttpMethod.Post, "feedback", body, cancellationToken);
        public Task<UserProfile> SyncClientGetCurrentUserProfileAsync() => SyncClientGetCurrentUserProfileAsync(CancellationToken.None);
        public Task<UserProfile> SyncClientGetCurrentUserProfileAsync(CancellationToken cancellationToken) => Send<UserProfile>(HttpMethod.Get, "sync/users/me", null, cancellationToken);
        public Task<ICollection<UserProfile>> SyncClientGetUsersAsync() => SyncClientGetUsersAsync(CancellationToken.None);
        public Task<ICollection<UserProfile>> SyncClientGetUsersAsync(CancellationToken cancellationToken) => Send<ICollection<UserProfile>>(HttpMethod.Get, "sync/users", null, cancellationToken);
        public Task<ICollection<RegisteredDeviceDto>> SyncClientGetDevicesAsync() => SyncClientGetDevicesAsync(CancellationToken.None);
        public Task<ICollection<RegisteredDeviceDto>> SyncClientGetDevicesAsync(CancellationToken cancellationToken) => Send<ICollection<RegisteredDeviceDto>>(HttpMethod.Get, "sync/devices", null, cancellationToken);
        public Task<Guid> SyncClientRegisterDeviceAsync(DeviceRegistrationRequest body) => SyncClientRegisterDeviceAsync(body, CancellationToken.None);
        public Task<Guid> SyncClientRegisterDeviceAsync(DeviceRegistrationRequest body, CancellationToken cancellationToken) => Send<Guid>(HttpMethod.Post, "sync/devices/register", body, cancellationToken);
        public Task SyncClientDeregisterDeviceAsync(DeviceDeregistrationRequest body) => SyncClientDeregisterDeviceAsync(body, CancellationToken.None);
        public Task SyncClientDeregisterDeviceAsync(DeviceDeregistrationRequest body, CancellationToken cancellationToken) => Send(HttpMethod.Post, "sync/devices/deregister", body, cancellationToken);
        public Task SyncClientSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body) => SyncClientSetDeviceCalibrationAsync(body, CancellationToken.None);
        public Task SyncClientSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body, CancellationToken cancellationToken) => Send(HttpMethod.Post, "sync/devices/calibration", body, cancellationToken);
        public Task<Guid> SyncClientAssignDeviceAsync(AssignDeviceCommand body) => SyncClientAssignDeviceAsync(body, CancellationToken.None);
        public Task<Guid> SyncClientAssignDeviceAsync(AssignDeviceCommand body, CancellationToken cancellationToken) => Send<Guid>(HttpMethod.Post, "sync/devices/assign", body, cancellationToken);
        public Task<Guid> SyncClientAddDataBlockAsync(AddDataBlockRequest body) => SyncClientAddDataBlockAsync(body, CancellationToken.None);
        public Task<Guid> SyncClientAddDataBlockAsync(AddDataBlockRequest body, CancellationToken cancellationToken) => Send<Guid>(HttpMethod.Post, "sync/datablocks", body, cancellationToken);
        public Task SyncClientUploadDataBlockDataAsync(Guid deviceId, Guid dataBlockId, FileParameter data) => SyncClientUploadDataBlockDataAsync(deviceId, dataBlockId, data, CancellationToken.None);

        public Task SyncClientUploadDataBlockDataAsync(Guid deviceId, Guid dataBlockId, FileParameter data, CancellationToken cancellationToken)
        {
            var file = new StreamContent(data.Data);
            if (data.ContentType is not null) file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(data.ContentType);
            return Send(HttpMethod.Put, $"sync/devices/{deviceId}/datablocks/{dataBlockId}/data", new MultipartFormDataContent { { file, "data", data.FileName ?? "data" } }, cancellationToken);
        }

        public Task GetServiceStatusAsync() => throw new NotSupportedException();
        public Task GetServiceStatusAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetDataSessionsAsync(DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetDataSessionsAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataSessionRecord>> GetDataSessionRecordsAsync(Guid dataSessionId) => throw new NotSupportedException();
        public Task<ICollection<DataSessionRecord>> GetDataSessionRecordsAsync(Guid dataSessionId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> GetDataSessionRecordsByTimeAsync(Guid dataSessionId, DateTimeOffset? start, DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> GetDataSessionRecordsByTimeAsync(Guid dataSessionId, DateTimeOffset? start, DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UploadAsync(double? douglasPeuckerTolerance, FileParameter file) => throw new NotSupportedException();
        public Task UploadAsync(double? douglasPeuckerTolerance, FileParameter file, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DeviceDto>> GetAllAsync() => throw new NotSupportedException();
        public Task<ICollection<DeviceDto>> GetAllAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> CreateDeviceAsync(CreateDeviceCommand body) => throw new NotSupportedException();
        public Task<Guid> CreateDeviceAsync(CreateDeviceCommand body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<int> GetDataBlockCountAsync(Guid deviceId) => throw new NotSupportedException();
        public Task<int> GetDataBlockCountAsync(Guid deviceId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetDeviceDataSessionsAsync(Guid deviceId, DateTimeOffset? startDate, DateTimeOffset? endDate, bool? includeUnassigned) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetDeviceDataSessionsAsync(Guid deviceId, DateTimeOffset? startDate, DateTimeOffset? endDate, bool? includeUnassigned, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<AccumulatedDoseSummary> GetLatestDoseSessionAsync(Guid deviceId) => throw new NotSupportedException();
        public Task<AccumulatedDoseSummary> GetLatestDoseSessionAsync(Guid deviceId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<int> GenerateDeviceUnlockCodeAsync(Guid deviceId) => throw new NotSupportedException();
        public Task<int> GenerateDeviceUnlockCodeAsync(Guid deviceId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DeviceDto> GetAsync(string serialNumber) => throw new NotSupportedException();
        public Task<DeviceDto> GetAsync(string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DeviceCalibrationDueDateDto> GetCalibrationDueDateAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<DeviceCalibrationDueDateDto> GetCalibrationDueDateAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DateTimeOffset> GetDeviceCalibrationSummaryAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<DateTimeOffset> GetDeviceCalibrationSummaryAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<RegistrationHistoryDto>> GetRegistrationHistoryAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<ICollection<RegistrationHistoryDto>> GetRegistrationHistoryAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<RegistrationSummaryDto> GetRegistrationSummaryAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<RegistrationSummaryDto> GetRegistrationSummaryAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<ApplicationUpdate>> FirmwareUpdatesAsync() => throw new NotSupportedException();
        public Task<ICollection<ApplicationUpdate>> FirmwareUpdatesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DeviceTypeDto>> GetSupportedDeviceTypesAsync() => throw new NotSupportedException();
        public Task<ICollection<DeviceTypeDto>> GetSupportedDeviceTypesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<IDictionary<string, bool>> FeaturesAsync() => throw new NotSupportedException();
        public Task<IDictionary<string, bool>> FeaturesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<IdentityDto>> IdentityAllAsync(GetIdentitiesQuery query) => throw new NotSupportedException();
        public Task<ICollection<IdentityDto>> IdentityAllAsync(GetIdentitiesQuery query, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<LocalIdentity> IdentityAsync(Guid id) => throw new NotSupportedException();
        public Task<LocalIdentity> IdentityAsync(Guid id, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> MobileAppAddDataBlockAsync(AddDataBlockRequest body) => throw new NotSupportedException();
        public Task<Guid> MobileAppAddDataBlockAsync(AddDataBlockRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> MobileAppAssignDeviceAsync(AssignDeviceCommand body) => throw new NotSupportedException();
        public Task<Guid> MobileAppAssignDeviceAsync(AssignDeviceCommand body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task MobileAppDeregisterDeviceAsync(DeviceDeregistrationRequest body) => throw new NotSupportedException();
        public Task MobileAppDeregisterDeviceAsync(DeviceDeregistrationRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> MobileAppGetDeviceIdAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<Guid> MobileAppGetDeviceIdAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DateTimeOffset> MobileAppGetDeviceLastCalibratedDateAsync(string type, string serialNumber) => throw new NotSupportedException();
        public Task<DateTimeOffset> MobileAppGetDeviceLastCalibratedDateAsync(string type, string serialNumber, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<RegisteredDeviceDto>> MobileAppGetDevicesAsync() => throw new NotSupportedException();
        public Task<ICollection<RegisteredDeviceDto>> MobileAppGetDevicesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DoseUnit> MobileAppGetMyDoseUnitAsync() => throw new NotSupportedException();
        public Task<DoseUnit> MobileAppGetMyDoseUnitAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> MobileAppGetUsersAsync() => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> MobileAppGetUsersAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<double> MobileAppGetMyAccumulatedDoseAsync(TimePeriod exposure_period) => throw new NotSupportedException();
        public Task<double> MobileAppGetMyAccumulatedDoseAsync(TimePeriod exposure_period, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> MobileAppGetMyLastDataSyncInfoAsync(int maxResults) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> MobileAppGetMyLastDataSyncInfoAsync(int maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<OrganisationSettingsDto> MobileAppGetMyOrganisationSettingsAsync() => throw new NotSupportedException();
        public Task<OrganisationSettingsDto> MobileAppGetMyOrganisationSettingsAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<double> MobileAppGetMyPeakDoseRateAsync(TimePeriod exposure_period) => throw new NotSupportedException();
        public Task<double> MobileAppGetMyPeakDoseRateAsync(TimePeriod exposure_period, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> MobileAppGetMyDoseSummaryAsync(DateTimeOffset start, DateTimeOffset end, TimeSpan utc_offset, TimestampGrouping group_by) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> MobileAppGetMyDoseSummaryAsync(DateTimeOffset start, DateTimeOffset end, TimeSpan utc_offset, TimestampGrouping group_by, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserProfile> MobileAppGetMyUserProfileAsync() => throw new NotSupportedException();
        public Task<UserProfile> MobileAppGetMyUserProfileAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> MobileAppRegisterDeviceAsync(DeviceRegistrationRequest body) => throw new NotSupportedException();
        public Task<Guid> MobileAppRegisterDeviceAsync(DeviceRegistrationRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task MobileAppSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body) => throw new NotSupportedException();
        public Task MobileAppSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task MobileAppSetMyDoseUnitAsync(DoseUnit doseUnit) => throw new NotSupportedException();
        public Task MobileAppSetMyDoseUnitAsync(DoseUnit doseUnit, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task MobileAppUploadDataBlockDataAsync(Guid deviceId, Guid dataBlockId, FileParameter data) => throw new NotSupportedException();
        public Task MobileAppUploadDataBlockDataAsync(Guid deviceId, Guid dataBlockId, FileParameter data, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<ApplicationUpdate>> ApplicationUpdatesAsync() => throw new NotSupportedException();
        public Task<ICollection<ApplicationUpdate>> ApplicationUpdatesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<bool> GetHasGpsDataAsync(Guid userId) => throw new NotSupportedException();
        public Task<bool> GetHasGpsDataAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DataBlockTrackDto> GetDataBlockTrackAsync(Guid? dataBlockId) => throw new NotSupportedException();
        public Task<DataBlockTrackDto> GetDataBlockTrackAsync(Guid? dataBlockId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<string> GetApiKeyAsync() => throw new NotSupportedException();
        public Task<string> GetApiKeyAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataBlockLocation>> GetUserMapLocationsAsync(Guid? userId, DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<DataBlockLocation>> GetUserMapLocationsAsync(Guid? userId, DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DataBlockTrackDto> TempGetDataBlockTrackAsync(Guid dataBlockId) => throw new NotSupportedException();
        public Task<DataBlockTrackDto> TempGetDataBlockTrackAsync(Guid dataBlockId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<AssignedDeviceDto>> GetMyAssignedDevicesAsync() => throw new NotSupportedException();
        public Task<ICollection<AssignedDeviceDto>> GetMyAssignedDevicesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetMyDoseSummaryValuesAsync(TimePeriod exposure_period) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetMyDoseSummaryValuesAsync(TimePeriod exposure_period, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserDoseDto>> GetMyHighestAccumulatedDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults) => throw new NotSupportedException();
        public Task<ICollection<UserDoseDto>> GetMyHighestAccumulatedDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> GetMyLastDataSyncInfoAsync(int maxResults) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> GetMyLastDataSyncInfoAsync(int maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<OrganisationDto> GetMyOrganisationAsync() => throw new NotSupportedException();
        public Task<OrganisationDto> GetMyOrganisationAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ActiveUserLimit> GetActiveUserLimitAsync() => throw new NotSupportedException();
        public Task<ActiveUserLimit> GetActiveUserLimitAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task AssignNewSubscriptionAsync(SubscriptionKeyRequest body) => throw new NotSupportedException();
        public Task AssignNewSubscriptionAsync(SubscriptionKeyRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<AverageTeamDoseDto>> GetAverageTeamDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults) => throw new NotSupportedException();
        public Task<ICollection<AverageTeamDoseDto>> GetAverageTeamDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DoseAuditLogEntry>> GetAuditLogForDataBlockAsync(Guid dataBlockId) => throw new NotSupportedException();
        public Task<ICollection<DoseAuditLogEntry>> GetAuditLogForDataBlockAsync(Guid dataBlockId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DoseAuditLogEntry>> GetAuditLogForAllDataBlocksAsync() => throw new NotSupportedException();
        public Task<ICollection<DoseAuditLogEntry>> GetAuditLogForAllDataBlocksAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DataBlockAuditLogSummaryDto> GetDataBlockAuditLogSummaryAsync(Guid dataBlockId) => throw new NotSupportedException();
        public Task<DataBlockAuditLogSummaryDto> GetDataBlockAuditLogSummaryAsync(Guid dataBlockId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task AssignMyOrganisationDataBlocksAsync(AssignDataBlocksRequest body) => throw new NotSupportedException();
        public Task AssignMyOrganisationDataBlocksAsync(AssignDataBlocksRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DeviceCalibrationDueDateDto>> GetDeviceCalibrationDueDatesAsync(int? maxResults) => throw new NotSupportedException();
        public Task<ICollection<DeviceCalibrationDueDateDto>> GetDeviceCalibrationDueDatesAsync(int? maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetOrganisationDoseSummaryValuesAsync(TimePeriod exposure_period) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetOrganisationDoseSummaryValuesAsync(TimePeriod exposure_period, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserDoseDto>> GetHighestAccumulatedDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults) => throw new NotSupportedException();
        public Task<ICollection<UserDoseDto>> GetHighestAccumulatedDosesAsync(DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DoseSessionSyncDto>> GetLatestDoseSessionSyncDatesAsync(int? maxResults) => throw new NotSupportedException();
        public Task<ICollection<DoseSessionSyncDto>> GetLatestDoseSessionSyncDatesAsync(int? maxResults, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<bool> GetCanCalibrateDevicesAsync() => throw new NotSupportedException();
        public Task<bool> GetCanCalibrateDevicesAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task OnBoardingSetOnBoardingCompleteAsync(bool? body) => throw new NotSupportedException();
        public Task OnBoardingSetOnBoardingCompleteAsync(bool? body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task AcceptPendingInviteAsync(Guid organisationId) => throw new NotSupportedException();
        public Task AcceptPendingInviteAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task RejectPendingInviteAsync(Guid organisationId) => throw new NotSupportedException();
        public Task RejectPendingInviteAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> GetLastDataSyncInfoForMyOrganisationUserAsync(Guid userId, int maxData) => throw new NotSupportedException();
        public Task<ICollection<UserLastDataSyncDto>> GetLastDataSyncInfoForMyOrganisationUserAsync(Guid userId, int maxData, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<TeamSummaryDto>> GetAllFromMyOrganisationAsync() => throw new NotSupportedException();
        public Task<ICollection<TeamSummaryDto>> GetAllFromMyOrganisationAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> CreateTeamAsync(CreateTeamCommand body) => throw new NotSupportedException();
        public Task<Guid> CreateTeamAsync(CreateTeamCommand body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UpdateTeamAsync(UpdateTeamCommand body) => throw new NotSupportedException();
        public Task UpdateTeamAsync(UpdateTeamCommand body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserLastDataSyncDto> GetLastDataSyncAsync(Guid teamId) => throw new NotSupportedException();
        public Task<UserLastDataSyncDto> GetLastDataSyncAsync(Guid teamId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<AccumulatedDoseSummaryDto>> GetTopAccumulatedDosesAsync(Guid teamId, int maxDoseSessions, DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<AccumulatedDoseSummaryDto>> GetTopAccumulatedDosesAsync(Guid teamId, int maxDoseSessions, DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DoseSessionSummaryDto>> GetTopDoseSessionsAsync(Guid teamId, int maxDoseSessions, DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<DoseSessionSummaryDto>> GetTopDoseSessionsAsync(Guid teamId, int maxDoseSessions, DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<TeamMemberDto>> GetTeamMembersAsync(Guid teamId) => throw new NotSupportedException();
        public Task<ICollection<TeamMemberDto>> GetTeamMembersAsync(Guid teamId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Unit> AddTeamMemberAsync(string teamName, Guid userId) => throw new NotSupportedException();
        public Task<Unit> AddTeamMemberAsync(string teamName, Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Unit> RemoveTeamMemberAsync(string teamName, Guid userId) => throw new NotSupportedException();
        public Task<Unit> RemoveTeamMemberAsync(string teamName, Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<OrganisationMetadata> GetOrganisationMetadataAsync(Guid organisationId) => throw new NotSupportedException();
        public Task<OrganisationMetadata> GetOrganisationMetadataAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SetOrganisationMetadataAsync(Guid organisationId, OrganisationMetadata body) => throw new NotSupportedException();
        public Task SetOrganisationMetadataAsync(Guid organisationId, OrganisationMetadata body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<OrganisationOverviewDto> GetOrganisationOverviewAsync(Guid organisationId) => throw new NotSupportedException();
        public Task<OrganisationOverviewDto> GetOrganisationOverviewAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UpdateOwnerAsync(Guid organisationId, Guid userId) => throw new NotSupportedException();
        public Task UpdateOwnerAsync(Guid organisationId, Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<OrganisationSettingsDto> GetSettingsAsync(Guid organisationId) => throw new NotSupportedException();
        public Task<OrganisationSettingsDto> GetSettingsAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UpdateSettingsAsync(string organisationId, UpdateOrganisationSettingsCommand body) => throw new NotSupportedException();
        public Task UpdateSettingsAsync(string organisationId, UpdateOrganisationSettingsCommand body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task TakeOwnershipAsync(Guid organisationId) => throw new NotSupportedException();
        public Task TakeOwnershipAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserProfile> CreateOrganisationUserAsync(Guid organisationId, CreateOrganisationUserSaga body) => throw new NotSupportedException();
        public Task<UserProfile> CreateOrganisationUserAsync(Guid organisationId, CreateOrganisationUserSaga body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserProfile> GetOrganisationUserAsync(Guid userId, Guid organisationId) => throw new NotSupportedException();
        public Task<UserProfile> GetOrganisationUserAsync(Guid userId, Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UpdateOrganisationUserAsync(Guid organisationId, string userId, UpdateOrganisationUserSaga body) => throw new NotSupportedException();
        public Task UpdateOrganisationUserAsync(Guid organisationId, string userId, UpdateOrganisationUserSaga body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> GetOrganisationUsersAsync(Guid organisationId) => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> GetOrganisationUsersAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<bool> GetIdentityExistsWithinMyOrganisationAsync(string email) => throw new NotSupportedException();
        public Task<bool> GetIdentityExistsWithinMyOrganisationAsync(string email, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<RegisteredDeviceDto>> ListDevicesRegisteredToMyOrganisationAsync() => throw new NotSupportedException();
        public Task<ICollection<RegisteredDeviceDto>> ListDevicesRegisteredToMyOrganisationAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserProfile> GetMyOrganisationUserAsync(Guid userId) => throw new NotSupportedException();
        public Task<UserProfile> GetMyOrganisationUserAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task ActivateUserInMyOrganisationAsync(Guid userId) => throw new NotSupportedException();
        public Task ActivateUserInMyOrganisationAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task DeactivateUserInMyOrganisationAsync(Guid userId) => throw new NotSupportedException();
        public Task DeactivateUserInMyOrganisationAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task UpdateMyOrganisationUserAsync(string userId, UpdateOrganisationUserSaga body) => throw new NotSupportedException();
        public Task UpdateMyOrganisationUserAsync(string userId, UpdateOrganisationUserSaga body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> GetUsersInMyOrganisationAsync() => throw new NotSupportedException();
        public Task<ICollection<UserProfile>> GetUsersInMyOrganisationAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task GrantPlatformAdminAccessAsync(string emailAddress) => throw new NotSupportedException();
        public Task GrantPlatformAdminAccessAsync(string emailAddress, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task GenerateDoseTrackLocationsAsync(Guid dataBlockId, string locationName) => throw new NotSupportedException();
        public Task GenerateDoseTrackLocationsAsync(Guid dataBlockId, string locationName, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SetDoseTrackLocationsAsync(Guid dataBlockId, IEnumerable<DoubleDoubleValueTuple> coordinates) => throw new NotSupportedException();
        public Task SetDoseTrackLocationsAsync(Guid dataBlockId, IEnumerable<DoubleDoubleValueTuple> coordinates, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> CreateWithSubscriptionKeyAsync(CreateOrganisationRequest body) => throw new NotSupportedException();
        public Task<Guid> CreateWithSubscriptionKeyAsync(CreateOrganisationRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Guid> CreateWithTrialSubscriptionAsync(CreateOrganisationRequest body) => throw new NotSupportedException();
        public Task<Guid> CreateWithTrialSubscriptionAsync(CreateOrganisationRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<CreateSubscriptionResult> CreateSubscriptionsAsync(CreateSubscriptionsRequest body) => throw new NotSupportedException();
        public Task<CreateSubscriptionResult> CreateSubscriptionsAsync(CreateSubscriptionsRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<SubscriptionDistributor>> GetSubscriptionDistributorsAsync() => throw new NotSupportedException();
        public Task<ICollection<SubscriptionDistributor>> GetSubscriptionDistributorsAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<Subscription>> GetSubscriptionsAsync() => throw new NotSupportedException();
        public Task<ICollection<Subscription>> GetSubscriptionsAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<Unit> UpdateSubscriptionAsync(UpdateSubscriptionRequest body) => throw new NotSupportedException();
        public Task<Unit> UpdateSubscriptionAsync(UpdateSubscriptionRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<bool> ValidateSubscriptionKeyAsync(ValidateSubscriptionKeyRequest body) => throw new NotSupportedException();
        public Task<bool> ValidateSubscriptionKeyAsync(ValidateSubscriptionKeyRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<IdentityOrganisation>> OrganisationsAsync(Guid identityId) => throw new NotSupportedException();
        public Task<ICollection<IdentityOrganisation>> OrganisationsAsync(Guid identityId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SetDefaultOrganisationAsync(Guid identityId, Guid organisationId) => throw new NotSupportedException();
        public Task SetDefaultOrganisationAsync(Guid identityId, Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<IdentityOrganisation>> Organisations2Async() => throw new NotSupportedException();
        public Task<ICollection<IdentityOrganisation>> Organisations2Async(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SetMyDefaultOrganisationAsync(Guid organisationId) => throw new NotSupportedException();
        public Task SetMyDefaultOrganisationAsync(Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<AssignedDeviceDto>> GetAssignedDevicesAsync(Guid userId) => throw new NotSupportedException();
        public Task<ICollection<AssignedDeviceDto>> GetAssignedDevicesAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetUserDoseSessionsAsync(Guid userId, DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetUserDoseSessionsAsync(Guid userId, DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetUserDoseSummaryValuesAsync(Guid userId, TimePeriod exposure_period) => throw new NotSupportedException();
        public Task<DoseSummaryValues> GetUserDoseSummaryValuesAsync(Guid userId, TimePeriod exposure_period, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task ExportDataAsync(Guid userId) => throw new NotSupportedException();
        public Task ExportDataAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetHighestPersonalDoseSessionHeadersAsync(Guid userId, DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxSessions) => throw new NotSupportedException();
        public Task<ICollection<DataSession>> GetHighestPersonalDoseSessionHeadersAsync(Guid userId, DateTimeOffset? startDate, DateTimeOffset? endDate, int? maxSessions, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<LatestDoseSessionDto> LatestDoseSessionAsync(Guid userId) => throw new NotSupportedException();
        public Task<LatestDoseSessionDto> LatestDoseSessionAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<LatestDoseSessionDto> LatestDoseSessionStartTimeAsync(Guid userId) => throw new NotSupportedException();
        public Task<LatestDoseSessionDto> LatestDoseSessionStartTimeAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task ActivateMembershipAsync(Guid userId, Guid organisationId) => throw new NotSupportedException();
        public Task ActivateMembershipAsync(Guid userId, Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task DeactivateMembershipAsync(Guid userId, Guid organisationId) => throw new NotSupportedException();
        public Task DeactivateMembershipAsync(Guid userId, Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<UserStatusDto> GetMembershipStatusAsync(Guid userId, Guid organisationId) => throw new NotSupportedException();
        public Task<UserStatusDto> GetMembershipStatusAsync(Guid userId, Guid organisationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> GetUserDoseSummaryAsync(Guid userId, DateTimeOffset? start, DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by) => throw new NotSupportedException();
        public Task<ICollection<PersonalDoseSummaryData>> GetUserDoseSummaryAsync(Guid userId, DateTimeOffset? start, DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<TeamSummaryDto>> GetTeamsForUserAsync(Guid userId) => throw new NotSupportedException();
        public Task<ICollection<TeamSummaryDto>> GetTeamsForUserAsync(Guid userId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<RadiationExposureReportEntryDto>> GetRadiationExposureReportDataAsync(IEnumerable<Guid> userIds, DateTimeOffset? startDate, DateTimeOffset? endDate) => throw new NotSupportedException();
        public Task<ICollection<RadiationExposureReportEntryDto>> GetRadiationExposureReportDataAsync(IEnumerable<Guid> userIds, DateTimeOffset? startDate, DateTimeOffset? endDate, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SetMyDoseUnitAsync(DoseUnit? doseUnit) => throw new NotSupportedException();
        public Task SetMyDoseUnitAsync(DoseUnit? doseUnit, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UINotification>> NotificationsAsync() => throw new NotSupportedException();
        public Task<ICollection<UINotification>> NotificationsAsync(CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task ReadAsync(Guid notificationId) => throw new NotSupportedException();
        public Task ReadAsync(Guid notificationId, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task TestAsync(TestUiNotification body) => throw new NotSupportedException();
        public Task TestAsync(TestUiNotification body, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task<ICollection<UINotification>> UnreadAsync(int? limit) => throw new NotSupportedException();
        public Task<ICollection<UINotification>> UnreadAsync(int? limit, CancellationToken cancellationToken) => throw new NotSupportedException();
        public Task SupportRequestAsync(SupportRequest body) => throw new NotSupportedException();
        public Task SupportRequestAsync(SupportRequest body, CancellationToken cancellationToken) => throw new NotSupportedException();
    }
}
