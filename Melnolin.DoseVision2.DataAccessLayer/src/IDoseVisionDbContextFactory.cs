/*
 * Abstraction whose Create method returns a DoseVisionDbContext.
 */
using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;

namespace Melnolin.DoseVision2.DataAccessLayer;

public interface IDoseVisionDbContextFactory
{
    DoseVisionDbContext Create();
}
