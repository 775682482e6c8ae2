/*
 * Drops the main menu character from a start height to a target height, adding gravity to its
 * velocity each frame, then fires a finish trigger and disables itself. Awake starts a drop
 * without the start trigger; Reuppear restarts it with one. OnEnable turns the component off
 * unless a drop is running.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterAppearing : OutsiteTargetTransform, ICharacterAppearing
	{
		[Header("Movement")]
		[SerializeField]
		private float initialHeight = 10;

		[SerializeField]
		private float targetHeight;

		[SerializeField]
		private float initialVelocity;
	
		[SerializeField]
		private float gravity;

		[Header("Animation")]
		[SerializeField]
		private Animator animator;

		[SerializeField]
		private string startAnimationTrigger;
	
		[SerializeField]
		private string finishAnimationTrigger;

		private float currentVelocity;
		private float currentHeight;
		private bool appearing;

		
		public void Awake ()
		{
			Appear(false);
		}

		public void OnEnable()
		{
			if (!appearing)
			{
				enabled = false;
			}
		}

		public void Update ()
		{
			currentVelocity += gravity * Time.deltaTime;
			// The absolute step makes the height approach the target whatever the signs of
			// velocity or gravity, without overshooting; for example, height 10, target 0 and step
			// 0.5 give 9.5.
			currentHeight = Mathf.MoveTowards(currentHeight, targetHeight, Mathf.Abs(currentVelocity * Time.deltaTime));

			var position = TargetPosition;
			position.y = currentHeight;

			TargetPosition = position;

			if (currentHeight == targetHeight)
			{
				Finish();
			}
		}

		private void Appear (bool setStartAnimation)
		{
			currentVelocity = initialVelocity;
			currentHeight = initialHeight;
			appearing = true;
			enabled = true;

			if (setStartAnimation)
			{
				SetStartAnimation();
			}
		}

		[ContextMenu("Reappear")]
		public void Reuppear ()
		{
			Appear(true);
		}

		private void Finish ()
		{
			appearing = false;
			SetFinishAnimation();
			enabled = false;
		}

		private void SetStartAnimation ()
		{
			animator.SetTrigger(startAnimationTrigger);
		}

		private void SetFinishAnimation ()
		{
			animator.SetTrigger(finishAnimationTrigger);
		}
	}
}
