/*
 * Plain data types and enums of the cloud API client. The classes carry only properties, which a
 * serializer fills or reads by name. The enums give their members explicit numbers.
 */
namespace Melnolin.DoseVision2.Application.OpenApi
{
    // Data types named by IOpenApiClient. Those the application reads or sets carry those members;
    // the rest are named only by operations the application never calls.

    public class OpenIdClientConfiguration
    {
        /// <summary>
        /// Settings for an OpenID Connect sign-in: the client id, the authority and metadata
        /// addresses, and the scopes to request.
        /// </summary>
        public string ClientId { get; set; }
        public System.Uri Authority { get; set; }
        public System.Uri MetadataAddress { get; set; }
        public System.Collections.Generic.ICollection<string> Scopes { get; set; }
    }

    public class WebUIRoutes
    {
        /// <summary>
        /// Kept as a string, unlike the Uri members of the sign-in settings.
        /// </summary>
        public string GettingStarted { get; set; }
    }

    public class UserProfile
    {
        public System.Guid Id { get; set; }
        public string DisplayName { get; set; }
        public string Role { get; set; }
        public bool IsActive { get; set; }
        public UserStatus Status { get; set; }
        /// <summary>
        /// A user may hold any number of these permissions, including none.
        /// </summary>
        public System.Collections.Generic.ICollection<UserPermissions> Permissions { get; set; }
        public UserOrganisation Organisation { get; set; }
        public UserAvatar Avatar { get; set; }
    }

    public class UserOrganisation
    {
        public System.Guid Id { get; set; }
        public SubscriptionStatus SubscriptionStatus { get; set; }
    }

    public class UserAvatar
    {
        public string BackgroundColour { get; set; }
        public string BackgroundImage { get; set; }
    }

    public class RegisteredDeviceDto
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// The serial number is text here, while the device manager keys devices by a uint serial
        /// number.
        /// </summary>
        public string SerialNumber { get; set; }
    }

    public class SetDeviceCalibrationRequest
    {
        /// <summary>
        /// DeviceType is a string here, unlike the DeviceType enum the registration requests use.
        /// </summary>
        public string DeviceType { get; set; }
        public string SerialNumber { get; set; }
        public float A { get; set; }
        public float B { get; set; }
        public float U { get; set; }
        public float R { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the offset, so each calibration date names one instant in any time
        /// zone.
        /// </summary>
        public System.DateTimeOffset DateOfCalibration { get; set; }
        public System.DateTimeOffset NextCalibrationDueOn { get; set; }
    }

    public class DeviceRegistrationRequest
    {
        public string RegistrationKey { get; set; }
        public string SerialNumber { get; set; }
        public DeviceType Type { get; set; }
    }

    /// <summary>
    /// Deregistration needs no key; the serial number and type are enough.
    /// </summary>
    public class DeviceDeregistrationRequest
    {
        public string SerialNumber { get; set; }
        public DeviceType Type { get; set; }
    }

    /// <summary>
    /// Assigns a device, found by type and serial number, to a user within an organisation. Both
    /// ids are non-nullable Guids, so an unset one is Guid.Empty.
    /// </summary>
    public class AssignDeviceCommand
    {
        public System.Guid OrganisationId { get; set; }
        public DeviceType DeviceType { get; set; }
        public string SerialNumber { get; set; }
        public System.Guid UserId { get; set; }
    }

    /// <summary>
    /// FeedbackType has no named members, so Type stays at its zero default unless a number is cast
    /// in.
    /// </summary>
    public class SendFeedbackCommand
    {
        public FeedbackType Type { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Details { get; set; }
    }

    /// <summary>
    /// A dose session added to a device the cloud knows; its records follow through
    /// SyncClientUploadDataBlockDataAsync.
    /// </summary>
    public class AddDataBlockRequest
    {
        public System.Guid DeviceId { get; set; }
        /// <summary>
        /// Nullable because a dose session may have no known user; a session before any user change
        /// in the log is sent without one.
        /// </summary>
        public System.Guid? UserId { get; set; }
        public System.DateTimeOffset Start { get; set; }
        public System.DateTimeOffset End { get; set; }
        /// <summary>
        /// These totals are in µSv and µSv/h: the caller divides the stored counts by 100, so a
        /// count of 12345 is sent as 123.45.
        /// </summary>
        public double AccumulatedDose { get; set; }
        public double PeakDoseRate { get; set; }
    }

    public class FileParameter
    {
        /// <summary>
        /// The file name and content type are optional. The stream is held, not copied, so the
        /// caller keeps it open until the upload has finished.
        /// </summary>
        public FileParameter(System.IO.Stream data, string fileName = null, string contentType = null)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        public System.IO.Stream Data { get; }
        public string FileName { get; }
        public string ContentType { get; }
    }

    public enum DeviceType
    {
        /// <summary>
        /// The values are explicit and Unknown is zero, so an unset DeviceType reads as Unknown.
        /// </summary>
        Unknown = 0,
        PED2 = 1,
        PED2IS = 2,
        PED2Plus = 3,
        PED2PlusIS = 4,
    }

    public enum UserPermissions
    {
        /// <summary>
        /// The permission numbers start at 1, so zero matches none of them.
        /// </summary>
        ManageOrganisation = 1,
        CalibrateDevices = 2,
    }

    /// <summary>
    /// Active is not the default value, so a status the server did not send never counts as active.
    /// </summary>
    public enum SubscriptionStatus
    {
        Active = 1,
    }

    public enum UserStatus
    {
        /// <summary>
        /// As with SubscriptionStatus, zero is not a named value here.
        /// </summary>
        Invited = 1,
    }

    public enum FeedbackType
    {
    }

    /// <summary>
    /// Empty enums: only their zero default exists unless a number is cast in.
    /// </summary>
    public enum DoseUnit { }
    public enum TimestampGrouping { }

    /// <summary>
    /// Empty classes with no members, so any data sent for them has no property to land in.
    /// </summary>
    public class AccumulatedDoseSummary { }
    public class AccumulatedDoseSummaryDto { }
    public class ActiveUserLimit { }
    public class ApplicationUpdate { }
    public class AssignDataBlocksRequest { }
    public class AssignedDeviceDto { }
    public class AverageTeamDoseDto { }
    public class CreateDeviceCommand { }
    public class CreateOrganisationRequest { }
    public class CreateOrganisationUserSaga { }
    public class CreateSubscriptionResult { }
    public class CreateSubscriptionsRequest { }
    public class CreateTeamCommand { }
    public class DataBlockAuditLogSummaryDto { }
    public class DataBlockLocation { }
    public class DataBlockTrackDto { }
    public class DataSession { }
    public class DataSessionRecord { }
    public class DeviceCalibrationDueDateDto { }
    public class DeviceDto { }
    public class DeviceTypeDto { }
    public class DoseAuditLogEntry { }
    public class DoseSessionSummaryDto { }
    public class DoseSessionSyncDto { }
    public class DoseSummaryValues { }
    public class DoubleDoubleValueTuple { }
    public class GetIdentitiesQuery { }
    public class IdentityDto { }
    public class IdentityOrganisation { }
    public class LatestDoseSessionDto { }
    public class LocalIdentity { }
    public class OrganisationDto { }
    public class OrganisationMetadata { }
    public class OrganisationOverviewDto { }
    public class OrganisationSettingsDto { }
    public class PersonalDoseSummaryData { }
    public class RadiationExposureReportEntryDto { }
    public class RegistrationHistoryDto { }
    public class RegistrationSummaryDto { }
    public class Subscription { }
    public class SubscriptionDistributor { }
    public class SubscriptionKeyRequest { }
    public class SupportRequest { }
    public class TeamMemberDto { }
    public class TeamSummaryDto { }
    public class TestUiNotification { }
    public class UINotification { }
    public class Unit { }
    public class UpdateOrganisationSettingsCommand { }
    public class UpdateOrganisationUserSaga { }
    public class UpdateSubscriptionRequest { }
    public class UpdateTeamCommand { }
    public class UserDoseDto { }
    public class UserLastDataSyncDto { }
    public class UserStatusDto { }
    public class ValidateSubscriptionKeyRequest { }
}
