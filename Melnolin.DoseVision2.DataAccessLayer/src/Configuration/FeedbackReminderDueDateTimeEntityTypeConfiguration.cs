/*
 * Sets only the Id key; the table name comes from the entity's [Table] attribute because ToTable
 * is never called here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.DataAccessLayer.Configuration
{
    public class FeedbackReminderDueDateTimeEntityTypeConfiguration : IEntityTypeConfiguration<FeedbackReminderDueDateTimeEntity>
    {
        public void Configure(EntityTypeBuilder<FeedbackReminderDueDateTimeEntity> builder)
        {
            builder.HasKey(x => x.Id);
        }
    }
}
