/*
 * Stand-in for the DOTween library, not DOTween: DOFade sets the alpha at once and OnComplete calls
 * its callback, with no animation over time.
 */
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tweener
	{
		public Tweener OnComplete(TweenCallback action)
		{
			action();
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			Color color = target.color;
			color.a = endValue;
			target.color = color;
			return new Tweener();
		}
	}
}
