/*
 * Builds the database's SQLite schema from nothing and tears it down again. Up creates nine
 * tables, each with a primary key. It also gives Profile2D a cascading foreign key to Accelerator
 * and an index on that key column. Down drops the same nine tables, and Accelerator comes last,
 * after Profile2D, which is the only table whose foreign key points at it. EF Core calls Up when
 * this migration is applied and Down when it is reverted. The partial class's Migration attribute
 * supplies the id under which the migration is recorded.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <inheritdoc />
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Sqlite:Autoincrement annotation makes Id an INTEGER PRIMARY KEY AUTOINCREMENT
            // column, so SQLite assigns each new row a value above any it has used before and does
            // not reuse ids of deleted rows. Name, Material, DepthOfMaxDose and ScpFactor are NOT
            // NULL with no default, so an insert that leaves them out fails. The two dose profile
            // text columns may hold null.
            migrationBuilder.CreateTable(
                name: "Accelerator",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    Material = table.Column<int>(type: "INTEGER", nullable: false),
                    DepthOfMaxDose = table.Column<double>(type: "REAL", nullable: false),
                    ScpFactor = table.Column<double>(type: "REAL", nullable: false),
                    LeftSideDoseProfile = table.Column<string>(type: "TEXT", nullable: true),
                    RightSideDoseProfile = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Profile2D.AcceleratorId refers to this key, so an accelerator's Id must stay
                    // stable while profiles point at it.
                    table.PrimaryKey("PK_Accelerator", x => x.Id);
                });

            // The key is a Guid stored as TEXT and has no Autoincrement annotation, so the value
            // is not produced by SQLite and must arrive with the insert. Only the Farmer chamber
            // columns, MeasurementAreaHeight and the four detector profile columns may be null.
            // Every other column here must be set on each row.
            migrationBuilder.CreateTable(
                name: "Container",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContainerType = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    StructurePrecision = table.Column<int>(type: "INTEGER", nullable: false),
                    ProfilePrecision = table.Column<int>(type: "INTEGER", nullable: false),
                    TankMaterial = table.Column<int>(type: "INTEGER", nullable: false),
                    TankWidth = table.Column<double>(type: "REAL", nullable: false),
                    TankDepth = table.Column<double>(type: "REAL", nullable: false),
                    TankHeight = table.Column<double>(type: "REAL", nullable: false),
                    TankSizeType = table.Column<int>(type: "INTEGER", nullable: false),
                    TankOffsetX = table.Column<double>(type: "REAL", nullable: false),
                    TankOffsetY = table.Column<double>(type: "REAL", nullable: false),
                    TankOffsetZ = table.Column<double>(type: "REAL", nullable: false),
                    TankIsPredefined = table.Column<bool>(type: "INTEGER", nullable: false),
                    FarmerChamberType = table.Column<int>(type: "INTEGER", nullable: true),
                    FarmerChamberDiameter = table.Column<double>(type: "REAL", nullable: true),
                    MeasurementAreaHeight = table.Column<double>(type: "REAL", nullable: true),
                    MicroDiamondD300Profile = table.Column<string>(type: "TEXT", nullable: true),
                    LargeDiodeDetectorProfile = table.Column<string>(type: "TEXT", nullable: true),
                    SquareLogDetectorProfile = table.Column<string>(type: "TEXT", nullable: true),
                    SquareLinDetectorProfile = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The Guid key has no foreign keys pointing at it in this schema, so deleting
                    // a Container row cascades nowhere.
                    table.PrimaryKey("PK_Container", x => x.Id);
                });

            // UserName and TutorialId are required, and only LastCompletedStepId may be null. No
            // unique constraint covers the UserName and TutorialId pair, so the schema itself
            // accepts several rows for the same user and tutorial.
            migrationBuilder.CreateTable(
                name: "TrainingCompletion",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    UserName = table.Column<string>(type: "TEXT", nullable: false),
                    TutorialId = table.Column<string>(type: "TEXT", nullable: false),
                    LastCompletedStepId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // The autoincrement Id is the only key, which means rows are told apart by Id
                    // alone, not by user or tutorial.
                    table.PrimaryKey("PK_TrainingCompletion", x => x.Id);
                });

            // This is the only integer key in this migration without the Sqlite:Autoincrement
            // annotation. The primary key still limits the table to one row per MajorNumber value,
            // while MinorNumber and DatabaseAge carry no uniqueness of their own.
            migrationBuilder.CreateTable(
                name: "VersionInfo",
                columns: table => new
                {
                    MajorNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    MinorNumber = table.Column<int>(type: "INTEGER", nullable: false),
                    DatabaseAge = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Because MajorNumber is the key, storing two rows that share a major number
                    // but differ in minor number is rejected.
                    table.PrimaryKey("PK_VersionInfo", x => x.MajorNumber);
                });

            // Only the five TEXT columns accept null. Every REAL, INTEGER and bool column is NOT
            // NULL without a default, so a settings row must supply all of them. Bool columns such
            // as UnitTypeIsMetric are stored as INTEGER, which the EF Core SQLite provider writes
            // as 0 or 1.
            migrationBuilder.CreateTable(
                name: "AppSettings",
                columns: table => new
                {
                    DatabaseId = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    NotBackedUpRealBeamAccelerators = table.Column<string>(type: "TEXT", nullable: true),
                    LastUpdatedJSON = table.Column<string>(type: "TEXT", nullable: true),
                    DVUser = table.Column<string>(type: "TEXT", nullable: true),
                    LastLoggedOnDVUser = table.Column<string>(type: "TEXT", nullable: true),
                    AllDevicesJSON = table.Column<string>(type: "TEXT", nullable: true),
                    OrpskeAngle = table.Column<double>(type: "REAL", nullable: false),
                    RecentReadings = table.Column<int>(type: "INTEGER", nullable: false),
                    DetectorTab = table.Column<int>(type: "INTEGER", nullable: false),
                    WaterTemperature = table.Column<double>(type: "REAL", nullable: false),
                    Pressure = table.Column<double>(type: "REAL", nullable: false),
                    PressureUnit = table.Column<int>(type: "INTEGER", nullable: false),
                    TemperatureUnit = table.Column<int>(type: "INTEGER", nullable: false),
                    UnitTypeIsMetric = table.Column<bool>(type: "INTEGER", nullable: false),
                    FilterPosition = table.Column<int>(type: "INTEGER", nullable: false),
                    Jaw1 = table.Column<double>(type: "REAL", nullable: false),
                    Jaw2 = table.Column<double>(type: "REAL", nullable: false),
                    MLC = table.Column<double>(type: "REAL", nullable: false),
                    MLCStage = table.Column<int>(type: "INTEGER", nullable: false),
                    Jaw2Stage = table.Column<int>(type: "INTEGER", nullable: false),
                    RealtimeAngleCollLeft = table.Column<double>(type: "REAL", nullable: false),
                    RealtimeAngleCollRight = table.Column<double>(type: "REAL", nullable: false),
                    RealtimeAngleGantry = table.Column<double>(type: "REAL", nullable: false),
                    RealtimeAngleJawLeft = table.Column<double>(type: "REAL", nullable: false),
                    RealtimeAngleJawRight = table.Column<double>(type: "REAL", nullable: false),
                    RealtimeAnglePlate = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAngleCollLeft = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAngleCollRight = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAngleGantry = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAngleJawLeft = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAngleJawRight = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedAnglePlate = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightFour = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightFourIndicator = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightOne = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightOneIndicator = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightThree = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightThreeIndicator = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightTwo = table.Column<double>(type: "REAL", nullable: false),
                    PredefinedLightTwoIndicator = table.Column<double>(type: "REAL", nullable: false)
                },
                constraints: table =>
                {
                    // DatabaseId is an autoincrement key, so the table can hold more than one
                    // settings row unless the application limits it.
                    table.PrimaryKey("PK_AppSettings", x => x.DatabaseId);
                });

            // The target and reference arrays, the image data and the three index columns are
            // nullable TEXT. How the values are encoded into that text is set by the entity's
            // mapping, not by this table. The image position, size and offset columns are NOT
            // NULL, so a comparison row needs them even when it has no image data.
            migrationBuilder.CreateTable(
                name: "GammaComparison",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    TargetArrayCsv = table.Column<string>(type: "TEXT", nullable: true),
                    ReferenceArrayCsv = table.Column<string>(type: "TEXT", nullable: true),
                    ImageX = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageY = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageWidth = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageHeight = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageData = table.Column<string>(type: "TEXT", nullable: true),
                    ImageDataWidth = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageDataHeight = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageDataXOffset = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageDataYOffset = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageDataXSize = table.Column<double>(type: "REAL", nullable: false),
                    ImageDataYSize = table.Column<double>(type: "REAL", nullable: false),
                    PDDPointData = table.Column<string>(type: "TEXT", nullable: true),
                    ProfilePlaneIndexData = table.Column<string>(type: "TEXT", nullable: true),
                    DepthScanIndex = table.Column<string>(type: "TEXT", nullable: true),
                    ImageColorWashType = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageNumVerticalContours = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageNumContinousColors = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageNumBands = table.Column<int>(type: "INTEGER", nullable: false),
                    ImageMinValue = table.Column<double>(type: "REAL", nullable: false),
                    ImageMaxValue = table.Column<double>(type: "REAL", nullable: false),
                    MinMaxLinked = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // The Guid key is not referenced by any foreign key in this migration.
                    table.PrimaryKey("PK_GammaComparison", x => x.Id);
                });

            // Tank has exactly the first fourteen columns of Container, with the same names, types
            // and nullability, and leaves out the Farmer chamber and detector profile columns.
            // Like Container, its Guid key must come with the insert.
            migrationBuilder.CreateTable(
                name: "Tank",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "TEXT", nullable: false),
                    ContainerType = table.Column<int>(type: "INTEGER", nullable: false),
                    Name = table.Column<string>(type: "TEXT", nullable: false),
                    StructurePrecision = table.Column<int>(type: "INTEGER", nullable: false),
                    ProfilePrecision = table.Column<int>(type: "INTEGER", nullable: false),
                    TankMaterial = table.Column<int>(type: "INTEGER", nullable: false),
                    TankWidth = table.Column<double>(type: "REAL", nullable: false),
                    TankDepth = table.Column<double>(type: "REAL", nullable: false),
                    TankHeight = table.Column<double>(type: "REAL", nullable: false),
                    TankSizeType = table.Column<int>(type: "INTEGER", nullable: false),
                    TankOffsetX = table.Column<double>(type: "REAL", nullable: false),
                    TankOffsetY = table.Column<double>(type: "REAL", nullable: false),
                    TankOffsetZ = table.Column<double>(type: "REAL", nullable: false),
                    TankIsPredefined = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tank", x => x.Id);
                });

            // AcceleratorId is required and checked by the foreign key below. TankId is a nullable
            // Guid that no foreign key covers, so SQLite does not check that it names an existing
            // Tank row. ScanPropertiesJson, ResultsJson and CelJson are nullable TEXT columns.
            // ColumnSpacing and RowSpacing are float values stored as REAL.
            migrationBuilder.CreateTable(
                name: "Profile2D",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ScanPlaneType = table.Column<int>(type: "INTEGER", nullable: false),
                    ScanPosition = table.Column<double>(type: "REAL", nullable: false),
                    PlaneOrientation = table.Column<int>(type: "INTEGER", nullable: false),
                    Width = table.Column<double>(type: "REAL", nullable: false),
                    Height = table.Column<double>(type: "REAL", nullable: false),
                    ColumnSpacing = table.Column<float>(type: "REAL", nullable: false),
                    RowSpacing = table.Column<float>(type: "REAL", nullable: false),
                    Rows = table.Column<int>(type: "INTEGER", nullable: false),
                    Columns = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCustomized = table.Column<bool>(type: "INTEGER", nullable: false),
                    RowZoomed = table.Column<bool>(type: "INTEGER", nullable: false),
                    ColumnCustomized = table.Column<bool>(type: "INTEGER", nullable: false),
                    ColumnZoomed = table.Column<bool>(type: "INTEGER", nullable: false),
                    RowStart = table.Column<int>(type: "INTEGER", nullable: false),
                    ColumnStart = table.Column<int>(type: "INTEGER", nullable: false),
                    RowEnd = table.Column<int>(type: "INTEGER", nullable: false),
                    ColumnEnd = table.Column<int>(type: "INTEGER", nullable: false),
                    GridArrangement = table.Column<int>(type: "INTEGER", nullable: false),
                    MU = table.Column<double>(type: "REAL", nullable: false),
                    AcceleratorModality = table.Column<int>(type: "INTEGER", nullable: false),
                    AcceleratorId = table.Column<int>(type: "INTEGER", nullable: false),
                    ScanPropertiesJson = table.Column<string>(type: "TEXT", nullable: true),
                    ResultsJson = table.Column<string>(type: "TEXT", nullable: true),
                    CelJson = table.Column<string>(type: "TEXT", nullable: true),
                    TankId = table.Column<Guid>(type: "TEXT", nullable: true),
                    ApiMismatch = table.Column<bool>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the autoincrement key, and it is separate from AcceleratorId, so one
                    // accelerator can have many profile rows.
                    table.PrimaryKey("PK_Profile2D", x => x.Id);
                    // With this constraint, inserting a profile whose AcceleratorId matches no
                    // Accelerator row is refused, and deleting an accelerator also deletes all of
                    // its Profile2D rows. SQLite applies both rules only on connections that have
                    // foreign key enforcement turned on.
                    table.ForeignKey(
                        name: "FK_Profile2D_Accelerator_AcceleratorId",
                        column: x => x.AcceleratorId,
                        principalTable: "Accelerator",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The plane and array columns are declared as byte[][] and stored as BLOB; how a
            // jagged array becomes one blob is left to the entity's mapping. AQSId is a required
            // plain integer with no foreign key, so the database does not check what it refers to.
            // Only EventLogJSON is TEXT.
            migrationBuilder.CreateTable(
                name: "SnapshotXY",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    AQSId = table.Column<int>(type: "INTEGER", nullable: false),
                    ArrayJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    BackgroundJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    YZScanPlaneJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    XZScanPlaneJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    YZBackgroundPlaneJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    XZBackgroundPlaneJSON = table.Column<byte[][]>(type: "BLOB", nullable: true),
                    EventLogJSON = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The autoincrement Id is the only constraint on this table.
                    table.PrimaryKey("PK_SnapshotXY", x => x.Id);
                });

            // SQLite does not index foreign key columns by itself. Without this index, finding an
            // accelerator's profiles, and the cascade delete from Accelerator, would scan the
            // whole Profile2D table.
            migrationBuilder.CreateIndex(
                name: "IX_Profile2D_AcceleratorId",
                table: "Profile2D",
                column: "AcceleratorId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes the tables together with all of their rows. Reverting this migration
            // empties the database instead of keeping the data in another form.
            migrationBuilder.DropTable(
                name: "AppSettings");

            // Container has no relationships in this schema, so its place in the drop order has no
            // effect.
            migrationBuilder.DropTable(
                name: "Container");

            // GammaComparison stands alone, so dropping it here does not touch any other table.
            migrationBuilder.DropTable(
                name: "GammaComparison");

            // Profile2D has to go before Accelerator because its foreign key references
            // Accelerator.Id. Dropping it first means no remaining table refers to Accelerator
            // when that table is dropped.
            migrationBuilder.DropTable(
                name: "Profile2D");

            // SnapshotXY has no foreign keys, so it can be dropped at any point in this sequence.
            migrationBuilder.DropTable(
                name: "SnapshotXY");

            // Tank is dropped without first clearing Profile2D.TankId, because no constraint links
            // the two.
            migrationBuilder.DropTable(
                name: "Tank");

            // TrainingCompletion has no relationships, so its position in the order does not
            // matter.
            migrationBuilder.DropTable(
                name: "TrainingCompletion");

            // VersionInfo is dropped like any other table, so any version numbers stored in it are
            // lost once Down runs.
            migrationBuilder.DropTable(
                name: "VersionInfo");

            // Accelerator is dropped last because it is the only principal table in this schema.
            // By this point Profile2D, its only dependent, is already gone.
            migrationBuilder.DropTable(
                name: "Accelerator");
        }
    }
}
