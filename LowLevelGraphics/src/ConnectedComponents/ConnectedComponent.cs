using System.Collections.Generic;

namespace ConnectedComponents
{
	/// <summary>
	/// One connected region, built line by line: Spans holds the finished lines, FrontalSpans the
	/// spans of the line just done, NewFrontalSpans those of the line being placed.
	/// </summary>
	public class ConnectedComponent
	{
		private HashSet<Span> m_aSpans = new HashSet<Span>();
		private SpanList m_aFrontalSpans = new SpanList();
		private SpanList m_aNewFrontalSpans = new SpanList();

		public HashSet<Span> Spans
		{
			get { return m_aSpans; }
		}

		public SpanList FrontalSpans
		{
			get { return m_aFrontalSpans; }
		}

		public SpanList NewFrontalSpans
		{
			get { return m_aNewFrontalSpans; }
		}

		/// <summary>
		/// Takes over all spans of _component.
		/// </summary>
		public void UnionWith(ConnectedComponent _component)
		{
			m_aSpans.UnionWith(_component.m_aSpans);
			m_aFrontalSpans.AddRange(_component.m_aFrontalSpans);
			m_aNewFrontalSpans.AddRange(_component.m_aNewFrontalSpans);
		}

		/// <summary>
		/// Ends a line: the frontal spans become finished spans and the new frontal spans become the
		/// frontal ones. A component that got no span on this line is complete and is added to
		/// _aFinished.
		/// </summary>
		public void ShiftGenerations(ConnectedComponentSet _aFinished)
		{
			m_aSpans.UnionWith(m_aFrontalSpans);
			m_aFrontalSpans = m_aNewFrontalSpans;
			m_aNewFrontalSpans = new SpanList();
			if (m_aFrontalSpans.Count == 0)
				_aFinished.Add(this);
		}
	}
}
