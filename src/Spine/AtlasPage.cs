namespace Spine {
	/// <summary>
	/// Implement this interface in a subclass of <see cref="Atlas"/> to load texture images.
	/// 
	/// <example>
	/// For an example, see AtlasTest.cs included in the libgdx tests or the XNATest.cs included in the XNA tests.
	/// </example>
	/// </summary>
	public interface TextureLoader {
		/// <summary>
		/// Called when a AtlasPage is created
		/// </summary>
		void Load (AtlasPage page, string path);

		/// <summary>
		/// Called when a AtlasPage is disposed.
		/// </summary>
		void Unload (object texture);
	}

	/// <summary>
	/// Texture wrap modes for atlas pages.
	/// </summary>
	public enum TextureWrap {
		MirroredRepeat,
		ClampToEdge,
		Repeat
	}
}
