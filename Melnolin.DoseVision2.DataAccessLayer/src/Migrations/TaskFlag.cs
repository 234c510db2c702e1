/*
 * Up adds the non-null INTEGER column IsTask to DoseSession, and the default of false fills every
 * existing row; Down drops it again.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <inheritdoc />
    public partial class TaskFlag : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Sessions already stored become non-task sessions (0).
            migrationBuilder.AddColumn<bool>(
                name: "IsTask",
                table: "DoseSession",
                type: "INTEGER",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses every stored flag, so rolling back and re-applying the
            // migration leaves all sessions as non-task sessions again.
            migrationBuilder.DropColumn(
                name: "IsTask",
                table: "DoseSession");
        }
    }
}
