/*
 * Builds the first local database schema with SQLite-style column types: Guids, dates and decimals
 * are stored as TEXT, counters, flags and timestamps as INTEGER, and calibration constants as
 * REAL. Up creates eight tables, seeds the environment list and adds two indexes; DoseRecordEntity
 * is created after DoseSession because its foreign key points there. Down drops every table again,
 * taking the seeded rows with it, and removes DoseRecordEntity before DoseSession. The Settings
 * column's jsonb type name matches the one HasJsonConversion declares for properties stored as
 * JSON.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <inheritdoc />
    public partial class DoseVisionTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Holds one sign-in record per API address, with ApiUrl as the key and Json as a
            // free-text payload. The model marks ModifiedOn as a concurrency token, so EF Core
            // adds it to the WHERE clause of updates and throws a concurrency exception when
            // another writer changed the row first.
            migrationBuilder.CreateTable(
                name: "ApiAuthentication",
                columns: table => new
                {
                    ApiUrl = table.Column<string>(type: "TEXT", nullable: false),
                    Json = table.Column<string>(type: "TEXT", nullable: true),
                    CreatedOn = table.Column<long>(type: "INTEGER", nullable: false),
                    ModifiedOn = table.Column<long>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // A second row for the same ApiUrl is rejected, so writes for one API must
                    // update its existing row.
                    table.PrimaryKey("PK_ApiAuthentication", x => x.ApiUrl);
                });

            // The owned calibration columns are nullable: a device may have no calibration yet.
            migrationBuilder.CreateTable(
                name: "Device",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SerialNumber = table.Column<uint>(type: "INTEGER", nullable: false),
                    Variant = table.Column<int>(type: "INTEGER", nullable: false),
                    FirstConnected = table.Column<long>(type: "INTEGER", nullable: false),
                    LastConnected = table.Column<long>(type: "INTEGER", nullable: false),
                    OrganisationId = table.Column<Guid>(type: "TEXT", nullable: false),
                    OrganisationIdLastChanged = table.Column<long>(type: "INTEGER", nullable: false),
                    OrganisationIdLastSynchronised = table.Column<long>(type: "INTEGER", nullable: false),
                    CalibrationInformation_A = table.Column<float>(type: "REAL", nullable: true),
                    CalibrationInformation_B = table.Column<float>(type: "REAL", nullable: true),
                    CalibrationInformation_U = table.Column<float>(type: "REAL", nullable: true),
                    CalibrationInformation_R = table.Column<float>(type: "REAL", nullable: true),
                    CalibrationInformation_DateOfCalibration = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CalibrationInformation_NextCalibrationDueOn = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CalibrationInformationLastChanged = table.Column<long>(type: "INTEGER", nullable: false),
                    CalibrationInformationLastSynchronised = table.Column<long>(type: "INTEGER", nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: false),
                    UserIdLastChanged = table.Column<long>(type: "INTEGER", nullable: false),
                    UserIdLastSynchronised = table.Column<long>(type: "INTEGER", nullable: false),
                    CloudStorageId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the surrogate key; organisation id, calibration and user id each carry
                    // their own last-changed and last-synchronised integer pair beside the value.
                    table.PrimaryKey("PK_Device", x => x.Id);
                    // The serial number alone need not be unique, but the pair must be: serial
                    // 1234 with Variant 1 and with Variant 2 are two rows, while a second 1234/1
                    // row fails this constraint.
                    table.UniqueConstraint("AK_Device_SerialNumber_Variant", x => new { x.SerialNumber, x.Variant });
                });

            // AccumulatedDose, PeakDoseRate and the record columns are decimals stored as TEXT
            // with precision 12 and scale 3, declaring at most nine digits before the point and
            // three after, e.g. 123456789.123; timestamps are uint and pointers long.
            migrationBuilder.CreateTable(
                name: "DoseSession",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    SerialNumber = table.Column<uint>(type: "INTEGER", nullable: false),
                    Variant = table.Column<int>(type: "INTEGER", nullable: false),
                    AccumulatedDose = table.Column<decimal>(type: "TEXT", precision: 12, scale: 3, nullable: false),
                    PeakDoseRate = table.Column<decimal>(type: "TEXT", precision: 12, scale: 3, nullable: false),
                    UserId = table.Column<Guid>(type: "TEXT", nullable: true),
                    StartTimestamp = table.Column<uint>(type: "INTEGER", nullable: false),
                    EndTimestamp = table.Column<uint>(type: "INTEGER", nullable: false),
                    StartPointer = table.Column<long>(type: "INTEGER", nullable: false),
                    EndPointer = table.Column<long>(type: "INTEGER", nullable: false),
                    LogEventDataFilePath = table.Column<string>(type: "TEXT", nullable: true),
                    CloudStorageId = table.Column<Guid>(type: "TEXT", nullable: true),
                    RawDataUploaded = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Only Id is unique here: a device has many sessions, found through the
                    // non-unique serial-and-variant index created below. UserId may be null,
                    // unlike the required UserId of a device row.
                    table.PrimaryKey("PK_DoseSession", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Environments",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Active = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Url is nullable, which the seeded Custom row, having no address, relies on.
                    table.PrimaryKey("PK_Environments", x => x.Id);
                    // Environment names must be unique, so a seeded name cannot be inserted twice
                    // and no row can take a name already in use.
                    table.UniqueConstraint("AK_Environments_Name", x => x.Name);
                });

            migrationBuilder.CreateTable(
                name: "FeedbackReminderDueDateTime",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ReminderDueDateTime = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Each row holds one reminder time, stored as TEXT, under a Guid key.
                    table.PrimaryKey("PK_FeedbackReminderDueDateTime", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PedDeviceSettingsStore",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    Settings = table.Column<string>(type: "jsonb", nullable: true),
                    CloudStorageId = table.Column<Guid>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Name is nullable yet gets a unique index below; SQLite treats NULLs as
                    // distinct in unique indexes, so many unnamed rows may exist while named ones
                    // must differ.
                    table.PrimaryKey("PK_PedDeviceSettingsStore", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "User",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    OrganisationId = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayName = table.Column<string>(type: "TEXT", nullable: false),
                    JobTitle = table.Column<string>(type: "TEXT", nullable: true),
                    IsActive = table.Column<bool>(type: "INTEGER", nullable: false),
                    AvatarBackgroundImage = table.Column<string>(type: "TEXT", nullable: true),
                    AvatarBackgroundColour = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_User", x => x.Id);
                    // Id alone already identifies a user; the (OrganisationId, Id) alternate key
                    // makes the pair available as a key that other tables can reference together.
                    table.UniqueConstraint("AK_User_OrganisationId_Id", x => new { x.OrganisationId, x.Id });
                });

            // Deleting a session deletes its records.
            migrationBuilder.CreateTable(
                name: "DoseRecordEntity",
                columns: table => new
                {
                    DoseSessionId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Timestamp = table.Column<uint>(type: "INTEGER", nullable: false),
                    Dose = table.Column<decimal>(type: "TEXT", precision: 12, scale: 3, nullable: false),
                    DoseRate = table.Column<decimal>(type: "TEXT", precision: 12, scale: 3, nullable: false)
                },
                constraints: table =>
                {
                    // One record per session per timestamp: a second record for the same session
                    // at the same Timestamp is rejected, while other sessions may reuse that
                    // timestamp.
                    table.PrimaryKey("PK_DoseRecordEntity", x => new { x.DoseSessionId, x.Timestamp });
                    // Every record must name an existing DoseSession row, which is why this table
                    // is created after DoseSession.
                    table.ForeignKey(
                        name: "FK_DoseRecordEntity_DoseSession_DoseSessionId",
                        column: x => x.DoseSessionId,
                        principalTable: "DoseSession",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The environments as first seeded: UAT active, Docker on port 7086. Later migrations
            // switch to Production, move Docker to 2201 and add the colours.
            migrationBuilder.InsertData(
                table: "Environments",
                columns: new[] { "Id", "Active", "Name", "Url" },
                values: new object[,]
                {
                    { new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"), false, "Production", "https://api-prod.example/" },
                    { new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"), true, "UAT", "https://api-uat.example/" },
                    { new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"), false, "Development", "https://api-dev.example/" },
                    { new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"), false, "Docker", "https://localhost:7086/" },
                    { new Guid("6e64d346-8707-43b5-b415-0b7f741f6797"), false, "Custom", null }
                });

            // Not unique: lets queries for one device's sessions by serial number and variant
            // avoid scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_DoseSession_SerialNumber_Variant",
                table: "DoseSession",
                columns: new[] { "SerialNumber", "Variant" });

            // The unique index is what keeps names distinct here; the Name column itself carries
            // no constraint.
            migrationBuilder.CreateIndex(
                name: "IX_PedDeviceSettingsStore_Name",
                table: "PedDeviceSettingsStore",
                column: "Name",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "ApiAuthentication");

            migrationBuilder.DropTable(
                name: "Device");

            migrationBuilder.DropTable(
                name: "DoseRecordEntity");

            // Dropping Environments also removes the five rows seeded by Up.
            migrationBuilder.DropTable(
                name: "Environments");

            migrationBuilder.DropTable(
                name: "FeedbackReminderDueDateTime");

            migrationBuilder.DropTable(
                name: "PedDeviceSettingsStore");

            migrationBuilder.DropTable(
                name: "User");

            // DoseSession goes last, after DoseRecordEntity, whose foreign key references it;
            // reversing the two would drop a table still referenced by another.
            migrationBuilder.DropTable(
                name: "DoseSession");
        }
    }
}
