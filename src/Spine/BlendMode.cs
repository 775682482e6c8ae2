/*
 * Enumerates the blend modes a Spine slot can use when rendered.
 */
namespace Spine {
	public enum BlendMode {
		normal, additive, multiply, screen
	}
}
