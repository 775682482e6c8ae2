/*
 * Enumerates the kinds of attachment a Spine skeleton can hold.
 */
namespace Spine {
	public enum AttachmentType {
		region, boundingbox, mesh, weightedmesh
	}
}
