using System.IO;
using UnityEditor;
using UnityEngine;

namespace GALDETRO.DevTool
{
	/// <summary>
	/// Changes text assets from the editor, in play mode too.
	/// </summary>
	public static class TextAssetManipulator
	{
		/// <summary>
		/// Writes the text into the asset's file. With refresh the asset database imports the file
		/// at once, so the asset holds the new text; without, the asset keeps its old text until
		/// the next import.
		/// </summary>
		public static void ChangeTextData(TextAsset textAsset, string text, bool refresh)
		{
			File.WriteAllText(AssetDatabase.GetAssetPath(textAsset), text);
			if (refresh)
			{
				AssetDatabase.Refresh();
			}
		}
	}
}
