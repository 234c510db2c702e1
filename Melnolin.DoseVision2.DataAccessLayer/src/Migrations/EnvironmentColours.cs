/*
 * Adds a nullable Colour column to the Environments table with a default of "#FFFFFF", then writes
 * a colour into each of five seeded environment rows, found by Id. Down removes the column again.
 * Up and Down run against the database when the migration is applied or reverted. BuildTargetModel
 * changes nothing in the database: it records the whole entity model as it stands after this step,
 * and EF Core compares that record with the live model when scaffolding the next migration. The
 * Environments seed data in the snapshot carries the same colours that Up writes, so the two must
 * stay in step or the next scaffold will emit further UpdateData calls.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to DoseVisionDbContext. The Migration ID string
    /// fixes where it sorts among the other migrations, and EF Core records that ID in its history
    /// table once the migration has been applied.
    /// </summary>
    [DbContext(typeof(DoseVisionDbContext))]
    [Migration("20240303140010_EnvironmentColours")]
    public class EnvironmentColours : Migration
    {
        /// <summary>
        /// The column is added before any row is updated, because each UpdateData call writes to
        /// the new column and would fail if the column did not yet exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nine characters leaves room beyond a seven-character value such as "#FFFFFF".
            // Because the column carries a default, rows already in the table receive "#FFFFFF"
            // when it is added. Rows other than the five below keep that value.
            migrationBuilder.AddColumn<string>(
                name: "Colour",
                table: "Environments",
                type: "TEXT",
                maxLength: 9,
                nullable: true,
                defaultValue: "#FFFFFF");

            // Each UpdateData call targets one seeded row by its Guid primary key. If a row with
            // that Id has been deleted, the UPDATE matches nothing and that row simply receives no
            // colour.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                column: "Colour",
                value: "#54BBAB");

            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                column: "Colour",
                value: "#0060A6");

            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("6e64d346-8707-43b5-b415-0b7f741f6797"),
                column: "Colour",
                value: "#E87D1D");

            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                column: "Colour",
                value: "#E6007E");

            // This row is set to "#FFFFFF", the same value the column default already gave it. The
            // explicit write keeps the applied data identical to the HasData entry in the
            // snapshot.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                column: "Colour",
                value: "#FFFFFF");
        }

        /// <summary>
        /// Reverting discards every stored colour, including any colour users have edited. Applying
        /// Up again restores only the five seeded values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Colour",
                table: "Environments");
        }

        /// <summary>
        /// Column types here are the SQLite type names TEXT, INTEGER and REAL. Guids, DateTimes and
        /// decimals are stored as TEXT, while longs, uints, ints and bools are stored as INTEGER.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.11");

            // ApiUrl is both the key and a string, so at most one row can exist per URL.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.ApiAuthenticationEntity", b =>
                {
                    b.Property<string>("ApiUrl")
                        .HasColumnType("TEXT");

                    b.Property<long>("CreatedOn")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Json")
                        .HasColumnType("TEXT");

                    // As a concurrency token, ModifiedOn's original value is included in the WHERE
                    // clause of every update and delete of this entity. If another writer has
                    // changed it first, zero rows match and SaveChanges throws
                    // DbUpdateConcurrencyException, so code that writes this entity must give
                    // ModifiedOn a new value each time.
                    b.Property<long>("ModifiedOn")
                        .IsConcurrencyToken()
                        .HasColumnType("INTEGER");

                    b.HasKey("ApiUrl");

                    b.ToTable("ApiAuthentication");
                });

            // The Device table also holds the columns of the owned CalibrationInformation, which
            // is configured further down.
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

                    // The uint is stored in an INTEGER column, which is wide enough to hold every
                    // uint value.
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

                    // The alternate key makes each (SerialNumber, Variant) pair unique across
                    // devices, and lets other entities reference a device by that pair.
                    b.HasAlternateKey("SerialNumber", "Variant");

                    // The null second argument means no schema is given for the table.
                    b.ToTable("Device", (string)null);
                });

            // No Id column exists: each record is identified by its session and timestamp
            // together.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
                {
                    b.Property<Guid>("DoseSessionId")
                        .HasColumnType("TEXT");

                    // Timestamp is part of the key, so saving two records with the same timestamp
                    // in one session violates the key.
                    b.Property<uint>("Timestamp")
                        .HasColumnType("INTEGER");

                    // Precision 12 with scale 3 allows nine digits before the point and three
                    // after, for example 123456789.123. SQLite stores the decimal as text.
                    b.Property<decimal>("Dose")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DoseRate")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    b.HasKey("DoseSessionId", "Timestamp");

                    b.ToTable("DoseRecordEntity");
                });

            // Sessions point to a device by SerialNumber and Variant values, but no foreign key to
            // Device is declared, so nothing forces a matching device to exist.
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

                    // StartPointer and EndPointer are stored as plain longs. The model places no
                    // rule on how they relate to StartTimestamp and EndTimestamp.
                    b.Property<long>("EndPointer")
                        .HasColumnType("INTEGER");

                    b.Property<uint>("EndTimestamp")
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

                    // This index only speeds lookups. It is not unique, so many sessions can share
                    // one (SerialNumber, Variant) pair.
                    b.HasIndex("SerialNumber", "Variant");

                    b.ToTable("DoseSession", (string)null);
                });

            // Only the Name and Colour properties carry extra rules here. Url is optional, and
            // Active is a plain flag.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.EnvironmentEntity", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<bool>("Active")
                        .HasColumnType("INTEGER");

                    // With ValueGeneratedOnAdd and a default value, EF Core leaves Colour out of
                    // the INSERT when the property is null. The database then fills in "#FFFFFF",
                    // so a new environment saved without a colour reads back as white rather than
                    // null.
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

                    // The alternate key makes Name unique, so adding a second environment with an
                    // existing name fails on save.
                    b.HasAlternateKey("Name");

                    b.ToTable("Environments");

                    // The seed rows must match the Guids and colours that Up writes. Only
                    // Production is Active, and Custom has no Url, so its Url is null.
                    b.HasData(
                        new
                        {
                            Id = new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                            Active = true,
                            Colour = "#FFFFFF",
                            Name = "Production",
                            Url = "https://api-prod.example/"
                        },
                        new
                        {
                            Id = new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                            Active = false,
                            Colour = "#E6007E",
                            Name = "UAT",
                            Url = "https://api-uat.example/"
                        },
                        new
                        {
                            Id = new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                            Active = false,
                            Colour = "#54BBAB",
                            Name = "Development",
                            Url = "https://api-dev.example/"
                        },
                        new
                        {
                            Id = new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                            Active = false,
                            Colour = "#0060A6",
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

            // The Id is generated on add, and each row holds a single DateTime stored as text.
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

            // Settings is declared with the column type name "jsonb". The CLR property is a plain
            // string, so no JSON shape is enforced here.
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

                    // Name is nullable, and a SQLite unique index treats NULLs as distinct, so
                    // several rows may lack a name while named rows must differ.
                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("PedDeviceSettingsStore");
                });

            // Unlike the other entities with Guid keys, Id here is not marked as generated on add,
            // so the caller must supply it before saving.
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

                    // Id alone is already unique, so this pair is unique as well. Declaring it as
                    // an alternate key lets other entities reference a user by organisation and Id
                    // together.
                    b.HasAlternateKey("OrganisationId", "Id");

                    b.ToTable("User", (string)null);
                });

            // This second block for DeviceEntity only adds the owned type. Its scalar properties
            // are declared above.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
                {
                    // CalibrationInformation is owned and mapped to the same Device table, so its
                    // values live in extra columns of the device row rather than in a separate
                    // table.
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

                            // The owned type's key is the owning device's Id, so there is at most
                            // one calibration per device.
                            b1.HasKey("DeviceEntityId");

                            b1.ToTable("Device");

                            // DeviceEntityId doubles as the foreign key back to the owner, which
                            // ties the calibration's lifetime to its device.
                            b1.WithOwner()
                                .HasForeignKey("DeviceEntityId");
                        });

                    b.Navigation("CalibrationInformation");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
                {
                    // The foreign key is required, and deleting a DoseSession cascades to all of
                    // its records, so no record outlives its session.
                    b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", "DoseSession")
                        .WithMany("Records")
                        .HasForeignKey("DoseSessionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DoseSession");
                });

            // This block declares only the inverse navigation, matching the WithMany("Records")
            // configured on DoseRecordEntity above.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
                {
                    b.Navigation("Records");
                });
        }
    }
}
