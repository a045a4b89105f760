/*
 * Runs a block script as a step loop over a stack of executor lists. Execute keeps asking
 * BlockStacks for the current stack and runs that stack's next executor. Executors get this
 * context, so they can read Script, Runtime and Scope and push nested stacks. All position state
 * lives in the stacks, so a run that stops on an asynchronous step can be resumed by calling
 * Execute again. A step counter caps runaway scripts.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using System.Collections.Generic;

    using alnevan.galnelio.blockscript.runtime.executor;
    using alnevan.galnelio.blockscript.runtime.slot;

    public class BlockExecutionContext<T> where T : class
    {
        /// <summary>
        /// The maximum number of executor steps over the life of this context, counted across
        /// resumed Execute calls.
        /// </summary>
        private const int InstructionCountLimit = 100000000;

        private BlockStacks<T> _blockStacks;
        private bool _requireSynchronous;
        private int _instructionCount;
        private BlockExecutionScope _scope;
        private BlockScript _script;
        private T _runtime;

        public BlockExecutionScope Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        public BlockScript Script
        {
            get { return _script; }
            set { _script = value; }
        }

        public T Runtime
        {
            get { return _runtime; }
            set { _runtime = value; }
        }

        public BlockExecutionContext(
            BlockScript script,
            List<BlockExecutor<T>> blockExecutors,
            bool requireSynchronous,
            T runtime,
            BlockExecutionScope scope)
        {
            // The initial executor list becomes the bottom stack. BlockStacks never pops the
            // bottom stack, so it stays as the fallback.
            _blockStacks = new BlockStacks<T>(new BlockStack<T>(blockExecutors));
            _requireSynchronous = requireSynchronous;
            Script = script;
            // A caller can pass a shared scope to carry slots between runs. Without one, a fresh
            // empty scope is used.
            Scope = scope ?? new BlockExecutionScope();
            Runtime = runtime;
            _instructionCount = 0;
        }

        public void Execute()
        {
            while (_blockStacks.Prepare())
            {
                // The counter is checked before it is incremented. With the limit at 100000000,
                // exactly that many steps can run, and preparing the next step throws.
                if (_instructionCount++ >= InstructionCountLimit)
                {
                    throw new RuntimeException("Instruction Count Limit Reached");
                }

                // An executor reports Asynchronous to pause. Without the synchronous requirement
                // the loop simply breaks. The stack index has already advanced past that executor,
                // so a later Execute call continues with the following one.
                if (_blockStacks.Current.Next(this) == ExecutionState.Asynchronous)
                {
                    if (!_requireSynchronous)
                    {
                        break;
                    }
                    else
                    {
                        throw new RuntimeException("Asynchronous Operations are not allowed in the currenct block execution context");
                    }
                }
            }
        }

        /// <summary>
        /// The pushed stack becomes current at once. Its executors run before the rest of the
        /// enclosing stack, which resumes once the pushed stack runs out.
        /// </summary>
        public void PushStack(BlockStack<T> stack)
        {
            _blockStacks.Push(stack);
        }
    }
}
