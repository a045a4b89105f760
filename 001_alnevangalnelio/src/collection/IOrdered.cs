/*
 * List contract that adds moves up, down or to an index, with Can checks for up and down moves.
 */
namespace alnevan.galnelio.collection
{
	using System.Collections.Generic;
	
	public interface IOrdered<T> :
		IEnumerable<T>,
		IList<T>
	{
		bool CanMoveUp(T t);
		bool Up(T t);
		bool CanMoveDown(T t);
		bool Down(T t);
		void MoveTo(T t, int index);
		T    Get(int index);
		void Remove(int index);
		void Replace(int index, T t);
	}
}
