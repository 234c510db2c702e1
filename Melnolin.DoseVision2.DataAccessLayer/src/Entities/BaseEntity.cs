/*
 * Abstract base supplying an init-only Id plus optional organisation and remote identifiers.
 */
namespace Melnolin.DoseVision2.DataAccessLayer.Entities;
#nullable enable

public abstract class BaseEntity
{
#nullable disable
	protected BaseEntity()
	{
		
	}
#nullable enable
	
    public Guid? OrganisationId { get; set; }
    public Guid Id { get; init; }
    public Guid? RemoteId { get; set; }
}
