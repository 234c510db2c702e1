/*
 * Stores reminder due times; the private Id setter leaves assigning it to EF Core.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

[Table("FeedbackReminderDueDateTime")]
public class FeedbackReminderDueDateTimeEntity
{
    public Guid Id { get; private set; }
    public DateTime ReminderDueDateTime { get; set; }
}
