// Stand-in for the DOTween tweening library: DOTween.Init, Transform.DOJump and
// RectTransform.DOAnchorPosY with OnComplete. The tweens move their target frame by frame over
// their duration, driven by a hidden script kept across level loads, land exactly on their end and
// then call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal Func<bool> m_Alive;
		internal Action<float> m_Apply;
		internal float m_Start, m_Duration;
		internal TweenCallback m_OnComplete;
	}

	public static class DOTween
	{
		/// <summary>Whether Init has been called.</summary>
		public static bool initialized { get; private set; }

		public static void Init() { initialized = true; }

		internal static T Add<T>(T tween, Func<bool> alive, float duration, Action<float> apply) where T : Tween
		{
			tween.m_Alive = alive;
			tween.m_Apply = apply;
			tween.m_Start = Time.time;
			tween.m_Duration = duration;
			TweenRunner.Get().m_Tweens.Add(tween);
			return tween;
		}
	}

	/// <summary>Advances the running tweens in its Update.</summary>
	public class TweenRunner : MonoBehaviour
	{
		static TweenRunner s_Runner;
		internal List<Tween> m_Tweens = new List<Tween>();

		internal static TweenRunner Get()
		{
			if (!s_Runner)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<TweenRunner>();
			}
			return s_Runner;
		}

		void Update()
		{
			foreach (Tween t in m_Tweens.ToArray())
			{
				if (!t.m_Alive())
				{
					m_Tweens.Remove(t);
					continue;
				}
				float f = t.m_Duration <= 0 ? 1 : Math.Min(1f, (Time.time - t.m_Start) / t.m_Duration);
				t.m_Apply(f);
				if (f < 1) continue;
				m_Tweens.Remove(t);
				if (t.m_OnComplete != null) t.m_OnComplete();
			}
		}
	}

	public class Tweener : Tween { }

	public class Sequence : Tween { }

	public static class TweenExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.m_OnComplete = action;
			return t;
		}

		/// <summary>Moves to endValue in a straight line while rising and falling jumpPower units in
		/// each of numJumps hops.</summary>
		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			Vector3 start = target.position;
			return DOTween.Add(new Sequence(), () => target, duration, f =>
			{
				float hop = f * numJumps % 1;
				if (f >= 1) hop = 0;
				target.position = start + (endValue - start) * f + new Vector3(0, 4 * jumpPower * hop * (1 - hop), 0);
			});
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
		{
			float start = target.anchoredPosition.y;
			return DOTween.Add(new Tweener(), () => target, duration, f =>
			{
				target.anchoredPosition = new Vector2(target.anchoredPosition.x, start + (endValue - start) * f);
			});
		}
	}
}
