/*
 * Changes the Colour of one seeded Environments row, the one whose Id belongs to the "UAT" seed
 * entry, to white "#FFFFFF", and Down writes back the colour it had before. Both directions touch
 * only that single column of that single row, matched by primary key. BuildTargetModel records the
 * full entity model as it stands once this migration is applied. EF Core compares that model with
 * later changes to the context when it generates the next migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <summary>
    /// DbContext binds this migration to DoseVisionDbContext, and the Migration attribute supplies
    /// the ID that EF sorts migrations by and stores in the migrations history table once Up has
    /// run.
    /// </summary>
    [DbContext(typeof(DoseVisionDbContext))]
    [Migration("20240424071918_white-banner")]
    public class whitebanner : Migration
    {
        /// <summary>
        /// Emits a single UPDATE on Environments keyed by the Id column, so only the row with this
        /// exact Guid changes, whatever its Name or other columns hold.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The value written matches the Colour of the same Id in the HasData seed below, so
            // the database and the recorded model agree after Up.
            migrationBuilder.UpdateData("Environments", "Id", new System.Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"), "Colour", "#FFFFFF");
        }

        /// <summary>
        /// Writes the earlier colour back into the same row, so any value set in that column after
        /// Up ran is overwritten on rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.UpdateData("Environments", "Id", new System.Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"), "Colour", "#87C3EB");
        }

        /// <summary>
        /// Describes every entity, key, index and relationship as the model stands after this
        /// migration; it issues no SQL of its own.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Records the EF Core version that produced this model description.
            modelBuilder.HasAnnotation("ProductVersion", "7.0.11");

            // Keyed by the ApiUrl string, so there is one row per URL; the timestamps are stored
            // as long values in INTEGER columns.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.ApiAuthenticationEntity", b =>
            {
                b.Property<string>("ApiUrl")
                    .HasColumnType("TEXT");

                b.Property<long>("CreatedOn")
                    .HasColumnType("INTEGER");

                b.Property<string>("Json")
                    .HasColumnType("TEXT");

                // As a concurrency token, the original ModifiedOn value goes into the WHERE clause
                // of updates and deletes; if another writer changed it, zero rows match and EF
                // raises DbUpdateConcurrencyException.
                b.Property<long>("ModifiedOn")
                    .IsConcurrencyToken()
                    .HasColumnType("INTEGER");

                b.HasKey("ApiUrl");

                b.ToTable("ApiAuthentication", (string)null);
            });

            // Guid properties map to TEXT columns, and uint and long map to INTEGER.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
            {
                b.Property<System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<long>("CalibrationInformationLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("CalibrationInformationLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<System.Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                b.Property<long>("FirstConnected")
                    .HasColumnType("INTEGER");

                b.Property<long>("LastConnected")
                    .HasColumnType("INTEGER");

                b.Property<long?>("LastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<System.Guid>("OrganisationId")
                    .HasColumnType("TEXT");

                b.Property<System.Guid?>("OrganisationIdAtFirstConnection")
                    .HasColumnType("TEXT");

                b.Property<System.Guid?>("OrganisationIdAtLastSynchronisation")
                    .HasColumnType("TEXT");

                b.Property<long>("OrganisationIdLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("OrganisationIdLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<uint>("SerialNumber")
                    .HasColumnType("INTEGER");

                b.Property<System.Guid>("UserId")
                    .HasColumnType("TEXT");

                b.Property<long>("UserIdLastChanged")
                    .HasColumnType("INTEGER");

                b.Property<long>("UserIdLastSynchronised")
                    .HasColumnType("INTEGER");

                b.Property<int>("Variant")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // The alternate key makes each (SerialNumber, Variant) pair unique, so a second
                // device with the same pair is rejected; the pair can also serve as the target of
                // a relationship.
                b.HasAlternateKey("SerialNumber", "Variant");

                b.ToTable("Device", (string)null);
            });

            // Keyed on (DoseSessionId, Timestamp), which allows one record per timestamp within a
            // session; a duplicate pair in the same session is rejected.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
            {
                b.Property<System.Guid>("DoseSessionId")
                    .HasColumnType("TEXT");

                b.Property<uint>("Timestamp")
                    .HasColumnType("INTEGER");

                // The decimal is stored as TEXT and declared with 12 significant digits, 3 of them
                // after the point, for example 123456789.123.
                b.Property<decimal>("Dose")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.Property<decimal>("DoseRate")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.HasKey("DoseSessionId", "Timestamp");

                // No null schema argument is passed here, and the table name matches the entity
                // class name.
                b.ToTable("DoseRecordEntity");
            });

            // Unlike Device, (SerialNumber, Variant) here gets a plain, non-unique index, so many
            // sessions can share one device pair; no foreign key to Device is declared.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
            {
                b.Property<System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<decimal>("AccumulatedDose")
                    .HasPrecision(12, 3)
                    .HasColumnType("TEXT");

                b.Property<System.Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                // The start and end pointers are longs and the timestamps are uints, both held in
                // INTEGER columns.
                b.Property<long>("EndPointer")
                    .HasColumnType("INTEGER");

                b.Property<uint>("EndTimestamp")
                    .HasColumnType("INTEGER");

                // Booleans are stored as INTEGER 0 or 1.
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

                b.Property<System.Guid?>("UserId")
                    .HasColumnType("TEXT");

                b.Property<int>("Variant")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                b.HasIndex("SerialNumber", "Variant");

                b.ToTable("DoseSession", (string)null);
            });

            // Required Name is also an alternate key, so two environments can never share a name.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.EnvironmentEntity", b =>
            {
                b.Property<System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<bool>("Active")
                    .HasColumnType("INTEGER");

                // If an insert leaves Colour unset, the column default supplies "#FFFFFF", and EF
                // reads the generated value back. The limit of 9 characters fits "#" followed by
                // up to eight hex digits.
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

                b.HasAlternateKey("Name");

                b.ToTable("Environments", (string)null);

                // Five seed rows with fixed Ids; only Production is Active. Custom has no Url, so
                // that nullable column stays null.
                b.HasData(
                    new
                    {
                        Id = new System.Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                        Active = true,
                        Colour = "#FFFFFF",
                        Name = "Production",
                        Url = "https://api-prod.example/"
                    },
                    new
                    {
                        Id = new System.Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                        Active = false,
                        Colour = "#FFFFFF",
                        Name = "UAT",
                        Url = "https://api-uat.example/"
                    },
                    new
                    {
                        Id = new System.Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                        Active = false,
                        Colour = "#54BBAB",
                        Name = "Development",
                        Url = "https://api-dev.example/"
                    },
                    new
                    {
                        Id = new System.Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                        Active = false,
                        Colour = "#E6007E",
                        Name = "Docker",
                        Url = "https://localhost:2201/"
                    },
                    new
                    {
                        Id = new System.Guid("6e64d346-8707-43b5-b415-0b7f741f6797"),
                        Active = false,
                        Colour = "#E87D1D",
                        Name = "Custom"
                    });
            });

            // DateTime values are stored as TEXT.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.FeedbackReminderDueDateTimeEntity", b =>
            {
                b.Property<System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<System.DateTime>("ReminderDueDateTime")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("FeedbackReminderDueDateTime", (string)null);
            });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.PedDeviceSettingsStoreEntity", b =>
            {
                b.Property<System.Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("TEXT");

                b.Property<System.Guid?>("CloudStorageId")
                    .HasColumnType("TEXT");

                b.Property<string>("Description")
                    .HasColumnType("TEXT");

                b.Property<string>("Name")
                    .HasColumnType("TEXT");

                // The JSON settings string is mapped with the column type name "jsonb".
                b.Property<string>("Settings")
                    .HasColumnType("jsonb");

                b.HasKey("Id");

                // This unique index rejects a second row with the same Name. Name is nullable, and
                // SQLite counts NULLs as distinct in a unique index, so several rows may leave it
                // null.
                b.HasIndex("Name")
                    .IsUnique();

                b.ToTable("PedDeviceSettingsStore", (string)null);
            });

            // Id has no ValueGeneratedOnAdd, so the caller must set it before insert. The
            // (OrganisationId, Id) alternate key lets a relationship target a user together with
            // its organisation.
            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.UserEntity", b =>
            {
                b.Property<System.Guid>("Id")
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

                b.Property<System.Guid>("OrganisationId")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.HasAlternateKey("OrganisationId", "Id");

                b.ToTable("User", (string)null);
            });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
            {
                // CalibrationInformation is an owned type stored in the Device table itself.
                // DeviceEntityId is both its key and the foreign key to the owning device, so
                // there is at most one per device, and it is loaded and deleted with that device.
                b.OwnsOne("Melnolin.DoseVision2.DataAccessLayer.Entities.CalibrationInformationEntity", "CalibrationInformation", b1 =>
                {
                    b1.Property<System.Guid>("DeviceEntityId")
                        .HasColumnType("TEXT");

                    // The calibration coefficients are floats in REAL columns; by EF convention
                    // their column names are prefixed with the navigation name.
                    b1.Property<float>("A")
                        .HasColumnType("REAL");

                    b1.Property<float>("B")
                        .HasColumnType("REAL");

                    b1.Property<System.DateTime>("DateOfCalibration")
                        .HasColumnType("TEXT");

                    b1.Property<System.DateTime>("NextCalibrationDueOn")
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
                // The relationship is required, so every record must point at an existing session,
                // and deleting a session cascades to delete all of its Records.
                b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", "DoseSession")
                    .WithMany("Records")
                    .HasForeignKey("DoseSessionId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                b.Navigation("DoseSession");
            });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
            {
                // This is the collection end of the DoseRecord to DoseSession relationship set up
                // above; it adds no column.
                b.Navigation("Records");
            });
        }
    }
}
