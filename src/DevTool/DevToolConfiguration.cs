/*
 * Holds the project-relative folder for dev tool editor resources.
 */
using UnityEngine;

namespace GALDETRO.DevTool
{
	public static class DevToolConfiguration 
	{
		private const string resourcesPath = "Assets/GALDETRO/Dev/EditorResources";

		public static string ResourcesPath
		{
			get { return resourcesPath; }
		}
	}
}
