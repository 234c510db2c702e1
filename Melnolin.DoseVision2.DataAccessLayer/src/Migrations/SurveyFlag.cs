/*
 * Adds a non-nullable boolean IsSurvey column to the DoseSession table, and removes it again when
 * the migration is reverted. Up runs when the database is migrated forward past this migration and
 * Down when it is rolled back before it, so Down must undo exactly what Up does. BuildTargetModel
 * describes the whole entity model as it stands once this migration is applied. EF Core compares
 * that model with the current one when it creates the next migration, so it must keep matching the
 * real schema.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.DataAccessLayer;

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations;

/// <summary>
/// The DbContext attribute ties this migration to DoseVisionDbContext. The Migration attribute
/// gives the id that EF Core sorts migrations by and writes to its history table once the migration
/// is applied.
/// </summary>
[DbContext(typeof(DoseVisionDbContext))]
[Migration("20240512182315_SurveyFlag")]
public class SurveyFlag : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The default of false fills the new column in every existing DoseSession row. Without it,
        // a NOT NULL column could not be added to a table that already holds rows.
        migrationBuilder.AddColumn<bool>(
            name: "IsSurvey",
            table: "DoseSession",
            type: "INTEGER",
            nullable: false,
            defaultValue: false);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every stored survey flag. If Up is applied again, every
        // session comes back as false.
        migrationBuilder.DropColumn(
            name: "IsSurvey",
            table: "DoseSession");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // Records the EF Core version that this model snapshot was built with.
        modelBuilder
            .HasAnnotation("ProductVersion", "7.0.11");

        // Keyed by the ApiUrl string, so there is at most one stored authentication row per URL.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.ApiAuthenticationEntity", b =>
            {
                b.Property<string>("ApiUrl")
                    .HasColumnType("TEXT");

                b.Property<long>("CreatedOn")
                    .HasColumnType("INTEGER");

                b.Property<string>("Json")
                    .HasColumnType("TEXT");

                // As a concurrency token, the original ModifiedOn value goes into the WHERE clause
                // of each UPDATE and DELETE. If another writer changed it first, no rows match and
                // SaveChanges throws DbUpdateConcurrencyException.
                b.Property<long>("ModifiedOn")
                    .IsConcurrencyToken()
                    .HasColumnType("INTEGER");

                b.HasKey("ApiUrl");

                b.ToTable("ApiAuthentication", (string)null);
            });

        // Scalar columns of the Device table; its owned calibration data is configured in the
        // later Device block.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<long>("CalibrationInformationLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("CalibrationInformationLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                b.Property<long>("FirstConnected")
                    .HasColumnType("INTEGER");

                b.Property<long>("LastConnected")
                    .HasColumnType("INTEGER");

                b.Property<long?>("LastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("OrganisationId")
                    .HasColumnType("TEXT");

                b.Property<Guid?>("OrganisationIdAtFirstConnection")
                    .HasColumnType("TEXT");

                b.Property<Guid?>("OrganisationIdAtLastSynchronisation")
                    .HasColumnType("TEXT");

                b.Property<long>("OrganisationIdLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("OrganisationIdLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<uint>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("UserId")
                    .HasColumnType("TEXT");

                b.Property<long>("UserIdLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("UserIdLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<int>("Variant")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // The alternate key makes the (SerialNumber, Variant) pair unique. Serial 1001 can
                // exist once as variant 0 and once as variant 1, but a second row with 1001 and
                // variant 0 is rejected. EF Core also treats alternate key values as fixed once an
                // entity is saved.
                b.HasAlternateKey("SerialNumber", "Variant");

                b.ToTable("Device", (string)null);
            });

        // The composite key allows only one record per session per Timestamp, so a second reading
        // with the same timestamp in the same session is a key violation.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
            {
                b.Property<Guid>("DoseSessionId")
                    .HasColumnType("TEXT");

                b.Property<uint>("Timestamp")
                    .HasColumnType("INTEGER");

                // Precision 12 and scale 3 allow up to nine digits before the decimal point and
                // three after it, for example 123456789.123. The value is held in a TEXT column.
                b.Property<decimal>("Dose")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.Property<decimal>("DoseRate")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.HasKey("DoseSessionId", "Timestamp");

                b.ToTable("DoseRecordEntity");
            });

        // Dose session columns. Nullable CloudStorageId and UserId allow a session with neither
        // value set.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<decimal>("AccumulatedDose")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.Property<Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                b.Property<long>("EndPointer")
                    .HasColumnType("INTEGER");

                b.Property<uint>("EndTimestamp")
                    .HasColumnType("INTEGER");

                // Matches the column added in Up. If it were missing here, the next migration
                // would try to add IsSurvey again.
                b.Property<bool>("IsSurvey")
                    .HasColumnType("INTEGER");

                b.Property<bool>("IsTask")
                    .HasColumnType("INTEGER");

                b.Property<string>("LogEventDataFilePath")
                    .HasColumnType("TEXT");

                b.Property<decimal>("PeakDoseRate")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.Property<bool>("RawDataUploaded")
                    .HasColumnType("INTEGER");

                b.Property<uint>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<long>("StartPointer")
                    .HasColumnType("INTEGER");

                b.Property<uint>("StartTimestamp")
                    .HasColumnType("INTEGER");

                b.Property<Guid?>("UserId")
                    .HasColumnType("TEXT");

                b.Property<int>("Variant")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // A non-unique index, so many sessions can share one (SerialNumber, Variant) pair.
                // It speeds up lookups by that pair, but no foreign key to Device is declared.
                b.HasIndex("SerialNumber", "Variant");

                b.ToTable("DoseSession", (string)null);
            });

        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.EnvironmentEntity", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Active")
                    .HasColumnType("INTEGER");

                // With ValueGeneratedOnAdd and a default value, EF Core leaves Colour out of the
                // INSERT when it is null, and the database fills in #FFFFFF. The maximum length of
                // 9 fits a #RRGGBBAA hex string.
                b.Property<string>("Colour")
                    .ValueGeneratedOnAdd()
                    .HasMaxLength(9)
                    .HasColumnType("TEXT")
                    .HasDefaultValue("#FFFFFF");

                b.Property<string>("Name")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<string>("Url")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // Environment names must be unique, so seeding or inserting a second row with an
                // existing name fails.
                b.HasAlternateKey("Name");

                b.ToTable("Environments");

                // Seed rows with fixed Ids that migrations insert and keep up to date. Changing
                // any of them here needs a new migration to update the database. Only the first
                // row starts as Active, and the last one has no Url.
                b.HasData(
                    new
                    {
                        Id = new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                        Active = true,
                        Colour = "#FFFFFF",
                        Name = "Production",
                        Url = "https://prod-api.example/"
                    },
                    new
                    {
                        Id = new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                        Active = false,
                        Colour = "#FFFFFF",
                        Name = "UAT",
                        Url = "https://uat-api.example/"
                    },
                    new
                    {
                        Id = new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                        Active = false,
                        Colour = "#54BBAB",
                        Name = "Development",
                        Url = "https://dev-api.example/"
                    },
                    new
                    {
                        Id = new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                        Active = false,
                        Colour = "#E6007E",
                        Name = "Docker",
                        Url = "https://localhost:2201/"
                    },
                    new
                    {
                        Id = new Guid("6e64d346-8707-43b5-b415-0b7f741f6797"),
                        Active = false,
                        Colour = "#E87D1D",
                        Name = "Custom"
                    });
            });

        // A table with only an Id and a due date, so it can hold any number of reminder rows.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.FeedbackReminderDueDateTimeEntity", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                // DateTime values are stored as TEXT.
                b.Property<DateTime>("ReminderDueDateTime")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("FeedbackReminderDueDateTime");
            });

        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.PedDeviceSettingsStoreEntity", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                b.Property<string>("Description")
                    .HasColumnType("TEXT");

                b.Property<string>("Name")
                    .HasColumnType("TEXT");

                b.Property<string>("Settings")
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                // The unique index stops two settings entries from sharing the same Name.
                b.HasIndex("Name")
                    .IsUnique();

                b.ToTable("PedDeviceSettingsStore");
            });

        // Id has no ValueGeneratedOnAdd, so the application must supply each user's Id before
        // inserting.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.UserEntity", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("TEXT");

                b.Property<string>("AvatarBackgroundColour")
                    .HasColumnType("TEXT");

                b.Property<string>("AvatarBackgroundImage")
                    .HasColumnType("TEXT");

                b.Property<string>("DisplayName")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<bool>("IsActive")
                    .HasColumnType("INTEGER");

                b.Property<string>("JobTitle")
                    .HasColumnType("TEXT");

                b.Property<Guid>("OrganisationId")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                // Because Id is already unique, every (OrganisationId, Id) pair is unique too.
                // This lets the pair serve as a principal key that other entities can reference.
                b.HasAlternateKey("OrganisationId", "Id");

                b.ToTable("User", (string)null);
            });

        // Relationships and owned types are configured in a second pass, after every entity's
        // scalar properties are defined.
        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
            {
                // Mapping the owned type to the Device table stores the calibration fields as
                // extra columns of the owning device's row, not in a table of their own.
                b.OwnsOne("Melnolin.DoseVision2.DataAccessLayer.Entities.CalibrationInformationEntity", "CalibrationInformation", b1 =>
                    {
                        b1.Property<Guid>("DeviceEntityId")
                            .HasColumnType("TEXT");

                        b1.Property<float>("A")
                            .HasColumnType("REAL");

                        b1.Property<float>("B")
                            .HasColumnType("REAL");

                        b1.Property<DateTime>("DateOfCalibration")
                            .HasColumnType("TEXT");

                        b1.Property<DateTime>("NextCalibrationDueOn")
                            .HasColumnType("TEXT");

                        b1.Property<float>("R")
                            .HasColumnType("REAL");

                        b1.Property<float>("U")
                            .HasColumnType("REAL");

                        b1.HasKey("DeviceEntityId");

                        b1.ToTable("Device");

                        // The owned part's key is also its foreign key to the device, so each
                        // device has at most one calibration.
                        b1.WithOwner()
                            .HasForeignKey("DeviceEntityId");
                    });

                b.Navigation("CalibrationInformation");
            });

        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
            {
                // A required, cascading relationship: every record must point at an existing
                // session, and deleting a session deletes all of its records.
                b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", "DoseSession")
                    .WithMany("Records")
                    .HasForeignKey("DoseSessionId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("DoseSession");
            });

        modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
            {
                // Gives DoseSessionEntity the collection side of the one-to-many with
                // DoseRecordEntity.
                b.Navigation("Records");
            });
    }
}
