/*
 * Changes the Url of one seeded row in the Environments table, found by its Id; Up writes the new
 * localhost address and Down writes back the old one.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Melnolin.DoseVision2.DataAccessLayer.Migrations
{
    /// <inheritdoc />
    public partial class UpdateLocalEnvironmentURL : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This value matches the Url seeded for this Id in the target model, so the row agrees
            // with the model after Up.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                column: "Url",
                value: "https://localhost:2201/");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting restores the earlier port 7086.
            migrationBuilder.UpdateData(
                table: "Environments",
                keyColumn: "Id",
                keyValue: new Guid("55420e4c-a283-4bfe-8f5a-81e65696c555"),
                column: "Url",
                value: "https://localhost:7086/");
        }
    }
}
