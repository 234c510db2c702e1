/*
 * Adds a nullable LastSynchronised integer column to the Device table and changes the Colour of
 * two seeded Environments rows, Docker and UAT, to the values the target model's seed data holds.
 * Down drops the column and writes the Colour values given there.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <inheritdoc />
    public partial class LastSynchronised : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Device rows get NULL and no default is needed; this matches
            // the long? LastSynchronised property in the target model.
            migrationBuilder.AddColumn<long>(
                name: "LastSynchronised",
                table: "Device",
                type: "INTEGER",
                nullable: true);

            // Targets the seeded Docker row by its fixed Id and changes only Colour.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                column: "Colour",
                value: "#E6007E");

            // Same for the seeded UAT row.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                column: "Colour",
                value: "#87C3EB");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any stored LastSynchronised values are lost when the column is dropped.
            migrationBuilder.DropColumn(
                name: "LastSynchronised",
                table: "Device");

            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                column: "Colour",
                value: "#0060A6");

            // UAT gets #E6007E, the colour Up gives Docker.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("9e6c4665-69c6-4583-93d8-ab6e53154408"),
                column: "Colour",
                value: "#E6007E");
        }
    }
}
