// Stand-in for UnityEngine's coroutine handles and yield instructions (Engine resumes them).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_wait;
		internal int m_iFrame;
		internal float m_fUntil;
		internal bool m_bDone;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_fSeconds;
		public WaitForSeconds(float seconds) { m_fSeconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_fUntil;
		public WaitForSecondsRealtime(float time) { m_fUntil = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_fUntil; } }
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		Func<bool> m_pred;
		public WaitUntil(Func<bool> predicate) { m_pred = predicate; }
		public override bool keepWaiting { get { return !m_pred(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		Func<bool> m_pred;
		public WaitWhile(Func<bool> predicate) { m_pred = predicate; }
		public override bool keepWaiting { get { return m_pred(); } }
	}

	// Scene loads advance 0 -> 0.9 over a few frames and activate once allowSceneActivation is set.
	public class AsyncOperation : YieldInstruction
	{
		internal string m_strScene;
		internal float m_fProgress;
		internal bool m_bDone;
		public bool allowSceneActivation = true;
		/// <summary>
		/// Never read here.
		/// </summary>
		public int priority;
		public float progress { get { return m_fProgress; } }
		public bool isDone { get { return m_bDone; } }
		/// <summary>
		/// A handler added after the load is done is never called here; Unity calls such a handler
		/// at once.
		/// </summary>
		public event Action<AsyncOperation> completed;

		internal static AsyncOperation Done()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_fProgress = 1f;
			op.m_bDone = true;
			return op;
		}
		internal void Tick()
		{
			m_fProgress = Mathf.Min(0.9f, m_fProgress + 0.3f);
			if (m_fProgress < 0.9f || !allowSceneActivation)
				return;
			Engine.s_listAsync.Remove(this);
			Engine.LoadSceneNow(m_strScene);
			m_fProgress = 1f;
			m_bDone = true;
			if (completed != null)
				completed(this);
		}
	}
}
