/*
 * Keeps the nested executor stacks of one execution and tracks which one is current. Push makes a
 * new stack current. Prepare drops finished stacks and reports whether any executor is left to
 * run. The constructor's stack is never popped.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using System.Collections.Generic;

    public class BlockStacks<T> where T : class 
    {
        private Stack<BlockStack<T>> _stacks;
        private BlockStack<T> _current;

        public BlockStack<T> Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public BlockStacks(BlockStack<T> current)
        {
            _stacks = new Stack<BlockStack<T>>();
            _stacks.Push(current);
            Current = current;
        }

        public void Push(BlockStack<T> stack)
        {
            _stacks.Push(stack);
            Current = stack;
        }

        public bool Prepare()
        {
            // Cleanup executor-less stacks
            while (!Current.HasExecutor() && _stacks.Count > 1)
            {
                _stacks.Pop();
                Current = _stacks.Peek();
            }

            return Current.HasExecutor();
        }
    }
}
