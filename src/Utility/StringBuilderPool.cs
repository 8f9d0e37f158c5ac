using System.Collections.Generic;
using System.Text;

namespace Utility
{
	/// <summary>
	/// Reuses StringBuilders: Get hands out a cleared one, Return takes it back.
	/// </summary>
	public class StringBuilderPool
	{
		readonly Stack<StringBuilder> pool = new Stack<StringBuilder>();

		public StringBuilder Get()
		{
			lock (pool)
			{
				if (pool.Count > 0)
					return pool.Pop();
			}
			return new StringBuilder();
		}

		public void Return(StringBuilder sb)
		{
			sb.Length = 0;
			lock (pool)
				pool.Push(sb);
		}
	}
}
