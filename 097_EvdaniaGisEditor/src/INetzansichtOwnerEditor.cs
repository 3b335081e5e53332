using System;

namespace Evdania.Gis.Editor
{
	/// <summary>
	/// Interface to be implemented by a Object used to pass arguments to a <see cref="NetzansichtAbbildDialog"/> when using the Editor-GUI.
	/// </summary>
	public interface INetzansichtOwnerEditor
	{
		/// <summary>
		/// Configures the Background to be used when creating an image.
		/// </summary>
		/// <param name="filePath">Filepath of the background image.</param>
		/// <param name="transparenz">Transparancy of the background image.</param>
		/// <param name="postionWithinGroupLayer">Position of the background image within a group layer. If null, position is not changed and applied only at a later time.</param>
		void ScaleAndPositionBackgroundImage(string filePath, int transparenz, int? postionWithinGroupLayer);
	}
}
