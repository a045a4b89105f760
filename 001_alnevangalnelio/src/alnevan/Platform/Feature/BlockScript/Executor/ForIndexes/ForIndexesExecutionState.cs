/*
 * Loop execution states in declared order, 0 through 3: Initialize, Evaluate, Run, Terminate.
 */
namespace alnevan.Platform.Feature.BlockScript.Executor.ForIndexes;

public enum ForIndexesExecutionState
{
    Initialize,
    Evaluate,
    Run,
    Terminate,
}
