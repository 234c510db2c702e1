/*
 * Mutable, coverage-excluded feedback form: sender name, email, feedback type, subject and
 * details, compared by value as a record.
 */
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Models;

[ExcludeFromCodeCoverage]
public sealed record FeedbackItem
{
    public string Name { get; set; }
    public string Email { get; set; }
    public FeedbackType Type { get; set; }
    public string Subject { get; set; }
    public string Details { get; set; }
};
