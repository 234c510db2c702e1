namespace Melnolin.DoseVision2.Application.OpenApi
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.8.0 (NJsonSchema v11.0.1.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IOpenApiClient
    {
        /// <summary>Gets OpenID client configuration.</summary>
        /// <returns>OpenID client configuration</returns>
        System.Threading.Tasks.Task<OpenIdClientConfiguration> GetOpenidClientConfigurationAsync();
    
        /// <summary>Gets OpenID client configuration.</summary>
        /// <returns>OpenID client configuration</returns>
        System.Threading.Tasks.Task<OpenIdClientConfiguration> GetOpenidClientConfigurationAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the status of an API.</summary>
        /// <returns>The status of the API.</returns>
        System.Threading.Tasks.Task GetServiceStatusAsync();

        /// <summary>Gets the status of an API.</summary>
        /// <returns>The status of the API.</returns>
        System.Threading.Tasks.Task GetServiceStatusAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Receives an incoming web form. Requires 'anonymous' scope.</summary>
        /// <param name="body">The web form content. Currently supports submissions created by Netlify</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SubmitFeedbackAsync(SendFeedbackCommand body);

        /// <summary>Receives an incoming web form. Requires 'anonymous' scope.</summary>
        /// <param name="body">The web form content. Currently supports submissions created by Netlify</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SubmitFeedbackAsync(SendFeedbackCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the routes used by the front end website</summary>
        /// <returns>Successfully retrieved</returns>
        System.Threading.Tasks.Task<WebUIRoutes> GetWebUiRoutesAsync();

        /// <summary>Gets the routes used by the front end website</summary>
        /// <returns>Successfully retrieved</returns>
        System.Threading.Tasks.Task<WebUIRoutes> GetWebUiRoutesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets data sessions</summary>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <returns>Data sessions successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetDataSessionsAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Gets data sessions</summary>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        /// <returns>Data sessions successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetDataSessionsAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets data session records</summary>
        /// <param name="dataSessionId">Id of the data session</param>
        /// <returns>Data session records successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find requested resource (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSessionRecord>> GetDataSessionRecordsAsync(System.Guid dataSessionId);

        /// <summary>Gets data session records</summary>
        /// <param name="dataSessionId">Id of the data session</param>
        /// <returns>Data session records successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find requested resource (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSessionRecord>> GetDataSessionRecordsAsync(System.Guid dataSessionId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the data session records summarised by time</summary>
        /// <param name="dataSessionId">Id of the data session</param>
        /// <param name="start">Beginning of the time range to get summarised records from</param>
        /// <param name="end">Last time point to get summarised records from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> GetDataSessionRecordsByTimeAsync(System.Guid dataSessionId, System.DateTimeOffset? start, System.DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by);

        /// <summary>Gets the data session records summarised by time</summary>
        /// <param name="dataSessionId">Id of the data session</param>
        /// <param name="start">Beginning of the time range to get summarised records from</param>
        /// <param name="end">Last time point to get summarised records from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> GetDataSessionRecordsByTimeAsync(System.Guid dataSessionId, System.DateTimeOffset? start, System.DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by, System.Threading.CancellationToken cancellationToken);

        /// <summary>Upload a device export file. Requires 'dose-vision-upload' scope.</summary>
        /// <param name="douglasPeuckerTolerance">Optionally reduces the number of GPS coordinates in the resulting dose track to speed up map rendering</param>
        /// <param name="file">The device export file to upload</param>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UploadAsync(double? douglasPeuckerTolerance, FileParameter file);

        /// <summary>Upload a device export file. Requires 'dose-vision-upload' scope.</summary>
        /// <param name="douglasPeuckerTolerance">Optionally reduces the number of GPS coordinates in the resulting dose track to speed up map rendering</param>
        /// <param name="file">The device export file to upload</param>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task UploadAsync(double? douglasPeuckerTolerance, FileParameter file, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all registered devices</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceDto>> GetAllAsync();

        /// <summary>Gets all registered devices</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceDto>> GetAllAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a device. Requires 'dose-vision-upload' scope.</summary>
        /// <param name="body">The device to create</param>
        /// <returns>Created device ID</returns>
        System.Threading.Tasks.Task<System.Guid> CreateDeviceAsync(CreateDeviceCommand body);

        /// <summary>Creates a device. Requires 'dose-vision-upload' scope.</summary>
        /// <param name="body">The device to create</param>
        /// <returns>Created device ID</returns>
        System.Threading.Tasks.Task<System.Guid> CreateDeviceAsync(CreateDeviceCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the number of data blocks for a device</summary>
        /// <param name="deviceId">The ID of the device</param>
        /// <returns>Successfully returned count of data blocks for a device</returns>
        System.Threading.Tasks.Task<int> GetDataBlockCountAsync(System.Guid deviceId);

        /// <summary>Gets the number of data blocks for a device</summary>
        /// <param name="deviceId">The ID of the device</param>
        /// <returns>Successfully returned count of data blocks for a device</returns>
        System.Threading.Tasks.Task<int> GetDataBlockCountAsync(System.Guid deviceId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets personal dose sessions for the current user over a time range when requested.</summary>
        /// <param name="deviceId">The deviceId to retrieve data sessions in the given time range.</param>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="includeUnassigned">Whether or not to include previous data which was unassigned</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetDeviceDataSessionsAsync(System.Guid deviceId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, bool? includeUnassigned);

        /// <summary>Gets personal dose sessions for the current user over a time range when requested.</summary>
        /// <param name="deviceId">The deviceId to retrieve data sessions in the given time range.</param>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="includeUnassigned">Whether or not to include previous data which was unassigned</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetDeviceDataSessionsAsync(System.Guid deviceId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, bool? includeUnassigned, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get the latest dose session of the given device id</summary>
        /// <param name="deviceId">The device whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">The provided id is malformed or no sessions exist (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<AccumulatedDoseSummary> GetLatestDoseSessionAsync(System.Guid deviceId);

        /// <summary>Get the latest dose session of the given device id</summary>
        /// <param name="deviceId">The device whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">The provided id is malformed or no sessions exist (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<AccumulatedDoseSummary> GetLatestDoseSessionAsync(System.Guid deviceId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Generates device unlock code</summary>
        /// <param name="deviceId">The ID of the calibrated device</param>
        /// <returns>Code successfully generated</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<int> GenerateDeviceUnlockCodeAsync(System.Guid deviceId);

        /// <summary>Generates device unlock code</summary>
        /// <param name="deviceId">The ID of the calibrated device</param>
        /// <returns>Code successfully generated</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<int> GenerateDeviceUnlockCodeAsync(System.Guid deviceId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a device by serial number</summary>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Successfully retrieved device</returns>
        /// <exception cref="OpenApiClientException">Device not found for given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceDto> GetAsync(string serialNumber);

        /// <summary>Gets a device by serial number</summary>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Successfully retrieved device</returns>
        /// <exception cref="OpenApiClientException">Device not found for given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceDto> GetAsync(string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the calibration due date of a device by type and serial number</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Successfully retrieved calibration due date</returns>
        /// <exception cref="OpenApiClientException">Device not found for given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceCalibrationDueDateDto> GetCalibrationDueDateAsync(string type, string serialNumber);

        /// <summary>Gets the calibration due date of a device by type and serial number</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Successfully retrieved calibration due date</returns>
        /// <exception cref="OpenApiClientException">Device not found for given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DeviceCalibrationDueDateDto> GetCalibrationDueDateAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the calibration due date for a given device</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device calibration summary retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.DateTimeOffset> GetDeviceCalibrationSummaryAsync(string type, string serialNumber);

        /// <summary>Retrieves the calibration due date for a given device</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device calibration summary retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.DateTimeOffset> GetDeviceCalibrationSummaryAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the registration history for a given device</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device registration history retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegistrationHistoryDto>> GetRegistrationHistoryAsync(string type, string serialNumber);

        /// <summary>Retrieves the registration history for a given device</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device registration history retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegistrationHistoryDto>> GetRegistrationHistoryAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the current registration state of a device by type and serial number</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device registration summary successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<RegistrationSummaryDto> GetRegistrationSummaryAsync(string type, string serialNumber);

        /// <summary>Retrieves the current registration state of a device by type and serial number</summary>
        /// <param name="type">The device type</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device registration summary successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<RegistrationSummaryDto> GetRegistrationSummaryAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets updates for Firmware</summary>
        /// <returns>List of firmware updates</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApplicationUpdate>> FirmwareUpdatesAsync();

        /// <summary>Gets updates for Firmware</summary>
        /// <returns>List of firmware updates</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApplicationUpdate>> FirmwareUpdatesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all supported device types</summary>
        /// <returns>Successfully retrieved supported device types</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceTypeDto>> GetSupportedDeviceTypesAsync();

        /// <summary>Gets all supported device types</summary>
        /// <returns>Successfully retrieved supported device types</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceTypeDto>> GetSupportedDeviceTypesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Get a list of features and whether or not the user has access to them</summary>
        /// <returns>List of features and whether the user has access</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, bool>> FeaturesAsync();

        /// <summary>Get a list of features and whether or not the user has access to them</summary>
        /// <returns>List of features and whether the user has access</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.IDictionary<string, bool>> FeaturesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Returns all identities based on query</summary>
        /// <param name="query">Query</param>
        /// <returns>Get All success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityDto>> IdentityAllAsync(GetIdentitiesQuery query);

        /// <summary>Returns all identities based on query</summary>
        /// <param name="query">Query</param>
        /// <returns>Get All success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityDto>> IdentityAllAsync(GetIdentitiesQuery query, System.Threading.CancellationToken cancellationToken);

        /// <summary>Returns an identity based on the given id</summary>
        /// <param name="id">The id of the identity to get</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalIdentity> IdentityAsync(System.Guid id);

        /// <summary>Returns an identity based on the given id</summary>
        /// <param name="id">The id of the identity to get</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalIdentity> IdentityAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>Adds a data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The data block to add</param>
        /// <returns>Data block ID</returns>
        System.Threading.Tasks.Task<System.Guid> MobileAppAddDataBlockAsync(AddDataBlockRequest body);

        /// <summary>Adds a data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The data block to add</param>
        /// <returns>Data block ID</returns>
        System.Threading.Tasks.Task<System.Guid> MobileAppAddDataBlockAsync(AddDataBlockRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Assign a device to a user. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The device assigment details</param>
        /// <returns>Device ID to assign</returns>
        /// <exception cref="OpenApiClientException">Device not found or not assigned to an organisation</exception>
        System.Threading.Tasks.Task<System.Guid> MobileAppAssignDeviceAsync(AssignDeviceCommand body);

        /// <summary>Assign a device to a user. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The device assigment details</param>
        /// <returns>Device ID to assign</returns>
        /// <exception cref="OpenApiClientException">Device not found or not assigned to an organisation</exception>
        System.Threading.Tasks.Task<System.Guid> MobileAppAssignDeviceAsync(AssignDeviceCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Deregisters a device across the platform by type and serial number.</summary>
        /// <param name="body">The device deregistration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task MobileAppDeregisterDeviceAsync(DeviceDeregistrationRequest body);

        /// <summary>Deregisters a device across the platform by type and serial number.</summary>
        /// <param name="body">The device deregistration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task MobileAppDeregisterDeviceAsync(DeviceDeregistrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a device ID by type and serial number</summary>
        /// <param name="type">The type of the device</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device ID retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> MobileAppGetDeviceIdAsync(string type, string serialNumber);

        /// <summary>Gets a device ID by type and serial number</summary>
        /// <param name="type">The type of the device</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device ID retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> MobileAppGetDeviceIdAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a device's last calibrated date by type and serial number</summary>
        /// <param name="type">The type of the device</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device's last calibrated date retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.DateTimeOffset> MobileAppGetDeviceLastCalibratedDateAsync(string type, string serialNumber);

        /// <summary>Gets a device's last calibrated date by type and serial number</summary>
        /// <param name="type">The type of the device</param>
        /// <param name="serialNumber">The serial number of the device</param>
        /// <returns>Device's last calibrated date retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a device with the given type and serial number (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.DateTimeOffset> MobileAppGetDeviceLastCalibratedDateAsync(string type, string serialNumber, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all registered devices for user.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> MobileAppGetDevicesAsync();

        /// <summary>Gets all registered devices for user.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> MobileAppGetDevicesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the current dose unit preference for logged in user.</summary>
        /// <returns>Retrieved successfully.</returns>
        System.Threading.Tasks.Task<DoseUnit> MobileAppGetMyDoseUnitAsync();

        /// <summary>Gets the current dose unit preference for logged in user.</summary>
        /// <returns>Retrieved successfully.</returns>
        System.Threading.Tasks.Task<DoseUnit> MobileAppGetMyDoseUnitAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets identity information about other users in the organisation</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> MobileAppGetUsersAsync();

        /// <summary>Gets identity information about other users in the organisation</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> MobileAppGetUsersAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the accumulated dose for the current user.</summary>
        /// <param name="exposure_period">The time period used to calculate the accumulated dose</param>
        /// <returns>Dose retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<double> MobileAppGetMyAccumulatedDoseAsync(TimePeriod exposure_period);

        /// <summary>Gets the accumulated dose for the current user.</summary>
        /// <param name="exposure_period">The time period used to calculate the accumulated dose</param>
        /// <returns>Dose retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<double> MobileAppGetMyAccumulatedDoseAsync(TimePeriod exposure_period, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users team names and their last successful sync time</summary>
        /// <param name="maxResults">The max number to return</param>
        /// <returns>Last data sync info retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> MobileAppGetMyLastDataSyncInfoAsync(int maxResults);

        /// <summary>Retrieves the users team names and their last successful sync time</summary>
        /// <param name="maxResults">The max number to return</param>
        /// <returns>Last data sync info retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> MobileAppGetMyLastDataSyncInfoAsync(int maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the organisation settings for the current user</summary>
        /// <returns>Successfully retrieved organisation settings</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationSettingsDto> MobileAppGetMyOrganisationSettingsAsync();

        /// <summary>Gets the organisation settings for the current user</summary>
        /// <returns>Successfully retrieved organisation settings</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationSettingsDto> MobileAppGetMyOrganisationSettingsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the peak dose rate for the current user.</summary>
        /// <param name="exposure_period">The time period used to calculate the peak dose rate</param>
        /// <returns>Dose retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<double> MobileAppGetMyPeakDoseRateAsync(TimePeriod exposure_period);

        /// <summary>Gets the peak dose rate for the current user.</summary>
        /// <param name="exposure_period">The time period used to calculate the peak dose rate</param>
        /// <returns>Dose retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<double> MobileAppGetMyPeakDoseRateAsync(TimePeriod exposure_period, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the current users dose summary for a given period and offset</summary>
        /// <param name="start">Beginning of the time range to get a summary from</param>
        /// <param name="end">Last time point to get a summary from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> MobileAppGetMyDoseSummaryAsync(System.DateTimeOffset start, System.DateTimeOffset end, TimeSpan utc_offset, TimestampGrouping group_by);

        /// <summary>Gets the current users dose summary for a given period and offset</summary>
        /// <param name="start">Beginning of the time range to get a summary from</param>
        /// <param name="end">Last time point to get a summary from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> MobileAppGetMyDoseSummaryAsync(System.DateTimeOffset start, System.DateTimeOffset end, TimeSpan utc_offset, TimestampGrouping group_by, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets user profile information about the current user.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<UserProfile> MobileAppGetMyUserProfileAsync();

        /// <summary>Gets user profile information about the current user.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<UserProfile> MobileAppGetMyUserProfileAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Registers a device across the platform by type and serial number.</summary>
        /// <param name="body">The device registration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> MobileAppRegisterDeviceAsync(DeviceRegistrationRequest body);

        /// <summary>Registers a device across the platform by type and serial number.</summary>
        /// <param name="body">The device registration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> MobileAppRegisterDeviceAsync(DeviceRegistrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Set a device calibration by type and serial number.</summary>
        /// <param name="body">The calibration details</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task MobileAppSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body);

        /// <summary>Set a device calibration by type and serial number.</summary>
        /// <param name="body">The calibration details</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task MobileAppSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets the dose unit preference for logged in user.</summary>
        /// <param name="doseUnit">Sv or nSv</param>
        /// <returns>Updated successfully.</returns>
        System.Threading.Tasks.Task MobileAppSetMyDoseUnitAsync(DoseUnit doseUnit);

        /// <summary>Sets the dose unit preference for logged in user.</summary>
        /// <param name="doseUnit">Sv or nSv</param>
        /// <returns>Updated successfully.</returns>
        System.Threading.Tasks.Task MobileAppSetMyDoseUnitAsync(DoseUnit doseUnit, System.Threading.CancellationToken cancellationToken);

        /// <summary>Uploads data for a device data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="deviceId">The ID of the device that the data relates to</param>
        /// <param name="dataBlockId">The ID of the data block that the data relates to</param>
        /// <param name="data">The data to upload for the device data block. Supports JSON or csv files.</param>
        /// <returns>Data successfully uploaded</returns>
        System.Threading.Tasks.Task MobileAppUploadDataBlockDataAsync(System.Guid deviceId, System.Guid dataBlockId, FileParameter data);

        /// <summary>Uploads data for a device data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="deviceId">The ID of the device that the data relates to</param>
        /// <param name="dataBlockId">The ID of the data block that the data relates to</param>
        /// <param name="data">The data to upload for the device data block. Supports JSON or csv files.</param>
        /// <returns>Data successfully uploaded</returns>
        System.Threading.Tasks.Task MobileAppUploadDataBlockDataAsync(System.Guid deviceId, System.Guid dataBlockId, FileParameter data, System.Threading.CancellationToken cancellationToken);

        /// <summary>Adds a data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The data block to add</param>
        /// <returns>Data block ID</returns>
        System.Threading.Tasks.Task<System.Guid> SyncClientAddDataBlockAsync(AddDataBlockRequest body);

        /// <summary>Adds a data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The data block to add</param>
        /// <returns>Data block ID</returns>
        System.Threading.Tasks.Task<System.Guid> SyncClientAddDataBlockAsync(AddDataBlockRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets updates for Private Client, Public Client, Sync Client applications</summary>
        /// <returns>List of application updates</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApplicationUpdate>> ApplicationUpdatesAsync();

        /// <summary>Gets updates for Private Client, Public Client, Sync Client applications</summary>
        /// <returns>List of application updates</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<ApplicationUpdate>> ApplicationUpdatesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Assign a device to a user. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The device assigment details</param>
        /// <returns>Device ID to assign</returns>
        /// <exception cref="OpenApiClientException">Device not found or not assigned to an organisation</exception>
        System.Threading.Tasks.Task<System.Guid> SyncClientAssignDeviceAsync(AssignDeviceCommand body);

        /// <summary>Assign a device to a user. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="body">The device assigment details</param>
        /// <returns>Device ID to assign</returns>
        /// <exception cref="OpenApiClientException">Device not found or not assigned to an organisation</exception>
        System.Threading.Tasks.Task<System.Guid> SyncClientAssignDeviceAsync(AssignDeviceCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Deregisters a device across the platform by type and serial number.</summary>
        /// <param name="body">The device deregistration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SyncClientDeregisterDeviceAsync(DeviceDeregistrationRequest body);

        /// <summary>Deregisters a device across the platform by type and serial number.</summary>
        /// <param name="body">The device deregistration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SyncClientDeregisterDeviceAsync(DeviceDeregistrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all registered devices for user.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> SyncClientGetDevicesAsync();

        /// <summary>Gets all registered devices for user.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> SyncClientGetDevicesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves identity information about users in your organisation.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> SyncClientGetUsersAsync();

        /// <summary>Retrieves identity information about users in your organisation.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> SyncClientGetUsersAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves user profile information about the current Dose Vision user.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<UserProfile> SyncClientGetCurrentUserProfileAsync();

        /// <summary>Retrieves user profile information about the current Dose Vision user.</summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<UserProfile> SyncClientGetCurrentUserProfileAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Registers a device across the platform by type and serial number.</summary>
        /// <param name="body">The device registration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> SyncClientRegisterDeviceAsync(DeviceRegistrationRequest body);

        /// <summary>Registers a device across the platform by type and serial number.</summary>
        /// <param name="body">The device registration request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> SyncClientRegisterDeviceAsync(DeviceRegistrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Set a device calibration by type and serial number.</summary>
        /// <param name="body">The calibration details</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SyncClientSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body);

        /// <summary>Set a device calibration by type and serial number.</summary>
        /// <param name="body">The calibration details</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SyncClientSetDeviceCalibrationAsync(SetDeviceCalibrationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Uploads data for a device data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="deviceId">The ID of the device that the data relates to</param>
        /// <param name="dataBlockId">The ID of the data block that the data relates to</param>
        /// <param name="data">The data to upload for the device data block. Supports JSON or csv files.</param>
        /// <returns>Data successfully uploaded</returns>
        System.Threading.Tasks.Task SyncClientUploadDataBlockDataAsync(System.Guid deviceId, System.Guid dataBlockId, FileParameter data);

        /// <summary>Uploads data for a device data block. Requires 'dose-vision-data-collector' scope.</summary>
        /// <param name="deviceId">The ID of the device that the data relates to</param>
        /// <param name="dataBlockId">The ID of the data block that the data relates to</param>
        /// <param name="data">The data to upload for the device data block. Supports JSON or csv files.</param>
        /// <returns>Data successfully uploaded</returns>
        System.Threading.Tasks.Task SyncClientUploadDataBlockDataAsync(System.Guid deviceId, System.Guid dataBlockId, FileParameter data, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets whether or not there is GPS data for the given user</summary>
        /// <param name="userId">The user's id whose account to check for GPS data</param>
        /// <returns>Successfully retrieved whether or not there is GPS data</returns>
        System.Threading.Tasks.Task<bool> GetHasGpsDataAsync(System.Guid userId);

        /// <summary>Gets whether or not there is GPS data for the given user</summary>
        /// <param name="userId">The user's id whose account to check for GPS data</param>
        /// <returns>Successfully retrieved whether or not there is GPS data</returns>
        System.Threading.Tasks.Task<bool> GetHasGpsDataAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets location info for a single dose track</summary>
        /// <param name="dataBlockId">ID of the data block the track belongs to</param>
        /// <returns>Dose track for data block retrieved successfully</returns>
        System.Threading.Tasks.Task<DataBlockTrackDto> GetDataBlockTrackAsync(System.Guid? dataBlockId);

        /// <summary>Gets location info for a single dose track</summary>
        /// <param name="dataBlockId">ID of the data block the track belongs to</param>
        /// <returns>Dose track for data block retrieved successfully</returns>
        System.Threading.Tasks.Task<DataBlockTrackDto> GetDataBlockTrackAsync(System.Guid? dataBlockId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the mapbox api key for the organisation</summary>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<string> GetApiKeyAsync();

        /// <summary>Gets the mapbox api key for the organisation</summary>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<string> GetApiKeyAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets location info for all dose tracks which match the selected criteria</summary>
        /// <param name="userId">ID of the user the tracks apply to</param>
        /// <param name="startDate">Start date of the period</param>
        /// <param name="endDate">End date of the period</param>
        /// <returns>Dose tracks retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataBlockLocation>> GetUserMapLocationsAsync(System.Guid? userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Gets location info for all dose tracks which match the selected criteria</summary>
        /// <param name="userId">ID of the user the tracks apply to</param>
        /// <param name="startDate">Start date of the period</param>
        /// <param name="endDate">End date of the period</param>
        /// <returns>Dose tracks retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataBlockLocation>> GetUserMapLocationsAsync(System.Guid? userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets location info for a single dose track</summary>
        /// <param name="dataBlockId">ID of the data block the track belongs to</param>
        /// <returns>Dose track for data block retrieved successfully</returns>
        System.Threading.Tasks.Task<DataBlockTrackDto> TempGetDataBlockTrackAsync(System.Guid dataBlockId);

        /// <summary>Gets location info for a single dose track</summary>
        /// <param name="dataBlockId">ID of the data block the track belongs to</param>
        /// <returns>Dose track for data block retrieved successfully</returns>
        System.Threading.Tasks.Task<DataBlockTrackDto> TempGetDataBlockTrackAsync(System.Guid dataBlockId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users assigned devices</summary>
        /// <returns>Successfully retrieved assigned devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssignedDeviceDto>> GetMyAssignedDevicesAsync();

        /// <summary>Retrieves the users assigned devices</summary>
        /// <returns>Successfully retrieved assigned devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssignedDeviceDto>> GetMyAssignedDevicesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the personal dose summary values for the current user</summary>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved personal dose summary values</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetMyDoseSummaryValuesAsync(TimePeriod exposure_period);

        /// <summary>Gets the personal dose summary values for the current user</summary>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved personal dose summary values</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetMyDoseSummaryValuesAsync(TimePeriod exposure_period, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users with the highest accumulated doses</summary>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="maxResults">The maximum number of results to receive</param>
        /// <returns>Highest accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserDoseDto>> GetMyHighestAccumulatedDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults);

        /// <summary>Retrieves the users with the highest accumulated doses</summary>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="maxResults">The maximum number of results to receive</param>
        /// <returns>Highest accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserDoseDto>> GetMyHighestAccumulatedDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users team names and their last successful sync time</summary>
        /// <param name="maxResults">The max number to return</param>
        /// <returns>Last data sync info retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> GetMyLastDataSyncInfoAsync(int maxResults);

        /// <summary>Retrieves the users team names and their last successful sync time</summary>
        /// <param name="maxResults">The max number to return</param>
        /// <returns>Last data sync info retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> GetMyLastDataSyncInfoAsync(int maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the organisation details for the user</summary>
        /// <returns>Successfully retrieved organisation details</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationDto> GetMyOrganisationAsync();

        /// <summary>Gets the organisation details for the user</summary>
        /// <returns>Successfully retrieved organisation details</returns>
        /// <exception cref="OpenApiClientException">User does not subscribe to an organisation (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationDto> GetMyOrganisationAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the number of users which add to an active user license.</summary>
        /// <returns>Successfully retrived active user limit</returns>
        System.Threading.Tasks.Task<ActiveUserLimit> GetActiveUserLimitAsync();

        /// <summary>Retrieves the number of users which add to an active user license.</summary>
        /// <returns>Successfully retrived active user limit</returns>
        System.Threading.Tasks.Task<ActiveUserLimit> GetActiveUserLimitAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Assigns a new subscription key</summary>
        /// <param name="body">The subscription key to assign to the organisation</param>
        /// <returns>Successfully assigned subscription key</returns>
        System.Threading.Tasks.Task AssignNewSubscriptionAsync(SubscriptionKeyRequest body);

        /// <summary>Assigns a new subscription key</summary>
        /// <param name="body">The subscription key to assign to the organisation</param>
        /// <returns>Successfully assigned subscription key</returns>
        System.Threading.Tasks.Task AssignNewSubscriptionAsync(SubscriptionKeyRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets average team dose for all teams in the users organisation</summary>
        /// <param name="startDate">The start of the search period</param>
        /// <param name="endDate">The end of the search period</param>
        /// <param name="maxResults">The maximum number of teams to return</param>
        /// <returns>Average team doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AverageTeamDoseDto>> GetAverageTeamDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults);

        /// <summary>Gets average team dose for all teams in the users organisation</summary>
        /// <param name="startDate">The start of the search period</param>
        /// <param name="endDate">The end of the search period</param>
        /// <param name="maxResults">The maximum number of teams to return</param>
        /// <returns>Average team doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AverageTeamDoseDto>> GetAverageTeamDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the details of the dose audit log for a given data block</summary>
        /// <param name="dataBlockId">The data block the audit log relates to</param>
        /// <returns>Audit log for data block successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Device data block not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseAuditLogEntry>> GetAuditLogForDataBlockAsync(System.Guid dataBlockId);

        /// <summary>Retrieves the details of the dose audit log for a given data block</summary>
        /// <param name="dataBlockId">The data block the audit log relates to</param>
        /// <returns>Audit log for data block successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Device data block not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseAuditLogEntry>> GetAuditLogForDataBlockAsync(System.Guid dataBlockId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves details of all dose audit logs</summary>
        /// <returns>Audit logs for all data block sessions retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseAuditLogEntry>> GetAuditLogForAllDataBlocksAsync();

        /// <summary>Retrieves details of all dose audit logs</summary>
        /// <returns>Audit logs for all data block sessions retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseAuditLogEntry>> GetAuditLogForAllDataBlocksAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the number of dose audit log entry summary for a data block</summary>
        /// <param name="dataBlockId">The data block the audit log summary relates to</param>
        /// <returns>The number of dose audit log entries for a data block retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Device data block not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DataBlockAuditLogSummaryDto> GetDataBlockAuditLogSummaryAsync(System.Guid dataBlockId);

        /// <summary>Retrieves the number of dose audit log entry summary for a data block</summary>
        /// <param name="dataBlockId">The data block the audit log summary relates to</param>
        /// <returns>The number of dose audit log entries for a data block retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Device data block not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DataBlockAuditLogSummaryDto> GetDataBlockAuditLogSummaryAsync(System.Guid dataBlockId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Assigns dose sessions to a user</summary>
        /// <param name="body">Details of the request</param>
        /// <returns>Assigned successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task AssignMyOrganisationDataBlocksAsync(AssignDataBlocksRequest body);

        /// <summary>Assigns dose sessions to a user</summary>
        /// <param name="body">Details of the request</param>
        /// <returns>Assigned successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task AssignMyOrganisationDataBlocksAsync(AssignDataBlocksRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the organisation device calibration due dates</summary>
        /// <param name="maxResults">The maximum number of results to return</param>
        /// <returns>Organisation device calibration due dates retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceCalibrationDueDateDto>> GetDeviceCalibrationDueDatesAsync(int? maxResults);

        /// <summary>Retrieves the organisation device calibration due dates</summary>
        /// <param name="maxResults">The maximum number of results to return</param>
        /// <returns>Organisation device calibration due dates retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeviceCalibrationDueDateDto>> GetDeviceCalibrationDueDatesAsync(int? maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the organisation dose summary values</summary>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved organisation dose summary values</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetOrganisationDoseSummaryValuesAsync(TimePeriod exposure_period);

        /// <summary>Gets the organisation dose summary values</summary>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved organisation dose summary values</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetOrganisationDoseSummaryValuesAsync(TimePeriod exposure_period, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users with the highest accumulated doses</summary>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="maxResults">The maximum number of results to receive</param>
        /// <returns>Highest accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserDoseDto>> GetHighestAccumulatedDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults);

        /// <summary>Retrieves the users with the highest accumulated doses</summary>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <param name="maxResults">The maximum number of results to receive</param>
        /// <returns>Highest accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserDoseDto>> GetHighestAccumulatedDosesAsync(System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users of an organisation the latest dose session</summary>
        /// <param name="maxResults">The maximum number of results to return</param>
        /// <returns>Latest dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseSessionSyncDto>> GetLatestDoseSessionSyncDatesAsync(int? maxResults);

        /// <summary>Retrieves the users of an organisation the latest dose session</summary>
        /// <param name="maxResults">The maximum number of results to return</param>
        /// <returns>Latest dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseSessionSyncDto>> GetLatestDoseSessionSyncDatesAsync(int? maxResults, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets whether or not the user can calibrate devices to their organisation</summary>
        /// <returns>Successfully retrieved whether or not the user can calibrate</returns>
        System.Threading.Tasks.Task<bool> GetCanCalibrateDevicesAsync();

        /// <summary>Gets whether or not the user can calibrate devices to their organisation</summary>
        /// <returns>Successfully retrieved whether or not the user can calibrate</returns>
        System.Threading.Tasks.Task<bool> GetCanCalibrateDevicesAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Set or unset the user's onboarding completion state</summary>
        /// <param name="body">True/False or null</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task OnBoardingSetOnBoardingCompleteAsync(bool? body);

        /// <summary>Set or unset the user's onboarding completion state</summary>
        /// <param name="body">True/False or null</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task OnBoardingSetOnBoardingCompleteAsync(bool? body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Accepts a pending invite for the current user</summary>
        /// <param name="organisationId">The organisation ID of the invite</param>
        /// <returns>Invite accepted</returns>
        /// <exception cref="OpenApiClientException">User is not currently pending assignment to the given organisation. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task AcceptPendingInviteAsync(System.Guid organisationId);

        /// <summary>Accepts a pending invite for the current user</summary>
        /// <param name="organisationId">The organisation ID of the invite</param>
        /// <returns>Invite accepted</returns>
        /// <exception cref="OpenApiClientException">User is not currently pending assignment to the given organisation. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task AcceptPendingInviteAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Rejects a pending invite for the current user</summary>
        /// <param name="organisationId">The organisation ID of the invite</param>
        /// <returns>Invite rejected</returns>
        /// <exception cref="OpenApiClientException">User is not currently pending assignment to the given organisation. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task RejectPendingInviteAsync(System.Guid organisationId);

        /// <summary>Rejects a pending invite for the current user</summary>
        /// <param name="organisationId">The organisation ID of the invite</param>
        /// <returns>Invite rejected</returns>
        /// <exception cref="OpenApiClientException">User is not currently pending assignment to the given organisation. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task RejectPendingInviteAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the user's team names and their last successful sync time</summary>
        /// <param name="userId">Id of the user to retrieve teams for</param>
        /// <param name="maxData">The max number to return</param>
        /// <returns>Last data sync info for user retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> GetLastDataSyncInfoForMyOrganisationUserAsync(System.Guid userId, int maxData);

        /// <summary>Retrieves the user's team names and their last successful sync time</summary>
        /// <param name="userId">Id of the user to retrieve teams for</param>
        /// <param name="maxData">The max number to return</param>
        /// <returns>Last data sync info for user retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserLastDataSyncDto>> GetLastDataSyncInfoForMyOrganisationUserAsync(System.Guid userId, int maxData, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all teams in my organisation</summary>
        /// <returns>Teams retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamSummaryDto>> GetAllFromMyOrganisationAsync();

        /// <summary>Gets all teams in my organisation</summary>
        /// <returns>Teams retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamSummaryDto>> GetAllFromMyOrganisationAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a team</summary>
        /// <param name="body">The team to create</param>
        /// <returns>Created team ID</returns>
        System.Threading.Tasks.Task<System.Guid> CreateTeamAsync(CreateTeamCommand body);

        /// <summary>Creates a team</summary>
        /// <param name="body">The team to create</param>
        /// <returns>Created team ID</returns>
        System.Threading.Tasks.Task<System.Guid> CreateTeamAsync(CreateTeamCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates a single team</summary>
        /// <param name="body">The team to update</param>
        /// <returns>Team successfully saved</returns>
        System.Threading.Tasks.Task UpdateTeamAsync(UpdateTeamCommand body);

        /// <summary>Updates a single team</summary>
        /// <param name="body">The team to update</param>
        /// <returns>Team successfully saved</returns>
        System.Threading.Tasks.Task UpdateTeamAsync(UpdateTeamCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the team's name and last successful sync time</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <returns>Last data sync info for team retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<UserLastDataSyncDto> GetLastDataSyncAsync(System.Guid teamId);

        /// <summary>Retrieves the team's name and last successful sync time</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <returns>Last data sync info for team retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<UserLastDataSyncDto> GetLastDataSyncAsync(System.Guid teamId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get the highest accumulated dose sessions for a given team</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <param name="maxDoseSessions">Total number of dose sessions to retrieve</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AccumulatedDoseSummaryDto>> GetTopAccumulatedDosesAsync(System.Guid teamId, int maxDoseSessions, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Get the highest accumulated dose sessions for a given team</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <param name="maxDoseSessions">Total number of dose sessions to retrieve</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Accumulated doses retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AccumulatedDoseSummaryDto>> GetTopAccumulatedDosesAsync(System.Guid teamId, int maxDoseSessions, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get the highest dose sessions for a given team</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <param name="maxDoseSessions">Total number of dose sessions to retrieve</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseSessionSummaryDto>> GetTopDoseSessionsAsync(System.Guid teamId, int maxDoseSessions, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Get the highest dose sessions for a given team</summary>
        /// <param name="teamId">Id of the team to retrieve</param>
        /// <param name="maxDoseSessions">Total number of dose sessions to retrieve</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DoseSessionSummaryDto>> GetTopDoseSessionsAsync(System.Guid teamId, int maxDoseSessions, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the team members for a given team</summary>
        /// <param name="teamId">Id of the team to get the members from</param>
        /// <returns>Team members retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to get users from the team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamMemberDto>> GetTeamMembersAsync(System.Guid teamId);

        /// <summary>Gets the team members for a given team</summary>
        /// <param name="teamId">Id of the team to get the members from</param>
        /// <returns>Team members retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to get users from the team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamMemberDto>> GetTeamMembersAsync(System.Guid teamId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Adds a user to a team</summary>
        /// <param name="teamName">Name of the team to add the user to</param>
        /// <param name="userId">Id of the user to add</param>
        /// <returns>Add successful</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to add users on this team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<Unit> AddTeamMemberAsync(string teamName, System.Guid userId);

        /// <summary>Adds a user to a team</summary>
        /// <param name="teamName">Name of the team to add the user to</param>
        /// <param name="userId">Id of the user to add</param>
        /// <returns>Add successful</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to add users on this team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<Unit> AddTeamMemberAsync(string teamName, System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Removes a user from a team</summary>
        /// <param name="teamName">Name of the team to remove the user from</param>
        /// <param name="userId">Id of the user to remove</param>
        /// <returns>Remove successful</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to remove users on this team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<Unit> RemoveTeamMemberAsync(string teamName, System.Guid userId);

        /// <summary>Removes a user from a team</summary>
        /// <param name="teamName">Name of the team to remove the user from</param>
        /// <param name="userId">Id of the user to remove</param>
        /// <returns>Remove successful</returns>
        /// <exception cref="OpenApiClientException">User does not have permission to remove users on this team. (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<Unit> RemoveTeamMemberAsync(string teamName, System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get a organisation's metadata</summary>
        /// <param name="organisationId">Id of the organisation</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationMetadata> GetOrganisationMetadataAsync(System.Guid organisationId);

        /// <summary>Get a organisation's metadata</summary>
        /// <param name="organisationId">Id of the organisation</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationMetadata> GetOrganisationMetadataAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates organisation's metadata.</summary>
        /// <param name="organisationId">The id of the organisation</param>
        /// <param name="body">The updated organisation metadata.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetOrganisationMetadataAsync(System.Guid organisationId, OrganisationMetadata body);

        /// <summary>Updates organisation's metadata.</summary>
        /// <param name="organisationId">The id of the organisation</param>
        /// <param name="body">The updated organisation metadata.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task SetOrganisationMetadataAsync(System.Guid organisationId, OrganisationMetadata body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets an organisation by Id including number of users (countableUsersCount)</summary>
        /// <param name="organisationId">organisation id</param>
        /// <returns>Successfully retrieved organisations</returns>
        /// <exception cref="OpenApiClientException">Invalid or not existing organisation id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationOverviewDto> GetOrganisationOverviewAsync(System.Guid organisationId);

        /// <summary>Gets an organisation by Id including number of users (countableUsersCount)</summary>
        /// <param name="organisationId">organisation id</param>
        /// <returns>Successfully retrieved organisations</returns>
        /// <exception cref="OpenApiClientException">Invalid or not existing organisation id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<OrganisationOverviewDto> GetOrganisationOverviewAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updated organisation owner information</summary>
        /// <param name="organisationId">The organisation ID to update</param>
        /// <param name="userId">The new owner user ID to assign</param>
        /// <returns>Organisation settings successfully updated</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task UpdateOwnerAsync(System.Guid organisationId, System.Guid userId);

        /// <summary>Updated organisation owner information</summary>
        /// <param name="organisationId">The organisation ID to update</param>
        /// <param name="userId">The new owner user ID to assign</param>
        /// <returns>Organisation settings successfully updated</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task UpdateOwnerAsync(System.Guid organisationId, System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the settings for an organisation</summary>
        /// <param name="organisationId">The organisation ID to retrieve settings from</param>
        /// <returns>Successfully retrieved organisation settings</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task<OrganisationSettingsDto> GetSettingsAsync(System.Guid organisationId);

        /// <summary>Gets the settings for an organisation</summary>
        /// <param name="organisationId">The organisation ID to retrieve settings from</param>
        /// <returns>Successfully retrieved organisation settings</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task<OrganisationSettingsDto> GetSettingsAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates the settings of the organisation</summary>
        /// <param name="organisationId">The organisation ID to update</param>
        /// <param name="body">The organisation settings to update</param>
        /// <returns>Organisation settings successfully updated</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task UpdateSettingsAsync(string organisationId, UpdateOrganisationSettingsCommand body);

        /// <summary>Updates the settings of the organisation</summary>
        /// <param name="organisationId">The organisation ID to update</param>
        /// <param name="body">The organisation settings to update</param>
        /// <returns>Organisation settings successfully updated</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task UpdateSettingsAsync(string organisationId, UpdateOrganisationSettingsCommand body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Takes ownership of the specified organisation</summary>
        /// <param name="organisationId">The organisation ID to take ownership of</param>
        /// <returns>Ownership successfully taken</returns>
        [System.Obsolete]
        System.Threading.Tasks.Task TakeOwnershipAsync(System.Guid organisationId);

        /// <summary>Takes ownership of the specified organisation</summary>
        /// <param name="organisationId">The organisation ID to take ownership of</param>
        /// <returns>Ownership successfully taken</returns>
        [System.Obsolete]
        System.Threading.Tasks.Task TakeOwnershipAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a user for an organisation</summary>
        /// <param name="organisationId">The organisation ID to create the user for</param>
        /// <param name="body">The user identity request</param>
        /// <returns>User created</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task<UserProfile> CreateOrganisationUserAsync(System.Guid organisationId, CreateOrganisationUserSaga body);

        /// <summary>Creates a user for an organisation</summary>
        /// <param name="organisationId">The organisation ID to create the user for</param>
        /// <param name="body">The user identity request</param>
        /// <returns>User created</returns>
        /// <exception cref="OpenApiClientException">Organisation not found</exception>
        System.Threading.Tasks.Task<UserProfile> CreateOrganisationUserAsync(System.Guid organisationId, CreateOrganisationUserSaga body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a single user for an organisation</summary>
        /// <param name="userId">The user ID to retrieve</param>
        /// <param name="organisationId">The organisation ID to retrieve the user from</param>
        /// <returns>Retrieved user successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task<UserProfile> GetOrganisationUserAsync(System.Guid userId, System.Guid organisationId);

        /// <summary>Gets a single user for an organisation</summary>
        /// <param name="userId">The user ID to retrieve</param>
        /// <param name="organisationId">The organisation ID to retrieve the user from</param>
        /// <returns>Retrieved user successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task<UserProfile> GetOrganisationUserAsync(System.Guid userId, System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates a user for an organisation</summary>
        /// <param name="organisationId">The organisation ID of the user</param>
        /// <param name="userId">The user ID to update</param>
        /// <param name="body">The update request</param>
        /// <returns>User updated successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task UpdateOrganisationUserAsync(System.Guid organisationId, string userId, UpdateOrganisationUserSaga body);

        /// <summary>Updates a user for an organisation</summary>
        /// <param name="organisationId">The organisation ID of the user</param>
        /// <param name="userId">The user ID to update</param>
        /// <param name="body">The update request</param>
        /// <returns>User updated successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task UpdateOrganisationUserAsync(System.Guid organisationId, string userId, UpdateOrganisationUserSaga body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all users for an organisation</summary>
        /// <param name="organisationId">The organisation ID to retrieve users from</param>
        /// <returns>Retrieved users successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to view users of this organisation</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> GetOrganisationUsersAsync(System.Guid organisationId);

        /// <summary>Gets all users for an organisation</summary>
        /// <param name="organisationId">The organisation ID to retrieve users from</param>
        /// <returns>Retrieved users successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to view users of this organisation</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> GetOrganisationUsersAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Checks if an identity exists within your current organisation</summary>
        /// <param name="email">The email of identity to check</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> GetIdentityExistsWithinMyOrganisationAsync(string email);

        /// <summary>Checks if an identity exists within your current organisation</summary>
        /// <param name="email">The email of identity to check</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> GetIdentityExistsWithinMyOrganisationAsync(string email, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all registered devices by the organisation.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> ListDevicesRegisteredToMyOrganisationAsync();

        /// <summary>Gets all registered devices by the organisation.</summary>
        /// <returns>Successfully retrieved devices</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RegisteredDeviceDto>> ListDevicesRegisteredToMyOrganisationAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a single user for my organisation. Only returns the user if they are a member of your organisation.</summary>
        /// <param name="userId">The user ID to retrieve</param>
        /// <returns>Retrieved user successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        System.Threading.Tasks.Task<UserProfile> GetMyOrganisationUserAsync(System.Guid userId);

        /// <summary>Gets a single user for my organisation. Only returns the user if they are a member of your organisation.</summary>
        /// <param name="userId">The user ID to retrieve</param>
        /// <returns>Retrieved user successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        System.Threading.Tasks.Task<UserProfile> GetMyOrganisationUserAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Activates a user within my current organisation.</summary>
        /// <param name="userId">The user ID to activate</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ActivateUserInMyOrganisationAsync(System.Guid userId);

        /// <summary>Activates a user within my current organisation.</summary>
        /// <param name="userId">The user ID to activate</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ActivateUserInMyOrganisationAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Deactivates a user within my current organisation.</summary>
        /// <param name="userId">The user ID to deactivate</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeactivateUserInMyOrganisationAsync(System.Guid userId);

        /// <summary>Deactivates a user within my current organisation.</summary>
        /// <param name="userId">The user ID to deactivate</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeactivateUserInMyOrganisationAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Updates a user to my organisation</summary>
        /// <param name="userId">The user ID to update</param>
        /// <param name="body">The update request</param>
        /// <returns>User updated successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        System.Threading.Tasks.Task UpdateMyOrganisationUserAsync(string userId, UpdateOrganisationUserSaga body);

        /// <summary>Updates a user to my organisation</summary>
        /// <param name="userId">The user ID to update</param>
        /// <param name="body">The update request</param>
        /// <returns>User updated successfully</returns>
        /// <exception cref="OpenApiClientException">Organisation not found (or) Does not have access to the organisation (or) User not found in this organisation</exception>
        System.Threading.Tasks.Task UpdateMyOrganisationUserAsync(string userId, UpdateOrganisationUserSaga body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all users for an organisation</summary>
        /// <returns>Retrieved users successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> GetUsersInMyOrganisationAsync();

        /// <summary>Gets all users for an organisation</summary>
        /// <returns>Retrieved users successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UserProfile>> GetUsersInMyOrganisationAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Grant platform admin status in the organisation.</summary>
        /// <param name="emailAddress">The user's email address.</param>
        /// <returns>Successfully enabled the user/email's platform admin status.</returns>
        /// <exception cref="OpenApiClientException">Failed to get the user account with the email address.</exception>
        System.Threading.Tasks.Task GrantPlatformAdminAccessAsync(string emailAddress);

        /// <summary>Grant platform admin status in the organisation.</summary>
        /// <param name="emailAddress">The user's email address.</param>
        /// <returns>Successfully enabled the user/email's platform admin status.</returns>
        /// <exception cref="OpenApiClientException">Failed to get the user account with the email address.</exception>
        System.Threading.Tasks.Task GrantPlatformAdminAccessAsync(string emailAddress, System.Threading.CancellationToken cancellationToken);

        /// <summary>Generates DoseTrack locations for a Data Block.</summary>
        /// <param name="dataBlockId">Id of data block</param>
        /// <param name="locationName">Optional location name for the DoseTrack</param>
        /// <returns>Success.</returns>
        /// <exception cref="OpenApiClientException">Failed to find Data Block with the id.</exception>
        System.Threading.Tasks.Task GenerateDoseTrackLocationsAsync(System.Guid dataBlockId, string locationName);

        /// <summary>Generates DoseTrack locations for a Data Block.</summary>
        /// <param name="dataBlockId">Id of data block</param>
        /// <param name="locationName">Optional location name for the DoseTrack</param>
        /// <returns>Success.</returns>
        /// <exception cref="OpenApiClientException">Failed to find Data Block with the id.</exception>
        System.Threading.Tasks.Task GenerateDoseTrackLocationsAsync(System.Guid dataBlockId, string locationName, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets DoseTrack locations for a Data Block.</summary>
        /// <param name="dataBlockId">Id of data block</param>
        /// <param name="coordinates">DoseTrack locations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="OpenApiClientException">Failed to find Data Block with the id.</exception>
        System.Threading.Tasks.Task SetDoseTrackLocationsAsync(System.Guid dataBlockId, System.Collections.Generic.IEnumerable<DoubleDoubleValueTuple> coordinates);

        /// <summary>Sets DoseTrack locations for a Data Block.</summary>
        /// <param name="dataBlockId">Id of data block</param>
        /// <param name="coordinates">DoseTrack locations.</param>
        /// <returns>Success.</returns>
        /// <exception cref="OpenApiClientException">Failed to find Data Block with the id.</exception>
        System.Threading.Tasks.Task SetDoseTrackLocationsAsync(System.Guid dataBlockId, System.Collections.Generic.IEnumerable<DoubleDoubleValueTuple> coordinates, System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a new organisation using the subscription key given.</summary>
        /// <param name="body">CreateOrganisationRequest</param>
        /// <returns>Created organisation id.</returns>
        System.Threading.Tasks.Task<System.Guid> CreateWithSubscriptionKeyAsync(CreateOrganisationRequest body);

        /// <summary>Creates a new organisation using the subscription key given.</summary>
        /// <param name="body">CreateOrganisationRequest</param>
        /// <returns>Created organisation id.</returns>
        System.Threading.Tasks.Task<System.Guid> CreateWithSubscriptionKeyAsync(CreateOrganisationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a new organisation with a trial subscription.</summary>
        /// <param name="body">CreateOrganisationRequest</param>
        /// <returns>Created organisation id.</returns>
        System.Threading.Tasks.Task<System.Guid> CreateWithTrialSubscriptionAsync(CreateOrganisationRequest body);

        /// <summary>Creates a new organisation with a trial subscription.</summary>
        /// <param name="body">CreateOrganisationRequest</param>
        /// <returns>Created organisation id.</returns>
        System.Threading.Tasks.Task<System.Guid> CreateWithTrialSubscriptionAsync(CreateOrganisationRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Creates a batch of subscriptions</summary>
        /// <param name="body">The create subscription request</param>
        /// <returns>Subscriptions successfully created</returns>
        System.Threading.Tasks.Task<CreateSubscriptionResult> CreateSubscriptionsAsync(CreateSubscriptionsRequest body);

        /// <summary>Creates a batch of subscriptions</summary>
        /// <param name="body">The create subscription request</param>
        /// <returns>Subscriptions successfully created</returns>
        System.Threading.Tasks.Task<CreateSubscriptionResult> CreateSubscriptionsAsync(CreateSubscriptionsRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get all subscription distributors</summary>
        /// <returns>Retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SubscriptionDistributor>> GetSubscriptionDistributorsAsync();

        /// <summary>Get all subscription distributors</summary>
        /// <returns>Retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<SubscriptionDistributor>> GetSubscriptionDistributorsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Get all subscriptions</summary>
        /// <returns>Retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Subscription>> GetSubscriptionsAsync();

        /// <summary>Get all subscriptions</summary>
        /// <returns>Retrieved successfully</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Subscription>> GetSubscriptionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Update an existing subscription</summary>
        /// <param name="body">The update subscription request</param>
        /// <returns>Subscription updated successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find the subscription (or) Failed to find the distributor</exception>
        System.Threading.Tasks.Task<Unit> UpdateSubscriptionAsync(UpdateSubscriptionRequest body);

        /// <summary>Update an existing subscription</summary>
        /// <param name="body">The update subscription request</param>
        /// <returns>Subscription updated successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find the subscription (or) Failed to find the distributor</exception>
        System.Threading.Tasks.Task<Unit> UpdateSubscriptionAsync(UpdateSubscriptionRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Validates a given subscription key</summary>
        /// <param name="body">The subscription key to validate</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ValidateSubscriptionKeyAsync(ValidateSubscriptionKeyRequest body);

        /// <summary>Validates a given subscription key</summary>
        /// <param name="body">The subscription key to validate</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ValidateSubscriptionKeyAsync(ValidateSubscriptionKeyRequest body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Lists all organisations the user has access to</summary>
        /// <param name="identityId">The ID of the user</param>
        /// <returns>Successfully retrieved the organisations for the user</returns>
        /// <exception cref="OpenApiClientException">User not found with the given ID.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityOrganisation>> OrganisationsAsync(System.Guid identityId);

        /// <summary>Lists all organisations the user has access to</summary>
        /// <param name="identityId">The ID of the user</param>
        /// <returns>Successfully retrieved the organisations for the user</returns>
        /// <exception cref="OpenApiClientException">User not found with the given ID.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityOrganisation>> OrganisationsAsync(System.Guid identityId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Set the default organisation for the given user</summary>
        /// <param name="identityId">The user ID that the organisation is set for</param>
        /// <param name="organisationId">The ID of the organisation to set</param>
        /// <returns>Default organisation set successfully.</returns>
        /// <exception cref="OpenApiClientException">Organisation not found with the given ID</exception>
        System.Threading.Tasks.Task SetDefaultOrganisationAsync(System.Guid identityId, System.Guid organisationId);

        /// <summary>Set the default organisation for the given user</summary>
        /// <param name="identityId">The user ID that the organisation is set for</param>
        /// <param name="organisationId">The ID of the organisation to set</param>
        /// <returns>Default organisation set successfully.</returns>
        /// <exception cref="OpenApiClientException">Organisation not found with the given ID</exception>
        System.Threading.Tasks.Task SetDefaultOrganisationAsync(System.Guid identityId, System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Lists all organisations for the current user</summary>
        /// <returns>Successfully retrieved the organisations for the user</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityOrganisation>> Organisations2Async();

        /// <summary>Lists all organisations for the current user</summary>
        /// <returns>Successfully retrieved the organisations for the user</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<IdentityOrganisation>> Organisations2Async(System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets the default organisation for the current user</summary>
        /// <param name="organisationId">The ID of the organisation to set</param>
        /// <returns>Default organisation set successfully.</returns>
        /// <exception cref="OpenApiClientException">Organisation not found with the given ID</exception>
        System.Threading.Tasks.Task SetMyDefaultOrganisationAsync(System.Guid organisationId);

        /// <summary>Sets the default organisation for the current user</summary>
        /// <param name="organisationId">The ID of the organisation to set</param>
        /// <returns>Default organisation set successfully.</returns>
        /// <exception cref="OpenApiClientException">Organisation not found with the given ID</exception>
        System.Threading.Tasks.Task SetMyDefaultOrganisationAsync(System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the devices completely assigned to a user.</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <returns>Successfully retrieved assigned devices</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssignedDeviceDto>> GetAssignedDevicesAsync(System.Guid userId);

        /// <summary>Retrieves the devices completely assigned to a user.</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <returns>Successfully retrieved assigned devices</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AssignedDeviceDto>> GetAssignedDevicesAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users dose sessions</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetUserDoseSessionsAsync(System.Guid userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Retrieves the users dose sessions</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="startDate">The start of the date range</param>
        /// <param name="endDate">The end of the date range</param>
        /// <returns>Dose sessions retrieved successfully</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetUserDoseSessionsAsync(System.Guid userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the personal dose summary values for a user</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved personal dose summary values</returns>
        /// <exception cref="OpenApiClientException">The user does not have access to this organisation (or) Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetUserDoseSummaryValuesAsync(System.Guid userId, TimePeriod exposure_period);

        /// <summary>Gets the personal dose summary values for a user</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="exposure_period">The time period of the dose plot and summary table</param>
        /// <returns>Successfully retrieved personal dose summary values</returns>
        /// <exception cref="OpenApiClientException">The user does not have access to this organisation (or) Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<DoseSummaryValues> GetUserDoseSummaryValuesAsync(System.Guid userId, TimePeriod exposure_period, System.Threading.CancellationToken cancellationToken);

        /// <summary>Initiates the asynchronous process of generating a dose export file for download.</summary>
        /// <param name="userId">The id of the user whose account should be exported</param>
        /// <returns>Successfully started background job to export data</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task ExportDataAsync(System.Guid userId);

        /// <summary>Initiates the asynchronous process of generating a dose export file for download.</summary>
        /// <param name="userId">The id of the user whose account should be exported</param>
        /// <returns>Successfully started background job to export data</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task ExportDataAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets High Dose Sessions</summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="startDate">Start date of the search</param>
        /// <param name="endDate">End date of the search</param>
        /// <param name="maxSessions">The number of results to return</param>
        /// <returns>Data sessions successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account with the given userid (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetHighestPersonalDoseSessionHeadersAsync(System.Guid userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxSessions);

        /// <summary>Gets High Dose Sessions</summary>
        /// <param name="userId">Id of the user</param>
        /// <param name="startDate">Start date of the search</param>
        /// <param name="endDate">End date of the search</param>
        /// <param name="maxSessions">The number of results to return</param>
        /// <returns>Data sessions successfully retrieved</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account with the given userid (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DataSession>> GetHighestPersonalDoseSessionHeadersAsync(System.Guid userId, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, int? maxSessions, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get the latest dose session of the given user id</summary>
        /// <param name="userId">The user whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">The provided id is malformed or no user with the given id exists (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<LatestDoseSessionDto> LatestDoseSessionAsync(System.Guid userId);

        /// <summary>Get the latest dose session of the given user id</summary>
        /// <param name="userId">The user whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">The provided id is malformed or no user with the given id exists (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<LatestDoseSessionDto> LatestDoseSessionAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Get the start time of the latest dose session of the given user id</summary>
        /// <param name="userId">The id of the user whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">Media not found (or) cannot found user connected with user id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<LatestDoseSessionDto> LatestDoseSessionStartTimeAsync(System.Guid userId);

        /// <summary>Get the start time of the latest dose session of the given user id</summary>
        /// <param name="userId">The id of the user whose latest session should be retrieved</param>
        /// <returns>The latest dose session</returns>
        /// <exception cref="OpenApiClientException">Media not found (or) cannot found user connected with user id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<LatestDoseSessionDto> LatestDoseSessionStartTimeAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Activates a user within an organisation.</summary>
        /// <param name="userId">The user ID to activate</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task ActivateMembershipAsync(System.Guid userId, System.Guid organisationId);

        /// <summary>Activates a user within an organisation.</summary>
        /// <param name="userId">The user ID to activate</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task ActivateMembershipAsync(System.Guid userId, System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Deactivates a user within an organisation.</summary>
        /// <param name="userId">The user ID to deactivate</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task DeactivateMembershipAsync(System.Guid userId, System.Guid organisationId);

        /// <summary>Deactivates a user within an organisation.</summary>
        /// <param name="userId">The user ID to deactivate</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        [System.Obsolete]
        System.Threading.Tasks.Task DeactivateMembershipAsync(System.Guid userId, System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the membership status of a user within an organisation</summary>
        /// <param name="userId">The user ID to get</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Successfully retrived user membership status</returns>
        [System.Obsolete]
        System.Threading.Tasks.Task<UserStatusDto> GetMembershipStatusAsync(System.Guid userId, System.Guid organisationId);

        /// <summary>Retrieves the membership status of a user within an organisation</summary>
        /// <param name="userId">The user ID to get</param>
        /// <param name="organisationId">The ID of the organisation to which the membership belongs.</param>
        /// <returns>Successfully retrived user membership status</returns>
        [System.Obsolete]
        System.Threading.Tasks.Task<UserStatusDto> GetMembershipStatusAsync(System.Guid userId, System.Guid organisationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users personal dose summary</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="start">Beginning of the time range to get a summary from</param>
        /// <param name="end">Last time point to get a summary from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> GetUserDoseSummaryAsync(System.Guid userId, System.DateTimeOffset? start, System.DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by);

        /// <summary>Retrieves the users personal dose summary</summary>
        /// <param name="userId">The id of the user whose account should be retrieved</param>
        /// <param name="start">Beginning of the time range to get a summary from</param>
        /// <param name="end">Last time point to get a summary from</param>
        /// <param name="utc_offset">The utc offset that the summary was grouped by</param>
        /// <param name="group_by">How to aggregate the dose readings by time</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<PersonalDoseSummaryData>> GetUserDoseSummaryAsync(System.Guid userId, System.DateTimeOffset? start, System.DateTimeOffset? end, TimeSpan utc_offset, TimestampGrouping? group_by, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves the users teams</summary>
        /// <param name="userId">The Id of the user to retrieve teams for</param>
        /// <returns>Successfully retrieved teams</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamSummaryDto>> GetTeamsForUserAsync(System.Guid userId);

        /// <summary>Retrieves the users teams</summary>
        /// <param name="userId">The Id of the user to retrieve teams for</param>
        /// <returns>Successfully retrieved teams</returns>
        /// <exception cref="OpenApiClientException">Failed to find a user account by the specified id (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<TeamSummaryDto>> GetTeamsForUserAsync(System.Guid userId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Retrieves user profile information about the current Dose Vision user.</summary>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">Logged in user is not connected to a user profile (or) Business rule validation failure</exception>
        System.Threading.Tasks.Task<UserProfile> GetCurrentUserProfileAsync();

        /// <summary>Retrieves user profile information about the current Dose Vision user.</summary>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">Logged in user is not connected to a user profile (or) Business rule validation failure</exception>
        System.Threading.Tasks.Task<UserProfile> GetCurrentUserProfileAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets a list of 'radiation exposure' column data to populate a radiation exposure report.</summary>
        /// <param name="userIds">The ids of the user to include in the results</param>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RadiationExposureReportEntryDto>> GetRadiationExposureReportDataAsync(System.Collections.Generic.IEnumerable<System.Guid> userIds, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate);

        /// <summary>Gets a list of 'radiation exposure' column data to populate a radiation exposure report.</summary>
        /// <param name="userIds">The ids of the user to include in the results</param>
        /// <param name="startDate">The start date of the time period of interest</param>
        /// <param name="endDate">The end date of the time period of interest</param>
        /// <returns>Success</returns>
        /// <exception cref="OpenApiClientException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<RadiationExposureReportEntryDto>> GetRadiationExposureReportDataAsync(System.Collections.Generic.IEnumerable<System.Guid> userIds, System.DateTimeOffset? startDate, System.DateTimeOffset? endDate, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sets the dose unit preference for logged in user.</summary>
        /// <param name="doseUnit">Sv or nSv</param>
        /// <returns>Updated successfully.</returns>
        System.Threading.Tasks.Task SetMyDoseUnitAsync(DoseUnit? doseUnit);

        /// <summary>Sets the dose unit preference for logged in user.</summary>
        /// <param name="doseUnit">Sv or nSv</param>
        /// <returns>Updated successfully.</returns>
        System.Threading.Tasks.Task SetMyDoseUnitAsync(DoseUnit? doseUnit, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets all notifications for the user</summary>
        /// <returns>Notifications retrieved successfully.</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UINotification>> NotificationsAsync();

        /// <summary>Gets all notifications for the user</summary>
        /// <returns>Notifications retrieved successfully.</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UINotification>> NotificationsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>Marks a notification as read for the current user</summary>
        /// <param name="notificationId">Notification ID</param>
        /// <returns>Notifications marked as read successfully.</returns>
        /// <exception cref="OpenApiClientException">Notification ID not found (or) Notification ID is not targeted at current user.</exception>
        System.Threading.Tasks.Task ReadAsync(System.Guid notificationId);

        /// <summary>Marks a notification as read for the current user</summary>
        /// <param name="notificationId">Notification ID</param>
        /// <returns>Notifications marked as read successfully.</returns>
        /// <exception cref="OpenApiClientException">Notification ID not found (or) Notification ID is not targeted at current user.</exception>
        System.Threading.Tasks.Task ReadAsync(System.Guid notificationId, System.Threading.CancellationToken cancellationToken);

        /// <summary>Test backend processed notifications</summary>
        /// <param name="body">Notification details</param>
        /// <returns>Test notification</returns>
        System.Threading.Tasks.Task TestAsync(TestUiNotification body);

        /// <summary>Test backend processed notifications</summary>
        /// <param name="body">Notification details</param>
        /// <returns>Test notification</returns>
        System.Threading.Tasks.Task TestAsync(TestUiNotification body, System.Threading.CancellationToken cancellationToken);

        /// <summary>Gets the most recent unread notifications in descending order</summary>
        /// <param name="limit">The maximum number of notifications to return</param>
        /// <returns>Successfully retrieved unread notifications</returns>
        /// <exception cref="OpenApiClientException">Limit was not provided or was not greater than 0 (or) Limit was provided as non-numerical value (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UINotification>> UnreadAsync(int? limit);

        /// <summary>Gets the most recent unread notifications in descending order</summary>
        /// <param name="limit">The maximum number of notifications to return</param>
        /// <returns>Successfully retrieved unread notifications</returns>
        /// <exception cref="OpenApiClientException">Limit was not provided or was not greater than 0 (or) Limit was provided as non-numerical value (or) A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<UINotification>> UnreadAsync(int? limit, System.Threading.CancellationToken cancellationToken);

        /// <summary>Sends a support request email to support</summary>
        /// <param name="body">The support request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SupportRequestAsync(SupportRequest body);

        /// <summary>Sends a support request email to support</summary>
        /// <param name="body">The support request</param>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task SupportRequestAsync(SupportRequest body, System.Threading.CancellationToken cancellationToken);
    }
}
