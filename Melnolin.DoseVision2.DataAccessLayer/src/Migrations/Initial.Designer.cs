using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Melnolin.DoseVision2.Devices;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    [DbContext(typeof(DoseVisionDbContext))]
    [Migration("20231117083856_Initial")]
    partial class Initial
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder.HasAnnotation("ProductVersion", "6.0.23");

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Accelerator", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<double>("DepthOfMaxDose")
                        .HasColumnType("REAL");

                    b.Property<int>("Material")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("RawLeftSideDoseProfile")
                        .HasColumnType("TEXT")
                        .HasColumnName("LeftSideDoseProfile");

                    b.Property<string>("RawRightSideDoseProfile")
                        .HasColumnType("TEXT")
                        .HasColumnName("RightSideDoseProfile");

                    b.Property<double>("ScpFactor")
                        .HasColumnType("REAL");

                    b.HasKey("Id");

                    b.ToTable("Accelerator");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Container", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<int>("ContainerType")
                        .HasColumnType("INTEGER");

                    b.Property<bool?>("FarmerChamberDiameter")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("FarmerChamberType")
                        .HasColumnType("INTEGER");

                    b.Property<double?>("FarmerMeasurementAreaHeight")
                        .HasColumnType("REAL");

                    b.Property<string>("LargeDiodeDetectorProfile")
                        .HasColumnType("TEXT");

                    b.Property<string>("MicroDiamondD300Profile")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ProfilePrecision")
                        .HasColumnType("INTEGER");

                    b.Property<string>("SquareLinDetectorProfile")
                        .HasColumnType("TEXT");

                    b.Property<string>("SquareLogDetectorProfile")
                        .HasColumnType("TEXT");

                    b.Property<int>("StructurePrecision")
                        .HasColumnType("INTEGER");

                    b.Property<double>("TankDepth")
                        .HasColumnType("REAL");

                    b.Property<double>("TankHeight")
                        .HasColumnType("REAL");

                    b.Property<int>("TankMaterial")
                        .HasColumnType("INTEGER");

                    b.Property<double>("TankOffsetX")
                        .HasColumnType("REAL");

                    b.Property<double>("TankOffsetY")
                        .HasColumnType("REAL");

                    b.Property<double>("TankOffsetZ")
                        .HasColumnType("REAL");

                    b.Property<double>("TankWidth")
                        .HasColumnType("REAL");

                    b.HasKey("Id");

                    b.ToTable("Container");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.GammaSetting", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<int>("ImageColorWashType")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageDataHeight")
                        .HasColumnType("INTEGER");

                    b.Property<int[]>("ImageDataPDDPointIndex")
                        .HasColumnType("TEXT");

                    b.Property<int[]>("ImageDataProfilePlaneIndex")
                        .HasColumnType("TEXT");

                    b.Property<int>("ImageDataWidth")
                        .HasColumnType("INTEGER");

                    b.Property<double>("ImageDataXOffset")
                        .HasColumnType("REAL");

                    b.Property<double>("ImageDataXSize")
                        .HasColumnType("REAL");

                    b.Property<double>("ImageDataYOffset")
                        .HasColumnType("REAL");

                    b.Property<double>("ImageDataYSize")
                        .HasColumnType("REAL");

                    b.Property<int>("ImageHeight")
                        .HasColumnType("INTEGER");

                    b.Property<double>("ImageMaxValue")
                        .HasColumnType("REAL");

                    b.Property<double>("ImageMinValue")
                        .HasColumnType("REAL");

                    b.Property<int>("ImageNumBands")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageNumContinousColors")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageNumVerticalContours")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageWidth")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageX")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ImageY")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ImagedataDepthScanIndex")
                        .HasColumnType("TEXT");

                    b.Property<bool>("MinMaxLinked")
                        .HasColumnType("INTEGER");

                    b.Property<double[]>("ReferenceArray")
                        .HasColumnType("TEXT");

                    b.Property<double[]>("TargetArray")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("GammaComparison");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Profile2D", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("AcceleratorId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("AcceleratorModality")
                        .HasColumnType("INTEGER");

                    b.Property<double[]>("Array")
                        .HasColumnType("TEXT");

                    b.Property<bool>("ColumnCustomized")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ColumnEnd")
                        .HasColumnType("INTEGER");

                    b.Property<float>("ColumnSpacing")
                        .HasColumnType("REAL");

                    b.Property<int>("ColumnStart")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("ColumnZoomed")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Columns")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Depth")
                        .HasColumnType("REAL");

                    b.Property<int>("GridArrangement")
                        .HasColumnType("INTEGER");

                    b.Property<double>("MU")
                        .HasColumnType("REAL");

                    b.Property<int>("PlaneOrientation")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Rows")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("RowCustomized")
                        .HasColumnType("INTEGER");

                    b.Property<int>("RowEnd")
                        .HasColumnType("INTEGER");

                    b.Property<float>("RowSpacing")
                        .HasColumnType("REAL");

                    b.Property<int>("RowStart")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("RowZoomed")
                        .HasColumnType("INTEGER");

                    b.Property<double>("ScanPosition")
                        .HasColumnType("REAL");

                    b.Property<int>("ScanPlaneType")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Width")
                        .HasColumnType("REAL");

                    b.HasKey("Id");

                    b.HasIndex("AcceleratorId");

                    b.ToTable("Profile2D");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.SnapshotXY", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("AQSId")
                        .HasColumnType("INTEGER");

                    b.Property<byte[][]>("ArrayJSON")
                        .HasColumnType("BLOB");

                    b.Property<byte[][]>("BackgroundJSON")
                        .HasColumnType("BLOB");

                    b.Property<string>("EventLogJSON")
                        .HasColumnType("TEXT");

                    b.Property<byte[][]>("XZBackgroundPlaneJSON")
                        .HasColumnType("BLOB");

                    b.Property<byte[][]>("XZScanPlaneJSON")
                        .HasColumnType("BLOB");

                    b.Property<byte[][]>("YZBackgroundPlaneJSON")
                        .HasColumnType("BLOB");

                    b.Property<byte[][]>("YZScanPlaneJSON")
                        .HasColumnType("BLOB");

                    b.HasKey("Id");

                    b.ToTable("SnapshotXY");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.SoftwareSetting", b =>
                {
                    b.Property<int>("DatabaseId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<double>("Jaw1")
                        .HasColumnType("REAL");

                    b.Property<double>("Jaw2")
                        .HasColumnType("REAL");

                    b.Property<int>("Jaw2Stage")
                        .HasColumnType("INTEGER");

                    b.Property<string[]>("NotBackedUpRealBeamAccelerators")
                        .HasColumnType("TEXT");

                    b.Property<double>("MLC")
                        .HasColumnType("REAL");

                    b.Property<int>("MLCStage")
                        .HasColumnType("INTEGER");

                    b.Property<double>("Pressure")
                        .HasColumnType("REAL");

                    b.Property<int>("PressureUnit")
                        .HasColumnType("INTEGER");

                    b.Property<double>("PredefinedAngleCollLeft")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedAngleCollRight")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedAngleGantry")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedAngleJawLeft")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedAngleJawRight")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedAnglePlate")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightFour")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightFourIndicator")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightOne")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightOneIndicator")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightThree")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightThreeIndicator")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightTwo")
                        .HasColumnType("REAL");

                    b.Property<double>("PredefinedLightTwoIndicator")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAngleCollLeft")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAngleCollRight")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAngleGantry")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAngleJawLeft")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAngleJawRight")
                        .HasColumnType("REAL");

                    b.Property<double>("RealtimeAnglePlate")
                        .HasColumnType("REAL");

                    b.Property<int>("TemperatureUnit")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("UnitTypeIsMetric")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DVUser")
                        .HasColumnType("TEXT");

                    b.Property<string>("LastLoggedOnDVUser")
                        .HasColumnType("TEXT");

                    b.Property<string>("AllDevicesJSON")
                        .HasColumnType("TEXT");

                    b.Property<int>("DetectorTab")
                        .HasColumnType("INTEGER");

                    b.Property<int>("FilterPosition")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LastUpdatedJSON")
                        .HasColumnType("TEXT");

                    b.Property<double>("OrpskeAngle")
                        .HasColumnType("REAL");

                    b.Property<int>("RecentReadings")
                        .HasColumnType("INTEGER");

                    b.Property<double>("WaterTemperature")
                        .HasColumnType("REAL");

                    b.HasKey("DatabaseId");

                    b.ToTable("AppSettings");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Tank", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT");

                    b.Property<int>("ContainerType")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ProfilePrecision")
                        .HasColumnType("INTEGER");

                    b.Property<int>("StructurePrecision")
                        .HasColumnType("INTEGER");

                    b.Property<double>("TankDepth")
                        .HasColumnType("REAL");

                    b.Property<double>("TankHeight")
                        .HasColumnType("REAL");

                    b.Property<int>("TankMaterial")
                        .HasColumnType("INTEGER");

                    b.Property<double>("TankOffsetX")
                        .HasColumnType("REAL");

                    b.Property<double>("TankOffsetY")
                        .HasColumnType("REAL");

                    b.Property<double>("TankOffsetZ")
                        .HasColumnType("REAL");

                    b.Property<double>("TankWidth")
                        .HasColumnType("REAL");

                    b.HasKey("Id");

                    b.ToTable("Tank");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.TrainingCompletion", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("LastCompletedStepId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TutorialId")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<string>("UserName")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("TrainingCompletion");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.VersionInfo", b =>
                {
                    b.Property<int>("MajorNumber")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("DatabaseAge")
                        .HasColumnType("INTEGER");

                    b.Property<int>("MinorNumber")
                        .HasColumnType("INTEGER");

                    b.HasKey("MajorNumber");

                    b.ToTable("VersionInfo");
                });

            modelBuilder.Entity("Melnolin.DoseVision2.DataAccessLayer.Profile2D", b =>
                {
                    b.HasOne("Melnolin.DoseVision2.DataAccessLayer.Accelerator", "Accelerator")
                        .WithMany()
                        .HasForeignKey("AcceleratorId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.OwnsOne("Melnolin.DoseVision2.DataAccessLayer.ScanProperties", "ScanProperties", b1 =>
                        {
                            b1.Property<int>("Profile2DId")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("ScanSpeed")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("ScanType")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("SystemDelay")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("XIntegrateWidth")
                                .HasColumnType("REAL");

                            b1.Property<double>("YIntegrateWidth")
                                .HasColumnType("REAL");

                            b1.HasKey("Profile2DId");

                            b1.ToTable("Profile2D");

                            b1.WithOwner()
                                .HasForeignKey("Profile2DId");
                        });

                    b.OwnsOne("Melnolin.DoseVision2.DataAccessLayer.ProfileResults", "Results", b1 =>
                        {
                            b1.Property<int>("Profile2DId")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("BackgroundRms")
                                .HasColumnType("REAL");

                            b1.Property<string>("LowerLeftRoiCsv")
                                .HasColumnType("TEXT");

                            b1.Property<string>("LowerRightRoiCsv")
                                .HasColumnType("TEXT");

                            b1.Property<double>("MaxBackground")
                                .HasColumnType("REAL");

                            b1.Property<double>("MaxSignal")
                                .HasColumnType("REAL");

                            b1.Property<int>("MaxSignalColumn")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("MaxSignalLeft")
                                .HasColumnType("REAL");

                            b1.Property<int>("MaxSignalLeftColumn")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("MaxSignalLeftRow")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("MaxSignalRow")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("MaxSignalRight")
                                .HasColumnType("REAL");

                            b1.Property<int>("MaxSignalRightColumn")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("MaxSignalRightRow")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("MinBackground")
                                .HasColumnType("REAL");

                            b1.Property<double>("MinSignal")
                                .HasColumnType("REAL");

                            b1.Property<int>("MinSignalColumn")
                                .HasColumnType("INTEGER");

                            b1.Property<int>("MinSignalRow")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("OverallNPS")
                                .HasColumnType("REAL");

                            b1.Property<double>("OverallSignalChange")
                                .HasColumnType("REAL");

                            b1.Property<double>("RoiHeight")
                                .HasColumnType("REAL");

                            b1.Property<double>("RoiWidth")
                                .HasColumnType("REAL");

                            b1.Property<double>("R_sq")
                                .HasColumnType("REAL");

                            b1.Property<int>("SearchID")
                                .HasColumnType("INTEGER");

                            b1.Property<double>("SignalRmsW")
                                .HasColumnType("REAL");

                            b1.Property<double>("SignalRmsWo")
                                .HasColumnType("REAL");

                            b1.Property<double>("R_sqJ1")
                                .HasColumnType("REAL");

                            b1.Property<double>("R_sqJ2")
                                .HasColumnType("REAL");

                            b1.Property<double>("R_sqMLC")
                                .HasColumnType("REAL");

                            b1.Property<string>("UpperLeftRoiCsv")
                                .HasColumnType("TEXT");

                            b1.Property<string>("UpperRightRoiCsv")
                                .HasColumnType("TEXT");

                            b1.HasKey("Profile2DId");

                            b1.ToTable("Profile2D");

                            b1.WithOwner()
                                .HasForeignKey("Profile2DId");
                        });

                    b.Navigation("Accelerator");

                    b.Navigation("Results")
                        .IsRequired();

                    b.Navigation("ScanProperties");
                });
#pragma warning restore 612, 618
        }
    }
}
