using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Melnolin.DoseVision2.DataAccessLayer;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    [DbContext(typeof(DoseVisionDbContext))]
    [Migration("20231204101733_TaskFlag")]
    partial class TaskFlag
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "7.0.11");

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.ApiAuthenticationEntity", b =>
                {
                    b.Property<string>("ApiUrl")
                        .HasColumnType("TEXT");

                    b.Property<long>("CreatedOn")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Json")
                        .HasColumnType("TEXT");

                    b.Property<long>("ModifiedOn")
                        .IsConcurrencyToken()
                        .HasColumnType("INTEGER");

                    b.HasKey("ApiUrl");

                    b.ToTable("ApiAuthentication", (string)null);
                });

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

                    b.HasAlternateKey("SerialNumber", "Variant");

                    b.ToTable("Device", (string)null);
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseRecordEntity", b =>
                {
                    b.Property<Guid>("DoseSessionId")
                        .HasColumnType("TEXT");

                    b.Property<uint>("Timestamp")
                        .HasColumnType("INTEGER");

                    b.Property<decimal>("Dose")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    b.Property<decimal>("DoseRate")
                        .HasPrecision(12, 3)
                        .HasColumnType("TEXT");

                    b.HasKey("DoseSessionId", "Timestamp");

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

                    b.HasAlternateKey("Name");

                    b.ToTable("Environments");

                    b.HasData(
                        new
                        {
                            Id = new Guid("feb8c6e4-3015-4560-9596-2fedfcd11f43"),
                            Active = true,
                            Name = "Production",
                            Url = "https://api-prod.example/"
                        },
                        new
                        {
                            Id = new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                            Active = false,
                            Name = "UAT",
                            Url = "https://api-uat.example/"
                        },
                        new
                        {
                            Id = new Guid("189adeb7-3d06-4346-8874-27af0d25ab74"),
                            Active = false,
                            Name = "Development",
                            Url = "https://api-dev.example/"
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

                    b.Property<string>("Settings")
                        .HasColumnType("jsonb");

                    b.HasKey("Id");

                    b.HasIndex("Name")
                        .IsUnique();

                    b.ToTable("PedDeviceSettingsStore");
                });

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

                    b.HasAlternateKey("OrganisationId", "Id");

                    b.ToTable("User", (string)null);
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DeviceEntity", b =>
                {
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
                    b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", "DoseSession")
                        .WithMany("Records")
                        .HasForeignKey("DoseSessionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("DoseSession");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Entities.DoseSessionEntity", b =>
                {
                    b.Navigation("Records");
                });
#pragma warning restore 612, 618
        }
    }
}
