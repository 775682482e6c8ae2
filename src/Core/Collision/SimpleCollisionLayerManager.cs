/*
 * Lazily created ScriptableObject that holds layer names and a 4x4 interaction matrix. Instance
 * first loads the asset from Resources and otherwise creates an in-memory instance. It then
 * precomputes, for each layer, the layers it can collide with. Layers 4 and up are ray-only and
 * never collide. The lists are built once, so SetInteraction changes CanCollide right away but not
 * GetCollideLayers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.Core.Collision
{
    public class SimpleCollisionLayerManager : ScriptableObject, ISimpleCollisionLayerManager
    {
		#region fields

		private static ISimpleCollisionLayerManager instance = null;

		/// <summary>
		/// Entry i holds every j for which CanCollide(i, j) holds; with the default all-ones
		/// matrix, layers 0-3 each get {0,1,2,3} and layers 4-11 get empty arrays.
		/// </summary>
		private List<int[]> layersInteractionList;

		private const string assetName = "SimpleCollisionLayers";

		[SerializeField]
		private string[] layersNames = new string[]
		{
			"Interaction layer 0",
			"Interaction layer 1",
			"Interaction layer 2",
			"Interaction layer 3",
			"RayCast Only 0",
			"RayCast Only 1",
			"RayCast Only 2",
			"RayCast Only 3",
			"RayCast Only 4",
			"RayCast Only 5",
			"RayCast Only 6",
			"RayCast Only 7"
		};

		/// <summary>
		/// The matrix covers only layers 0-3, which is why CanCollide rejects indexes 4 and above
		/// before it reads the matrix.
		/// </summary>
		[SerializeField]
		private Matrix4x4 layersInteractionMatrix = new Matrix4x4 
		{
			m00 = 1, m01 = 1, m02 = 1, m03 = 1,
			m10 = 1, m11 = 1, m12 = 1, m13 = 1,
			m20 = 1, m21 = 1, m22 = 1, m23 = 1,
			m30 = 1, m31 = 1, m32 = 1, m33 = 1
		};



		#endregion

		#region constructors

		/// <summary>
		/// Private, so instances come only from CreateInstance or from loading the asset.
		/// </summary>
		private SimpleCollisionLayerManager()
		{
		}

		#endregion

		#region properties

		public string[] LayersNames
		{
			get { return layersNames; }
		}

		int ISimpleCollisionLayerManager.LayerZero
		{
			get { return 0; }
		}

		public int LayersCount
		{
			get { return layersNames.Length; }
		}

		public static ISimpleCollisionLayerManager Instance
		{
			get 
			{ 
				if (instance == null)
				{
					 // The path has no extension and is relative to a Resources folder, as
					 // Resources.Load expects.
					 instance = LoadAsset ();

					if (instance == null)
						instance = CreateAsset ();

					(instance as SimpleCollisionLayerManager).Initialize ();
				}

				return instance; 
			}
		}

		#endregion
        
        #region methods

		private static ISimpleCollisionLayerManager CreateAsset()
		{
			return CreateInstance<SimpleCollisionLayerManager> ();
		}

		private static ISimpleCollisionLayerManager LoadAsset()
		{
			var assetPath = ApplicationConstances.ApplicationDataResourcePath + "/" + assetName;
			return Resources.Load<SimpleCollisionLayerManager> (assetPath);
		}
		public bool CanCollide(int layer1, int layer2) 
		{
			//слои с номером 4 и выше - это лучи, которые ни с чем не должны взаимодействовать
			if (layer1 >= 4 || layer2 >= 4)
				return false;

			// The matrix stores floats, and 1 means the pair may interact; SetInteraction writes
			// both cells to keep it symmetric.
			return layersInteractionMatrix[layer1, layer2] == 1;
		}

		int[] ISimpleCollisionLayerManager.GetCollideLayers(int layer)
		{
			// Throws for a layer outside the list; IsValidLayer can check first.
			return layersInteractionList [layer];
		}

		bool ISimpleCollisionLayerManager.IsValidLayer(int layer)
		{
			return layer >= 0 && layer < layersNames.Length; 
		}

		string ISimpleCollisionLayerManager.GetLayerName (int layerId)
		{
			return LayersNames [layerId];
		}

		void Initialize()
		{
			BuildLayersInteractionList ();
		}

		void BuildLayersInteractionList()
		{
			layersInteractionList = new List<int[]> (); 

			for (var i = 0; i < layersNames.Length; ++i) {

				var list = new List<int> ();

				for (var j = 0; j < layersNames.Length; ++j) {
					if (CanCollide (i, j))
						list.Add (j);
				}

				layersInteractionList.Add (list.ToArray());
			}
		}

		public void SetLayerName(int layer, string layerName)
		{
			LayersNames [layer] = layerName;
		}

		public string GetLayerName(int layer)
		{
			return LayersNames [layer];
		}

		public bool GetInteraction(int layer1, int layer2)
		{
			return CanCollide (layer1, layer2);
		}

		public void SetInteraction(int layer1, int layer2, bool canInteract)
		{
			// Both cells are written so that interaction stays symmetric.
			layersInteractionMatrix [layer1, layer2] = canInteract ? 1 : 0;
			layersInteractionMatrix [layer2, layer1] = canInteract ? 1 : 0;
		}
        #endregion

    }
}
