/*
 * Holds named groups of UnityEvents set up in the inspector. InvokeActionGroupByName fires a group
 * by its name, and InvokeActionGroupById fires one by its position in the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	[Serializable]
	public class ActionGroup
	{
		[SerializeField]
		private string name;

		[SerializeField]
		private UnityEvent actions = new UnityEvent();

		public string Name
		{
			get { return this.name; }
		}

		public UnityEvent Actions
		{
			get { return this.actions; }
		}
	}

	public class ActionGroupInvoker : MonoBehaviour
	{
		[SerializeField]
		private List<ActionGroup> actionGroups = new List<ActionGroup>();

		public void InvokeActionGroupByName(string groupName)
		{
			// A linear search. Only the first group with a matching name runs, and an unknown name
			// does nothing.
			foreach (var group in actionGroups)
			{
				if (group.Name == groupName)
				{
					group.Actions.Invoke();
					break;
				}
			}
		}

		public void InvokeActionGroupById(int groupId)
		{
			// An index outside the list throws ArgumentOutOfRangeException from the List indexer.
			actionGroups[groupId].Actions.Invoke();
		}
	}
}
