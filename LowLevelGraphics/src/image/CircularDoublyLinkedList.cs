namespace image
{
	/// <summary>
	/// Node of a circular doubly linked list of points; a single node is a ring of one.
	/// </summary>
	public class CircularDoublyLinkedList
	{
		public Point m_Point;
		public CircularDoublyLinkedList Next;
		public CircularDoublyLinkedList Prev;

		public CircularDoublyLinkedList(Point _point)
		{
			m_Point = _point;
			Next = this;
			Prev = this;
		}

		/// <summary>
		/// Inserts _list after this node and returns it.
		/// </summary>
		public CircularDoublyLinkedList Append(CircularDoublyLinkedList _list)
		{
			_list.Prev = this;
			_list.Next = Next;
			Next.Prev = _list;
			Next = _list;
			return _list;
		}

		/// <summary>
		/// Inserts _list before this node and returns it.
		/// </summary>
		public CircularDoublyLinkedList Prepend(CircularDoublyLinkedList _list)
		{
			_list.Next = this;
			_list.Prev = Prev;
			Prev.Next = _list;
			Prev = _list;
			return _list;
		}

		/// <summary>
		/// Takes this node out of its ring.
		/// </summary>
		public void Delete()
		{
			Prev.Next = Next;
			Next.Prev = Prev;
			Next = this;
			Prev = this;
		}

		/// <summary>
		/// Number of nodes in the ring.
		/// </summary>
		public int Size()
		{
			int nSize = 1;
			for (CircularDoublyLinkedList node = Next; node != this; node = node.Next)
				nSize++;
			return nSize;
		}

		/// <summary>
		/// Copies the points of the ring, starting with this node, into _aPoint from _nStart on.
		/// </summary>
		public void CopyInto(Point[] _aPoint, int _nStart)
		{
			CircularDoublyLinkedList node = this;
			do
			{
				_aPoint[_nStart++] = node.m_Point;
				node = node.Next;
			}
			while (node != this);
		}
	}
}
