/*
 * Moves the database schema one step. Up adds two nullable organisation-id columns to the Device
 * table and switches which seeded Environments row is active, and Down undoes both in the same
 * order. EF Core runs Up or Down through MigrationBuilder when the database is migrated forward or
 * back. BuildTargetModel does not touch the database. It records the whole model as it stands
 * after Up, and EF Core compares that model with the next migration's model to work out what
 * changed, so the Active values seeded in it must agree with the values Up writes.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Melnolin.DoseVision2.DataAccessLayer;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to DoseVisionDbContext, and the Migration id
    /// fixes its place in the ordered migration history.
    /// </summary>
    [DbContext(typeof(DoseVisionDbContext))]
    [Migration("20231120115512_OrganisationIdsForSynchronisation")]
    public class OrganisationIdsForSynchronisation : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so rows already in Device get NULL instead of needing a
            // default, and code that reads it must allow for a missing value. The Guid is stored
            // as TEXT, like the table's other Guid columns.
            migrationBuilder.AddColumn<Guid>(
                name: "OrganisationIdAtFirstConnection",
                table: "Device",
                type: "TEXT",
                nullable: true);

            // Added in the same way as the column above; Down drops both columns, which discards
            // any values written to them.
            migrationBuilder.AddColumn<Guid>(
                name: "OrganisationIdAtLastSynchronisation",
                table: "Device",
                type: "TEXT",
                nullable: true);

            // Environments rows are matched by Id. The target model below seeds this Id as UAT,
            // and this step marks it inactive.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                column: "Active",
                value: false);

            // The row seeded as Production becomes active, so together with the step above the
            // active flag moves from UAT to Production. The other three seeded rows are not
            // touched here and keep their current values.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                column: "Active",
                value: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up in the same order: the columns are dropped first, then the Active flags
            // are restored. Dropping loses any stored organisation ids, and running Up again
            // brings the columns back holding NULL.
            migrationBuilder.DropColumn(
                name: "OrganisationIdAtFirstConnection",
                table: "Device");

            migrationBuilder.DropColumn(
                name: "OrganisationIdAtLastSynchronisation",
                table: "Device");

            // Sets UAT active again, the reverse of the first UpdateData in Up.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                column: "Active",
                value: true);

            // Production goes back to inactive, so with the step above the active flag returns to
            // UAT.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                column: "Active",
                value: false);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.11");

            // ApiAuthentication rows are keyed by their ApiUrl string, so each URL holds at most
            // one stored Json value.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.ApiAuthenticationEntity", b =>
                {
                    b.Property<string>("ApiUrl")
                        .HasColumnType("TEXT");

                    b.Property<long>("CreatedOn")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Json")
                        .HasColumnType("TEXT");

                    // As a concurrency token, ModifiedOn's loaded value is added to the WHERE
                    // clause of updates and deletes. If another writer changed it in the meantime,
                    // no row matches and EF Core raises DbUpdateConcurrencyException instead of
                    // overwriting that writer's change.
                    b.Property<long>("ModifiedOn")
                        .IsConcurrencyToken()
                        .HasColumnType("INTEGER");

                    b.HasKey("ApiUrl");

                    b.ToTable("ApiAuthentication", (string)null);
                });

            // The two Guid? properties for organisation ids are the columns added in Up. The
            // paired LastChanged and LastSynchronised longs for calibration, organisation id and
            // user id are stored as INTEGER.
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

                    // The alternate key makes the (SerialNumber, Variant) pair unique across
                    // Device, so inserting a second device with the same serial number and variant
                    // fails even if its Id differs.
                    b.HasAlternateKey("SerialNumber", "Variant");

                    b.ToTable("Device", (string)null);
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
                {
                    b.Property<Guid>("DoseSessionId")
                        .HasColumnType("TEXT");

                    b.Property<uint>("Timestamp")
                        .HasColumnType("INTEGER");

                    // Precision 12 with scale 3 allows nine digits before the decimal point and
                    // three after, for example 123456789.123; the value itself is stored as TEXT.
                    b.Property<decimal>("Dose")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DoseRate")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    // DoseRecordEntity has no Id of its own. The composite key allows one record
                    // per Timestamp within a session, and a duplicate pair is rejected.
                    b.HasKey("DoseSessionId", "Timestamp");

                    // This table takes the class name, DoseRecordEntity, unlike the shorter names
                    // used for the other tables.
                    b.ToTable("DoseRecordEntity");
                });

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

                    // UserId is nullable here, unlike Device.UserId, so a session can exist
                    // without a user.
                    b.Property<Guid?>("UserId")
                        .HasColumnType("TEXT");

                    b.Property<int>("Variant")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // This index on (SerialNumber, Variant) is not unique, so many sessions can
                    // share one device's pair. It helps lookups by device, but this model defines
                    // no foreign key from DoseSession to Device.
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

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Name is required and is also an alternate key, so no two environments can
                    // share a name.
                    b.HasAlternateKey("Name");

                    b.ToTable("Environments");

                    // Seeds five environments with fixed Ids, and the UpdateData calls in Up and
                    // Down find their rows by those Ids. These Active values show the state after
                    // Up, with Production the only active row. Custom is seeded without a Url, so
                    // its Url is null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                            Active = true,
                            Name = "Production",
                            Url = "https://prod.api.example/"
                        },
                        new
                        {
                            Id = new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                            Active = false,
                            Name = "UAT",
                            Url = "https://uat.api.example/"
                        },
                        new
                        {
                            Id = new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                            Active = false,
                            Name = "Development",
                            Url = "https://dev.api.example/"
                        },
                        new
                        {
                            Id = new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                            Active = false,
                            Name = "Docker",
                            Url = "https://localhost:7086/"
                        },
                        new
                        {
                            Id = new Guid("6e64d346-8707-43b5-b415-0b7f741f6797"),
                            Active = false,
                            Name = "Custom"
                        });
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.FeedbackReminderDueDateTimeEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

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

                    // Settings uses the store type jsonb, while the other text columns in this
                    // model use TEXT.
                    b.Property<string>("Settings")
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    // The unique index stops two settings stores from sharing a Name, even though
                    // Name itself is not required.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("PedDeviceSettingsStore");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.UserEntity", b =>
                {
                    // Unlike the other Guid keys in this model, User's Id has no
                    // ValueGeneratedOnAdd, so code must set it before inserting a row.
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

                    // The alternate key adds a unique constraint on (OrganisationId, Id), which
                    // can serve as the target of a composite foreign key. Because Id alone is
                    // already the primary key, the pair is unique whenever Id is.
                    b.HasAlternateKey("OrganisationId", "Id");

                    b.ToTable("User", (string)null);
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
                {
                    // CalibrationInformation is an owned type stored in the Device table. Its
                    // columns live in Device rows, and DeviceEntityId is both its key and the
                    // foreign key back to the owning device, so it cannot exist apart from that
                    // device.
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

                            b1.WithOwner()
                                .HasForeignKey("DeviceEntityId");
                        });

                    b.Navigation("CalibrationInformation");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
                {
                    // Each DoseRecord must belong to a DoseSession through DoseSessionId. With
                    // cascade delete, deleting a session also deletes its records.
                    b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", "DoseSession")
                        .WithMany("Records")
                        .HasForeignKey("DoseSessionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DoseSession");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
                {
                    // Records is the inverse side of the relationship configured above and gives
                    // each session its collection of dose records.
                    b.Navigation("Records");
                });
#pragma warning restore 612, 618
        }
    }
}
